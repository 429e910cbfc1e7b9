/*
 * Keeps one user's sign-in code and eight permission flags, and converts them between the property
 * grid, XML attributes, CCL text and parent's configuration image. The code is held encrypted in
 * signInCode and goes through the native Encrypt and Decrypt routines with SIGNIN_KEY whenever
 * plain digits are needed or produced. Encode decrypts it, packs the digits as nibbles into the
 * user's three-byte slot at SignInCodes, and writes the flags as bits of one byte at
 * authorizflags. Decode reverses both steps and encrypts the digits again. Each slot is found from
 * number minus baseNumber, which the constructors set to 1.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace Comfort
{
	[Serializable]
	public class Authorisation : ConfigListItem
	{
		/// <summary>
		/// Each of the eight flags maps to one bit of this user's authorizflags byte, as laid out
		/// in Bit. Encode and Decode convert in both directions.
		/// </summary>
		bool localDisarm;
		bool localArm;
		bool remoteDisarm;
		bool remoteArm;
		bool dialoutDisarm;
		bool securityMenu;
		bool homeControl;
		bool program;

		/// <summary>
		/// Shared key passed to every Encrypt and Decrypt call in this class, so all instances and
		/// both directions use the same value.
		/// </summary>
		public static string SIGNIN_KEY = "SIGNIN_KEY_PLACEHOLDER";

		/// <summary>
		/// Native routine that turns crypCode into plain digits and writes them into plainCode.
		/// Strings are marshalled as ANSI. The PlainSignInCode getter and Encode call it.
		/// </summary>
		[DllImport( "Unmanaged.dll", CharSet = CharSet.Ansi )]
		public static extern bool Decrypt( string crypCode,
			string key, [Out]StringBuilder plainCode );

		/// <summary>
		/// Reverse of Decrypt: fills crypCode from plainCode. The PlainSignInCode setter and Decode
		/// call it, so both paths that set signInCode from plain digits store encrypted text.
		/// </summary>
		[DllImport( "Unmanaged.dll", CharSet = CharSet.Ansi )]
		public static extern bool Encrypt( string plainCode,
			string key, [Out]StringBuilder crypCode );

		/// <summary>
		/// Encrypted form of the sign-in code; this is what SignInCode serializes and ToCCL prints.
		/// </summary>
		string signInCode = "";

		/// <summary>
		/// Setting baseNumber to 1 makes user 1 the first slot. Encode and Decode offset by number
		/// - baseNumber, so user 3 starts 6 bytes past SignInCodes and 2 bytes past authorizflags.
		/// </summary>
		public Authorisation()
		{
			baseNumber = 1;
		}

		public Authorisation( Configuration parent, string name )
			: base( parent, name )
		{
			baseNumber = 1;
		}

		#region UI

		public static string GetHeading()
		{
			return SR.GetString( "SignInCodes" );
		}

		/// <summary>
		/// Shown read-only in the grid but still written as an XML attribute. Encode, Decode and
		/// ToCCL use it to pick the user's slot and mailbox.
		/// </summary>
		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "User" ),
		SRDescription( "_SignInUser" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 1 ),
		ReadOnly( true ),
		XmlAttribute
		]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "Name" ),
		SRDescription( "_SignInName" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 2 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( PropertyValidatorName ) ),
		]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Hidden from the grid; carries the encrypted code to and from XML, while PlainSignInCode
		/// is the non-serialized grid view of the same field.
		/// </summary>
		[Browsable( false ),
		XmlAttribute]
		public string SignInCode
		{
			get { return signInCode; }
			set { signInCode = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "SignInCode" ),
		SRDescription( "_SignInCode" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 3 ),
		XmlIgnore,
		ListableAttribute( false ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( PropertyValidatorSignInCode ) ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyPasswordLook ) )
		]
		public string PlainSignInCode
		{
			// Decrypts on every read rather than caching, so it reflects the current signInCode.
			get
			{
				StringBuilder plainCode = new StringBuilder();
				Decrypt( signInCode, SIGNIN_KEY, plainCode );
				return plainCode.ToString();
			}
			// Encrypts the entered digits and stores only the result; no plain copy is kept.
			set
			{
				StringBuilder crypCode = new StringBuilder();
				Encrypt( value, SIGNIN_KEY, crypCode );
				signInCode = crypCode.ToString();
			}
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "LocalDisarm" ),
		SRDescription( "_SignInLocalDisarm" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 4 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool LocalDisarm
		{
			get { return localDisarm; }
			set { localDisarm = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "LocalArm" ),
		SRDescription( "_SignInLocalArm" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 5 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool LocalArm
		{
			get { return localArm; }
			set { localArm = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "RemoteDisarm" ),
		SRDescription( "_SignInRemoteDisarm" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 6 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool RemoteDisarm
		{
			get { return remoteDisarm; }
			set { remoteDisarm = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "RemoteArm" ),
		SRDescription( "_SignInRemoteArm" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 7 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool RemoteArm
		{
			get { return remoteArm; }
			set { remoteArm = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "DialoutDisarm" ),
		SRDescription( "_SignInDialoutDisarm" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 8 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool DialoutDisarm
		{
			get { return dialoutDisarm; }
			set { dialoutDisarm = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "SecurityMenu" ),
		SRDescription( "_SignInSecurityMenu" ),
		SRListName( "Security" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 9 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool SecurityMenu
		{
			get { return securityMenu; }
			set { securityMenu = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "HomeControl" ),
		SRDescription( "_SignInHomeControl" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 10 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool HomeControl
		{
			get { return homeControl; }
			set { homeControl = value; }
		}

		[SRCategory( "AuthorisationProperties" ),
		SRDisplayName( "Program" ),
		SRDescription( "_SignInProgram" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 11 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool Program
		{
			get { return program; }
			set { program = value; }
		}

		#endregion

		[XmlIgnore, Browsable( false )]
		public override bool ShowLocations
		{
			get { return false; }
		}

		#region CCL

		/// <summary>
		/// Builds one line: name, user number and the encrypted code, then each flag as Yes or No
		/// from Program down to LocalDisarm, which is bit 0x80 down to 0x01.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder ccl = new StringBuilder();
			ccl.Append( string.Format( "Signin={0}, UserNo={1}, CrypCode={2}",
				name, number, signInCode ) );
			ccl.Append( string.Format( ", Program={0}", ( program ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", HomeControl={0}", ( homeControl ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", SecurityMenu={0}", ( securityMenu ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", DialoutDisarm={0}", ( dialoutDisarm ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", RemoteArm={0}", ( remoteArm ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", RemoteDisarm={0}", ( remoteDisarm ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", LocalArm={0}", ( localArm ? "Yes" : "No" ) ) );
			ccl.Append( string.Format( ", LocalDisarm={0}", ( localDisarm ? "Yes" : "No" ) ) );
			// Only users 1 to 8 get a MailboxPhone field, read from the matching UserNMailbox of
			// parent.Answering; any other number leaves it out.
			if ( number == 1 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User1Mailbox ) );
			else if ( number == 2 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User2Mailbox ) );
			else if ( number == 3 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User3Mailbox ) );
			else if ( number == 4 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User4Mailbox ) );
			else if ( number == 5 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User5Mailbox ) );
			else if ( number == 6 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User6Mailbox ) );
			else if ( number == 7 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User7Mailbox ) );
			else if ( number == 8 )
				ccl.Append( string.Format( ", MailboxPhone={0}", parent.Answering.User8Mailbox ) );
			ccl.AppendLine();
			return ccl.ToString();
		}

		#endregion

		#region Serial interface

		/// <summary>
		/// Bit of each flag in the user's authorizflags byte. For example, LocalArm and Program set
		/// gives 0x02 | 0x80 = 0x82.
		/// </summary>
		enum Bit
		{
			Program = 0x80,
			HomeControl = 0x40,
			SecurityMenu = 0x20,
			DialoutDisarm = 0x10,
			RemoteArm = 0x08,
			RemoteDisarm = 0x04,
			LocalArm = 0x02,
			LocalDisarm = 0x01
		}

		/// <summary>
		/// Encode configuration into the IO Map.
		/// </summary>
		public override void Encode()
		{
			// Each user owns three bytes of code digits, two per byte, so the slot holds up to six
			// digits.
			int offset = parent.IoMap.GetValue( "SignInCodes" ) + ( number - baseNumber ) * 3;
			StringBuilder plainCode = new StringBuilder();
			Decrypt( signInCode, SIGNIN_KEY, plainCode );
			// i counts digit positions from the far end while j walks the text forward, so the
			// first character lands in the highest position. Tracing "1234": i=3 puts 1 in the
			// high nibble of offset+1, i=2 adds 2 below it (0x12), then 3 and 4 give 0x34 at
			// offset. For "123", 0x23 goes at offset and 1 goes in the low nibble of offset+1.
			for ( int i = plainCode.Length - 1; i >= 0; i-- )
			{
				int j = plainCode.Length - i - 1;
				// Characters that don't come out as 0 to 9 after the byte cast are stored as digit
				// 0.
				byte digit = (byte)( plainCode[j] - '0' );
				if ( digit > 9 )
					digit = 0;
				// The odd nibble replaces the whole byte, which clears the old low nibble before
				// it is written. Bytes and the high nibble past the code's length keep the 0xF that
				// Configuration.Encode fills the image with, which Decode skips.
				if ( ( i & 1 ) != 0 )
					parent.Image[offset + ( i / 2 )] = (byte)( digit << 4 );
				else
					parent.Image[offset + ( i / 2 )] = (byte)( ( parent.Image[offset + ( i / 2 )] & 0xF0 ) | digit );
			}
			offset = parent.IoMap.GetValue( "authorizflags" ) + ( number - baseNumber );
			parent.Image[offset] = (byte)(
				( localDisarm ? (int)Bit.LocalDisarm : 0 ) |
				( localArm ? (int)Bit.LocalArm : 0 ) |
				( remoteDisarm ? (int)Bit.RemoteDisarm : 0 ) |
				( remoteArm ? (int)Bit.RemoteArm : 0 ) |
				( dialoutDisarm ? (int)Bit.DialoutDisarm : 0 ) |
				( securityMenu ? (int)Bit.SecurityMenu : 0 ) |
				( homeControl ? (int)Bit.HomeControl : 0 ) |
				( program ? (int)Bit.Program : 0 ) );
		}

		/// <summary>
		/// Decode configuration from the IO Map.
		/// </summary>
		public override void Decode()
		{
			int offset = parent.IoMap.GetValue( "SignInCodes" ) + ( number - baseNumber ) * 3;
			StringBuilder plainCode = new StringBuilder();
			// Walks the three bytes from offset+2 down to offset, high nibble before low, skipping
			// 0xF nibbles. This reverses Encode's order, so bytes 0x34, 0x12, 0xFF read back as
			// "1234".
			for ( int i = 2; i >= 0; i-- )
			{
				byte digit = (byte)( parent.Image[offset + i] >> 4 );
				if ( digit != 0xF )
					plainCode.Append( (char)( digit + '0' ) );
				digit = (byte)( parent.Image[offset + i] & 0xF );
				if ( digit != 0xF )
					plainCode.Append( (char)( digit + '0' ) );
			}
			// The recovered digits are encrypted again so signInCode stays in encrypted form after
			// a decode.
			StringBuilder crypCode = new StringBuilder();
			Encrypt( plainCode.ToString(), SIGNIN_KEY, crypCode );
			signInCode = crypCode.ToString();
			// Each flag is true when its Bit is set in the user's byte; 0x82 yields Program and
			// LocalArm true and the rest false.
			offset = parent.IoMap.GetValue( "authorizflags" ) + ( number - baseNumber );
			localDisarm = ( parent.Image[offset] & (int)Bit.LocalDisarm ) != 0;
			localArm = ( parent.Image[offset] & (int)Bit.LocalArm ) != 0;
			remoteDisarm = ( parent.Image[offset] & (int)Bit.RemoteDisarm ) != 0;
			remoteArm = ( parent.Image[offset] & (int)Bit.RemoteArm ) != 0;
			dialoutDisarm = ( parent.Image[offset] & (int)Bit.DialoutDisarm ) != 0;
			securityMenu = ( parent.Image[offset] & (int)Bit.SecurityMenu ) != 0;
			homeControl = ( parent.Image[offset] & (int)Bit.HomeControl ) != 0;
			program = ( parent.Image[offset] & (int)Bit.Program ) != 0;
		}

		/// <summary>
		/// Return the list of IO map ranges affected by the sign-in settings.
		/// </summary>
		public override void GetIoMapRange( List<IoMapRange> rangeList )
		{
			// The code bytes (SignInCount users times three) are listed only when
			// parent.Modules.WriteUserCodes is set; the flag bytes, one per user, are always
			// listed.
			if ( parent.Modules.WriteUserCodes )
				rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "SignInCodes" ), parent.IoMap.GetValue( "SignInCount" ) * 3 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "authorizflags" ), parent.IoMap.GetValue( "SignInCount" ) ) );
		}

		/// <summary>
		/// Gets the comfort native representation of this configuration item.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		public override string GetIoData( string name )
		{
			// No property of a sign-in entry reports native data; every name gives an empty
			// string.
			return "";
		}

		/// <summary>
		/// Looks up the entry by user number through the base helper and casts the result to
		/// Authorisation.
		/// </summary>
		public static Authorisation GetItem(
			Authorisation[] itemList, int number )
		{
			return (Authorisation)GetListItem( itemList, number );
		}

		#endregion
	}
}
