/*
 * Keeps the dialling settings (PABX extension and digit, redial time and tries, delay before
 * dialling, dial pause, call release, star-detect time and CMS delay) and moves them between the
 * property grid, XML attributes, CCL text and parent's configuration image. Encode writes each
 * setting as a single byte at the offset parent.IoMap gives for its name, and Decode reads the
 * same bytes back. GetIoMapRange lists those bytes, and GetIoData reports an offset and value per
 * property. The PABX digit is stored as its index in keys, or as 0xff when the extension is off.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;

namespace Comfort
{
	[Serializable]
	public class Dialling : ConfigItem
	{
		bool			pabx;
		[NonSerialized]
		static string[] keys = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "*", "#" };
		/// <summary>
		/// Default "9" matches the fallback used when a digit can't be found or decoded.
		/// </summary>
		string			pabxDigit = "9";
		int				redialTime;
		int				redialTries;
		int				dialDelay;
		int				dialPauseTime;
		int				callReleaseTime;
		int				detectStarTime;
		int				cmsDelay;

		public Dialling()
		{
		}

		public Dialling(Configuration parent)
			: base(parent)
		{
		}

		#region UI

		public static string GetHeading()
		{
			return SR.GetString( "Dialling" );
		}

		/// <summary>
		/// Decides whether Encode stores the digit's index or 0xff at pabxdigit.
		/// </summary>
		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "PabxExtension" ),
		SRDescription( "_PabxExtension" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 1 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "checkbox" ),
		VisualHint.SmartPropertyGrid.PropertyLook( typeof( VisualHint.SmartPropertyGrid.PropertyCheckboxLook ) ),
		SRPropertyValueDisplayedAs( "Yes", "No" )
		]
		public bool Pabx
		{
			get { return pabx; }
			set { pabx = value; }
		}

		/// <summary>
		/// Text is matched exactly against keys by Encode; anything else is encoded as 9.
		/// </summary>
		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "PabxDigit" ),
		SRDescription( "_PabxDigit" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 2 ),
		DynamicPropertyFilter( "Pabx", "True" ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "list" )
		]
		public string PabxDigit
		{
			get { return pabxDigit; }
			set { pabxDigit = value; }
		}

		/// <summary>
		/// The range 0 to 0xff keeps the value within the single byte Encode writes. The other
		/// timing properties use the same limit, except DialPauseTime (0 to 20) and CallReleaseTime
		/// (10 to 0xff).
		/// </summary>
		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "RedialTime" ),
		SRDescription( "_RedialTime" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 3 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 0xff } ),
		]
		public int RedialTime
		{
			get { return redialTime; }
			set { redialTime = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "RedialTries" ),
		SRDescription( "_RedialTries" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 4 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 0xff } ),
		]
		public int RedialTries
		{
			get { return redialTries; }
			set { redialTries = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "DelayBeforeDialling" ),
		SRDescription( "_DelayBeforeDialling" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 5 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 0xff } ),
		]
		public int DialDelay
		{
			get { return dialDelay; }
			set { dialDelay = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "DialPauseTime" ),
		SRDescription( "_DialPauseTime" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 6 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 20 } ),
		]
		public int DialPauseTime
		{
			get { return dialPauseTime; }
			set { dialPauseTime = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "CallReleaseTime" ),
		SRDescription( "_CallReleaseTime" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 7 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 10, 0xff } ),
		]
		public int CallReleaseTime
		{
			get { return callReleaseTime; }
			set { callReleaseTime = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "DetectStarTime" ),
		SRDescription( "_DetectStarTime" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 8 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 0xff } )
		]
		public int DetectStarTime
		{
			get { return detectStarTime; }
			set { detectStarTime = value; }
		}

		[SRCategory( "DiallingProperties" ),
		SRDisplayName( "CmsDelay" ),
		SRDescription( "_CmsDelay" ),
		VisualHint.SmartPropertyGrid.SortedProperty( 9 ),
		XmlAttribute,
		VisualHint.SmartPropertyGrid.PropertyFeel( "editupdown" ),
		VisualHint.SmartPropertyGrid.PropertyValidator( typeof( VisualHint.SmartPropertyGrid.PropertyValidatorMinMax ),
			new object[] { 0, 0xff } )
		]
		public int CmsDelay
		{
			get { return cmsDelay; }
			set { cmsDelay = value; }
		}

		#endregion

		#region CCL

		/// <summary>
		/// One Key=value line per setting; PabxDigit is written as its key text, not its stored
		/// index.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder ccl = new StringBuilder();
			ccl.AppendLine( string.Format( "PabxDigit={0}", pabxDigit ) );
			ccl.AppendLine( string.Format( "CallReleaseTime={0}", callReleaseTime ) );
			ccl.AppendLine( string.Format( "DialPauseTime={0}", dialPauseTime ) );
			ccl.AppendLine( string.Format( "RedialTime={0}", redialTime ) );
			ccl.AppendLine( string.Format( "RedialTries={0}", redialTries ) );
			ccl.AppendLine( string.Format( "DialDelay={0}", dialDelay ) );
			ccl.AppendLine( string.Format( "DetectStarTime={0}", detectStarTime ) );
			return ccl.ToString();
		}

		#endregion

		#region Serial interface

		/// <summary>
		/// Encode configuration into the IO Map.
		/// </summary>
		public override void Encode()
		{
			// Each int is cast to one byte, keeping only its low 8 bits; the validator ranges all
			// stay inside 0 to 255.
			parent.Image[parent.IoMap.GetValue( "incallofftime" )] = (byte)callReleaseTime;
			// With the extension enabled the digit's index is stored, so "#" gives 11 and text not
			// found in keys leaves 9. Disabled writes 0xff.
			if ( pabx )
			{
				byte digit = 9;
				// The byte loop counter doubles as the stored value; keys has 12 entries, so it
				// stays well inside a byte.
				for ( byte i = 0; i < keys.Length; i++ )
					if ( keys[i] == pabxDigit )
					{
						digit = i;
						break;
					}
				parent.Image[parent.IoMap.GetValue( "pabxdigit" )] = digit;
			}
			else
				parent.Image[parent.IoMap.GetValue( "pabxdigit" )] = 0xff;
			parent.Image[parent.IoMap.GetValue( "dialpause" )] = (byte)dialPauseTime;
			parent.Image[parent.IoMap.GetValue( "redialtime" )] = (byte)redialTime;
			parent.Image[parent.IoMap.GetValue( "maxdialtry" )] = (byte)redialTries;
			parent.Image[parent.IoMap.GetValue( "dialdelay" )] = (byte)dialDelay;
			parent.Image[parent.IoMap.GetValue( "starloc" )] = (byte)detectStarTime;
			parent.Image[parent.IoMap.GetValue( "cmsdelay" )] = (byte)cmsDelay;
		}

		/// <summary>
		/// Decode configuration from the IO Map.
		/// </summary>
		public override void Decode()
		{
			// Reads each byte straight into its int, so decoded values are always 0 to 255.
			callReleaseTime = parent.Image[parent.IoMap.GetValue( "incallofftime" )];
			// A byte past the last key, including the 0xff written for a disabled extension, reads
			// back as "9".
			byte digit = parent.Image[parent.IoMap.GetValue( "pabxdigit" )];
			if ( digit >= keys.Length )
				digit = 9;
			pabxDigit = keys[digit];
			dialPauseTime = parent.Image[parent.IoMap.GetValue( "dialpause" )];
			redialTime = parent.Image[parent.IoMap.GetValue( "redialtime" )];
			redialTries = parent.Image[parent.IoMap.GetValue( "maxdialtry" )];
			dialDelay = parent.Image[parent.IoMap.GetValue( "dialdelay" )];
			detectStarTime = parent.Image[parent.IoMap.GetValue( "starloc" )];
			cmsDelay = parent.Image[parent.IoMap.GetValue( "cmsdelay" )];
		}

		/// <summary>
		/// Return the list of IO map ranges affected by the dialling settings.
		/// </summary>
		public override void GetIoMapRange( List<IoMapRange> rangeList )
		{
			// One byte per setting, matching the eight bytes Encode writes, plus four bytes
			// starting at eepromflags.
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "incallofftime" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "pabxdigit" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "dialpause" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "redialtime" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "maxdialtry" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "dialdelay" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "starloc" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "cmsdelay" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "eepromflags" ), 4 ) );
		}

		/// <summary>
		/// Gets the comfort native representation of this configuration item.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		public override string GetIoData( string name )
		{
			// Returns "(offset) = value"; with incallofftime at 100 and callReleaseTime 30 that is
			// "(100) = 30". PabxDigit shows the key text, e.g. "#" rather than 11.
			switch ( name )
			{
				case "CallReleaseTime":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "incallofftime" ), callReleaseTime );
				// Pabx is answered by parent.Modules rather than by this item.
				case "Pabx":
					return parent.Modules.GetIoData( name );
				case "PabxDigit":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "pabxdigit" ), pabxDigit );
				case "DialPauseTime":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "dialpause" ), dialPauseTime );
				case "RedialTime":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "redialtime" ), redialTime );
				case "RedialTries":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "maxdialtry" ), redialTries );
				case "DialDelay":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "dialdelay" ), dialDelay );
				case "DetectStarTime":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "starloc" ), detectStarTime );
				case "CmsDelay":
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "cmsdelay" ), cmsDelay );
				// Unknown names give an empty string.
				default:
					return "";
			}
		}

		#endregion
	}
}
