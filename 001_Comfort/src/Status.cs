/*
 * Status keeps four output selections, each stored as the name of an entry in parent.Outputs.
 * Encode turns each name into its list number and writes it as one byte into parent.Image, at an
 * offset that parent.IoMap gives for a key. Decode reads the same bytes back into names.
 * GetIoMapRange and GetIoData report the same offsets, so all four methods must agree on the key
 * and offset used for each output. ToCCL adds nothing for this item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class Status : ConfigItem
	{
		[SortedProperty(1)]
		[SRDisplayName("ArmedAlarmOutput")]
		[SRDescription( "_ArmedAlarmOutput" )]
		[SRCategory("StatusProperties")]
		[PropertyFeel( "list" )]
		[XmlAttribute]
		public string ArmedAlarmOutput
		{
			get { return armedAlarmOutput; }
			set { armedAlarmOutput = value; }
		}

		/// <summary>
		/// Each output field holds a name, not a number; the number is only worked out when Encode
		/// or GetIoData runs, so renaming or reordering parent.Outputs changes what gets written.
		/// </summary>
		string armedAlarmOutput = "";

		[SRCategory("StatusProperties")]
		[SRDisplayName("HomeTroubleOutput")]
		[SRDescription("_HomeTroubleOutput")]
		[SortedProperty(2)]
		[PropertyFeel("list")]
		[XmlAttribute]
		public string HomeTroubleOutput
		{
			get { return homeTroubleOutput; }
			set { homeTroubleOutput = value; }
		}

		string homeTroubleOutput = "";

		[SortedProperty(3)]
		[SRDisplayName("DialoutOutput")]
		[SRDescription( "_DialoutOutput" )]
		[SRCategory("StatusProperties")]
		[PropertyFeel( "list" )]
		[XmlAttribute]
		public string DialoutOutput
		{
			get { return dialoutOutput; }
			set { dialoutOutput = value; }
		}

		string dialoutOutput = "";

		[SRDisplayName("LineCutOutput")]
		[SRCategory("StatusProperties")]
		[SRDescription("_LineCutOutput")]
		[SortedProperty(4)]
		[PropertyFeel("list")]
		[XmlAttribute]
		public string LineCutOutput
		{
			get { return lineCutOutput; }
			set { lineCutOutput = value; }
		}

		string lineCutOutput = "";

		public Status()
		{
		}

		public Status( Configuration parent )
			: base( parent )
		{
		}

		public override string ToCCL()
		{
			return "";
		}

		/// <summary>
		/// The armed and home trouble outputs share the "indicatorout" key: armed goes at that
		/// offset and home trouble at the next byte. Each list number is cast to byte, so only its
		/// low 8 bits reach the image.
		/// </summary>
		public override void Encode()
		{
			// armed status output
			int n = ConfigListItem.GetListItemNumber( parent.Outputs, armedAlarmOutput );
			parent.Image[parent.IoMap.GetValue( "indicatorout" )] = (byte)n;

			// home trouble output
			n = ConfigListItem.GetListItemNumber( parent.Outputs, homeTroubleOutput );
			parent.Image[parent.IoMap.GetValue( "indicatorout" ) + 1] = (byte)n;

			// dialout output
			n = ConfigListItem.GetListItemNumber( parent.Outputs, dialoutOutput );
			parent.Image[parent.IoMap.GetValue( "dialoutled" )] = (byte)n;

			// line cut output
			n = ConfigListItem.GetListItemNumber( parent.Outputs, lineCutOutput );
			parent.Image[parent.IoMap.GetValue( "linecutled" )] = (byte)n;
		}

		/// <summary>
		/// Mirrors Encode offset for offset and overwrites all four names with whatever the image
		/// holds.
		/// </summary>
		public override void Decode()
		{
			// armed status
			int n = parent.Image[parent.IoMap.GetValue( "indicatorout" )];

			armedAlarmOutput = ConfigListItem.GetListItemName( parent.Outputs, n );

			// home trouble output
			n = parent.Image[parent.IoMap.GetValue( "indicatorout" ) + 1];

			homeTroubleOutput = ConfigListItem.GetListItemName( parent.Outputs, n );

			// dialout output
			n = parent.Image[parent.IoMap.GetValue( "dialoutled" )];

			dialoutOutput = ConfigListItem.GetListItemName( parent.Outputs, n );

			// linecut output
			n = parent.Image[parent.IoMap.GetValue( "linecutled" )];

			lineCutOutput = ConfigListItem.GetListItemName( parent.Outputs, n );
		}

		public override void GetIoMapRange( List<IoMapRange> rangeList )
		{
			// These lengths must cover the bytes Encode writes: two at "indicatorout" for the
			// armed and home trouble pair, and one each for the two LED keys.
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "indicatorout" ), 2 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "dialoutled" ), 1 ) );
			rangeList.Add( new IoMapRange( parent.IoMap.GetValue( "linecutled" ), 1 ) );
		}

		public override string GetIoData( string name )
		{
			int n;

			// Each case returns "(offset) = number". For example, an output numbered 3 at offset
			// 40 gives "(40) = 3". A name not listed here gives an empty string.
			switch( name )
			{
				case "ArmedAlarmOutput":
					n = ConfigListItem.GetListItemNumber( parent.Outputs, armedAlarmOutput );
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "indicatorout" ), n );

				case "HomeTroubleOutput":
					n = ConfigListItem.GetListItemNumber( parent.Outputs, homeTroubleOutput );
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "indicatorout" ) + 1, n );

				case "DialoutOutput":
					n = ConfigListItem.GetListItemNumber( parent.Outputs, dialoutOutput );
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "dialoutled" ), n );

				case "LineCutOutput":
					n = ConfigListItem.GetListItemNumber( parent.Outputs, lineCutOutput );
					return string.Format( "({0}) = {1}", parent.IoMap.GetValue( "linecutled" ), n );
			}

			return "";
		}

		public static string GetHeading()
		{
			return SR.GetString( "Status" );
		}
	}
}
