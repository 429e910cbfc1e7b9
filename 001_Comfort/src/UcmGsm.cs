/*
 * The GSM settings hold a numeric SMS id and, where the IoMap defines "smstextid", a text id; both
 * are written to and read back from parent.Image. The numeric id is kept as an int, edited through
 * a four-digit string and stored in the image as four decimal digit bytes at "pagerid". The text
 * id is stored as ASCII, limited to "numsmstextid" bytes, and read back up to the first 0xff byte.
 * GetIoMapRange and GetIoData report the same offsets that Encode uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;	

namespace Comfort
{
	[Serializable]
	public class UcmGsm : UCM
	{
		[Browsable( false )]
		[XmlAttribute]
		public int SmsNumericId
		{
			get { return smsNumericId; }
			set { smsNumericId = value; }
		}

		int smsNumericId;

		[SRDisplayName("SmsNumericId")]
		[SRCategory("UcmGsmProperties")]
		[SRDescription("_SmsNumericId")]
		[SortedProperty( 1 )]
		[XmlIgnore]
		public string SmsNumericIdDisplay
		{
			// Zero-padded to four digits, so 42 shows as "0042".
			get { return string.Format( "{0:d4}", smsNumericId ); }
			set
			{
				int n;

				// Whitespace is trimmed before parsing; text that is not an integer, or a value
				// above 9999, throws and leaves smsNumericId unchanged.
				if( !int.TryParse( value.Trim(), out n ) || n > 9999 )
					throw new Exception( SR.GetString( "InvalidSmsId" ) );

				smsNumericId = n;
			}
		}

		[Browsable( false )]
		[XmlIgnore]
		public bool SmsAlphanumericIdUsed
		{
			// Decides whether the text id is shown in the grid and whether Encode, Decode and
			// GetIoMapRange touch its bytes.
			get { return parent.IoMap.Defined( "smstextid" ); }
		}
				
		[DynamicPropertyFilter("SmsAlphanumericIdUsed", "True" )]
		[SRDisplayName("SmsAlphanumericId")]
		[SRDescription("_SmsAlphanumericId")]
		[SRCategory("UcmGsmProperties")]
		[SortedProperty(2)]
		[XmlAttribute]
		public string SmsAlphanumericId
		{
			get { return smsAlphanumericId; }
			set { smsAlphanumericId = value; }
		}

		string smsAlphanumericId = "";

		public override void Encode()
		{
			int pos = parent.IoMap.GetValue( "pagerid" );

			int n = smsNumericId;

			// Writes one decimal digit per byte, most significant first: 1234 becomes 1,2,3,4 at
			// pos to pos+3. Only the lowest four decimal digits are kept.
			for( int j = 0; j < 4; ++j )
			{
				parent.Image[pos + 3 - j] = (byte)( n % 10 );
				n /= 10;
			}

			if( parent.IoMap.Defined( "smstextid" ) )
			{
				pos = parent.IoMap.GetValue( "smstextid" );

				byte[] bytes = Encoding.ASCII.GetBytes( smsAlphanumericId );

				int maxLength = parent.IoMap.GetValue( "numsmstextid" );

				// Copies at most numsmstextid bytes, so longer text is cut off.
				System.Array.Copy( bytes, 0, parent.Image, pos, Math.Min( bytes.Length, maxLength ) );
			}
		}

		public override void Decode()
		{
			int pos = parent.IoMap.GetValue( "pagerid" );

			smsNumericId = 0;

			// Rebuilds the number from the digit bytes: 0,0,4,2 gives ((0*10+0)*10+4)*10+2 = 42.
			for( int j = 0; j < 4; ++j )
			{
				smsNumericId *= 10;

				smsNumericId += parent.Image[pos + j];
			}

			if( parent.IoMap.Defined( "smstextid" ) )
			{
				int n = parent.IoMap.GetValue( "numsmstextid" );
				pos = parent.IoMap.GetValue( "smstextid" );

				StringBuilder text = new StringBuilder();

				int i = 0;

				// The text ends at the first 0xff byte or after numsmstextid bytes, whichever
				// comes first; i ends as the text length.
				while( i < n )
				{
					byte c = parent.Image[pos + i];

					if( c == 0xff )
						break;

					++i;
				}

				smsAlphanumericId = Encoding.ASCII.GetString( parent.Image, pos, i );
			}
		}

		public override void GetIoMapRange( List<IoMapRange> rangeList )
		{
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "pagerid" ), 4 ) );

			if( parent.IoMap.Defined( "smstextid" ) )
				rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "smstextid" ), parent.IoMap.GetValue( "numsmstextid" ) ) );
		}

		public override string GetIoData( string name )
		{
			switch( name )
			{
				case "SmsNumericIdDisplay":
					{
						int value = smsNumericId;

						byte[] digits = new byte[4];

						// Produces the same four digits that Encode writes, so 42 is shown as
						// "(pagerid) = 0,0,4,2".
						for( int i = 0; i < 4; ++i )
						{
							digits[3 - i] = (byte)( value % 10 );
							value /= 10;
						}

						return string.Format( "({0}) = {1},{2},{3},{4}", parent.IoMap.GetValue( "pagerid" ),
													 digits[0], digits[1], digits[2], digits[3] );
					}

				case "SmsAlphanumericId":
					{
						int maxLength = parent.IoMap.GetValue( "numsmstextid" );
						int loc = parent.IoMap.GetValue( "smstextid" );
						StringBuilder sb = new StringBuilder();

						sb.Append( string.Format( "({0}) = ", loc ) );

						// Lists each character code and ends with one 255 once the text runs out;
						// a text that fills all numsmstextid bytes has no 255 shown.
						for( int i = 0; i < maxLength; ++i )
						{
							if( i > 0 )
								sb.Append( "," );

							if( i < smsAlphanumericId.Length )
								sb.Append( ( (byte)smsAlphanumericId[i] ).ToString() );
							else
							{
								sb.Append( "255" );
								break;
							}
						}

						return sb.ToString();
					}
			}

			return "";
		}
	}
}
