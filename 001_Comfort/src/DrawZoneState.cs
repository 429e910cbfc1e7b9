/*
 * A drawable panel that shows one zone's state as text plus one of four images, chosen by the
 * runtime zoneState field. In simulation, UpdateStatus derives that state from the configuration's
 * zone, and Draw then picks the matching image. A click can switch pages and send a bypass or
 * restore request for a chosen zone. Encode writes a KT03 record made of a fixed header followed
 * by four bitmaps, rendering each one after setting zoneState to that state. Decode reads the
 * header and bitmaps back into a new panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Xml.Serialization;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable, XmlType("ZoneState")]
	public class DrawZoneState : DrawPanel
	{
		#region Types

		/// <summary>
		/// Encode stores (value - 1) &lt;&lt; 4 in the upper nybble of the action byte: BypassZone
		/// gives 4 &lt;&lt; 4 = 0x40, and Decode restores 0x40 &gt;&gt; 4 = 4, plus 1 = 5.
		/// </summary>
		public enum ZoneStateActionType
		{
			None,
			BypassZone = 5
		}

		#endregion

		#region Fields

		private string					  zoneName;
		private TextElement				  text = new TextElement();
		private ContentAlignment		  textAlign = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Draw indexes this array with (int)zoneState, so slots 0 to 3 (Off, On, Trouble, Bypass,
		/// per the properties below) must match the numeric values of
		/// ResponseAction.ActionZoneState.
		/// </summary>
		private ImageObject[]			  images = new ImageObject[4];
		private ContentAlignment		  imageAlign = ContentAlignment.MiddleCenter;
		private ZoneStateActionType		  comfortAction;
		private string					  bypassZoneName;
		private KT03.SystemActionType	  systemAction;
		/// <summary>
		/// OnClick and OnControlClick treat "None" and an empty string as having no page to jump
		/// to.
		/// </summary>
		private string					  pageJump = "None";

		/// <summary>
		/// Runtime state only. UpdateStatus sets it, the ZoneState property allows outside
		/// assignment, and Encode overwrites it, leaving it at Bypass afterwards.
		/// </summary>
		[NonSerialized]
		private ResponseAction.ActionZoneState zoneState;

		#endregion

		#region Properties

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("ZoneName"), SRDescription("_ZoneName")]
		[PropertyFeel("list"), SortedProperty(10)]
		public string ZoneName
		{
			get { return zoneName; }
			set { zoneName = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("Text"), SRDescription("_ZoneStateText")]
		[ShowChildProperties(true), SortedProperty(22)]
		public TextElement Text
		{
			get { return text; }
			set { text = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("TextAlignment"), SRDescription("_TextAlignment")]
		[XmlAttribute, Editor(typeof(ContentAlignmentEditor), typeof(UITypeEditor)), SortedProperty(29)]
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set { textAlign = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("OffImage"), SRDescription("_ZoneOffImage")]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor)), SortedProperty(30)]
		public ImageObject OffImage
		{
			get { return images[0]; }
			set { images[0] = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("OnImage"), SRDescription("_ZoneOnImage")]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor)), SortedProperty(31)]
		public ImageObject OnImage
		{
			get { return images[1]; }
			set { images[1] = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("TroubleImage"), SRDescription("_ZoneTroubleImage")]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor)), SortedProperty(32)]
		public ImageObject TroubleImage
		{
			get { return images[2]; }
			set { images[2] = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("BypassImage"), SRDescription("_ZoneBypassImage")]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor)), SortedProperty(33)]
		public ImageObject BypassImage
		{
			get { return images[3]; }
			set { images[3] = value; }
		}

		[SRSortedCategory("VisualProperties", 1), SRDisplayName("ImageAlignment"), SRDescription("_ImageAlignment")]
		[XmlAttribute, Editor(typeof(ContentAlignmentEditor), typeof(UITypeEditor)), SortedProperty(35)]
		public ContentAlignment ImageAlign
		{
			get { return imageAlign; }
			set { imageAlign = value; }
		}

		[SRSortedCategory("ActionProperties", 2), SRDisplayName("ComfortActionType"), SRDescription("_ComfortActionType")]
		[XmlAttribute, SRPropertyValueDisplayedAs("None", "Bypass Zone"), SortedProperty(1)]
		public ZoneStateActionType ComfortAction
		{
			get { return comfortAction; }
			set { comfortAction = value; }
		}

		[SRSortedCategory("ActionProperties", 2), SRDisplayName("BypassZoneName"), SRDescription("_BypassZoneName")]
		[DynamicPropertyFilter("ComfortAction", "BypassZone"), XmlAttribute, PropertyFeel("list"), SortedProperty(2)]
		public string BypassZoneName
		{
			get { return bypassZoneName; }
			set { bypassZoneName = value; }
		}

		[SRSortedCategory("ActionProperties", 2), SRDisplayName("SystemActionType"), SRDescription("_SystemActionType")]
		[XmlAttribute, SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory"), SortedProperty(5)]
		public KT03.SystemActionType SystemAction
		{
			get { return systemAction; }
			set { systemAction = value; }
		}

		[SRSortedCategory("PageJumpProperties", 4), SRDisplayName("JumpToPage"), SRDescription("_JumpToPage")]
		[XmlAttribute, PropertyFeel("list"), SortedProperty(1)]
		public string PageJump
		{
			get { return pageJump; }
			set { pageJump = value; }
		}

		[XmlIgnore, Browsable(false)]
		public ResponseAction.ActionZoneState ZoneState
		{
			get { return zoneState; }
			set { zoneState = value; }
		}

		#endregion

		#region Constructors

		public DrawZoneState()
		{
			// Every slot is filled so the image properties and Draw never get a null ImageObject.
			for (int i = 0; i < images.Length; i++)
				images[i] = new ImageObject();
		}

		public DrawZoneState(int x, int y, int width, int height)
			: base(x, y, width, height)
		{
			for (int i = 0; i < images.Length; i++)
				images[i] = new ImageObject();
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			return string.Format("{0} {1}", SR.GetString("ZoneState"), rectangle);
		}

		public override DrawObject Clone()
		{
			DrawZoneState drawZoneState = new DrawZoneState();

			drawZoneState.rectangle = rectangle;
			drawZoneState.border = border;
			// The text element is cloned so edits to the copy's text do not affect this panel.
			drawZoneState.text = text.Clone();
			drawZoneState.textAlign = textAlign;
			drawZoneState.imageAlign = imageAlign;
			drawZoneState.zoneName = zoneName;
			drawZoneState.comfortAction = comfortAction;
			drawZoneState.bypassZoneName = bypassZoneName;
			drawZoneState.systemAction = systemAction;
			drawZoneState.pageJump = pageJump;
			drawZoneState.zoneState = zoneState;

			// The array is duplicated so the copy can swap images independently, but both arrays
			// refer to the same ImageObject instances.
			drawZoneState.images = (ImageObject[])images.Clone();

			FillDrawObjectFields(drawZoneState, Parent);

			return drawZoneState;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);

			// Rectangle and alignment are pushed into the text element on every draw, so moving or
			// resizing the panel is reflected.
			text.Rectangle = rectangle;
			text.TextAlign = textAlign;
			text.Draw(g);

			ImageObject imageObject = images[(int)zoneState];
			Image image = imageObject.Image;
			if (image == null) return;
			// Percent scales integer sizes and clamps them to at least 1: a 64x32 image at 50%
			// becomes 32x16, and at 1% becomes 1x1 instead of 0x0.
			if (imageObject.Resizeable)
				image = new Bitmap(image, Math.Max(1, image.Width * imageObject.Percent / 100), Math.Max(1, image.Height * imageObject.Percent / 100));
			Point location = DrawArea.GetAlignment(g, imageAlign, rectangle, image, 6);
			g.DrawImage(image, location);
			// Only the temporary scaled bitmap is disposed; the ImageObject keeps ownership of its
			// original image.
			if (image != imageObject.Image)
				image.Dispose();
		}

		public override void OnClick()
		{
			Parent.Invalidate();
			Console.Beep();

			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);

			if (comfortAction == ZoneStateActionType.BypassZone)
			{
				// Issue bypass or restore zone request
				if (Parent.RequestUcm != null)
				{
					// Looks up the target zone by name; an unknown name sends nothing.
					Zone zone = (Zone)ConfigListItem.GetListItem(Parent.Configuration.Zones, bypassZoneName);
					if (zone != null)
					{
						// Zone 12 not bypassed sends "DA4B0C", and the same zone already bypassed
						// sends "DA4C0C", formatting the number as two hex digits.
						string request = string.Format("DA{0}{1:X2}",
							zone.Bypassed ? "4C" : "4B", // Restore : Bypass
							zone.Number);
						Parent.RequestUcm(request, "RA");
					}
				}
			}
		}

		public override void OnControlClick()
		{
			// Unlike OnClick, a control click only performs the page jump and sends no bypass
			// request.
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);
		}

		public override void UpdateStatus()
		{
			// Outside simulation zoneState is not changed here, so it keeps whatever was last
			// assigned.
			if (Parent.Simulation)
			{
				Configuration configuration = Parent.Configuration;

				Zone zone = (Zone)ConfigListItem.GetListItem(configuration.Zones, this.zoneName);
				if (zone != null)
				{
					if (zone.Bypassed)
						zoneState = ResponseAction.ActionZoneState.Bypass;
					else
					{
						Zone.ZoneStatus zoneStatus = Zone.ZoneStatus.Off;
						// A Status string that does not parse as a ZoneStatus name is treated as
						// Off. Any parsed value other than Off or On is shown as Trouble.
						try { zoneStatus = (Zone.ZoneStatus)Enum.Parse(typeof(Zone.ZoneStatus), zone.Status); }
						catch { }
						if (zoneStatus == Zone.ZoneStatus.Off)
							zoneState = ResponseAction.ActionZoneState.Off;
						else if (zoneStatus == Zone.ZoneStatus.On)
							zoneState = ResponseAction.ActionZoneState.On;
						else
							zoneState = ResponseAction.ActionZoneState.Trouble;
					}
				}
			}
		}

		public override void Encode(KT03 kt03, ref int address)
		{
			kt03.Image[address + 00] = 10;

			// rectangle
			Rectangle r = EncodeCoordinates(kt03, rectangle);
			// Coordinates are stored little-endian, low byte first, so X = 300 becomes 0x2C, 0x01.
			// The record holds Right and Bottom, not width and height.
			kt03.Image[address + 01] = (byte)(r.X & 0xFF);
			kt03.Image[address + 02] = (byte)(r.X >> 0x08);
			kt03.Image[address + 03] = (byte)(r.Y & 0xFF);
			kt03.Image[address + 04] = (byte)(r.Y >> 0x08);
			kt03.Image[address + 05] = (byte)(r.Right & 0xFF);
			kt03.Image[address + 06] = (byte)(r.Right >> 0x08);
			kt03.Image[address + 07] = (byte)(r.Bottom & 0xFF);
			kt03.Image[address + 08] = (byte)(r.Bottom >> 0x08);

			byte b = 0; // reserved

			kt03.Image[address + 09] = b;

			// Encode action
			b = (byte)(((int)comfortAction - 1) << 4);// Upper nybble

			// 0xFF marks no zone. With action None, the upper nybble is (0 - 1) << 4, whose byte
			// is 0xF0, and OR-ing 0x0F makes the whole byte 0xFF, which Decode reads as no action.
			byte zoneNumber = 0xFF; // default = 0xFF N/A
			if (comfortAction == ZoneStateActionType.BypassZone)
				zoneNumber = (byte)(ConfigListItem.GetListItemNumber(kt03.Parent.Zones, bypassZoneName));
			else
				b |= 0x0F; // ZONESTATE_ACTIONTYPE_NONE

			kt03.Image[address + 0x0A] = zoneNumber;
			kt03.Image[address + 0x0B] = b;

			// Page jump
			UInt16 pageNumber = kt03.GetPageJumpNumber(pageJump);
			// The page number is stored low byte first in bytes 12 and 13.
			kt03.Image[address + 12] = (byte)(pageNumber & 0xFF);
			kt03.Image[address + 13] = (byte)(pageNumber >> 8);

			// system action
			if (systemAction == KT03.SystemActionType.None)
				kt03.Image[address + 14] = 0xFF;
			else
				kt03.Image[address + 14] = (byte)(systemAction - 1);
			// Byte 14 holds the system action minus one, or 0xFF for None, and Decode adds one
			// back.
			kt03.Image[address + 15] = 0xFF; // reserved

			// Bank 4 zone number 1
			kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(Parent.Configuration.Zones, zoneName);

			// set unused fields to FF
			kt03.Image[address + 17] = 0xFF;
			kt03.Image[address + 18] = 0xFF;

			// Output pointer to bitmap offset
			int bitmapAddress = address + 29;
			// Bytes 19 to 26 hold four 16-bit offsets measured from the record start. The first
			// bitmap always begins at offset 29, and each later offset is the running end of the
			// previous bitmap.
			int offset = bitmapAddress - address;
			kt03.Image[address + 19] = (byte)(offset & 0xFF);
			kt03.Image[address + 20] = (byte)(offset >> 8);

			// Encode bitmaps

			// Off image
			zoneState = ResponseAction.ActionZoneState.Off;
			// zoneState is set before each BitmapToBytes call because this object is passed in,
			// and its Draw picks the image by zoneState.
			byte[] bitmapBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte i in bitmapBytes)
				kt03.Image[bitmapAddress++] = i;
			// If the Off bitmap takes 200 bytes, the On bitmap's offset written here is 29 + 200 =
			// 229.
			offset = bitmapAddress - address;
			kt03.Image[address + 21] = (byte)(offset & 0xFF);
			kt03.Image[address + 22] = (byte)(offset >> 8);

			// On image
			zoneState = ResponseAction.ActionZoneState.On;
			bitmapBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte i in bitmapBytes)
				kt03.Image[bitmapAddress++] = i;
			offset = bitmapAddress - address;
			kt03.Image[address + 23] = (byte)(offset & 0xFF);
			kt03.Image[address + 24] = (byte)(offset >> 8);

			// Trouble image
			zoneState = ResponseAction.ActionZoneState.Trouble;
			bitmapBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte i in bitmapBytes)
				kt03.Image[bitmapAddress++] = i;
			offset = bitmapAddress - address;
			kt03.Image[address + 25] = (byte)(offset & 0xFF);
			kt03.Image[address + 26] = (byte)(offset >> 8);

			// Bypass zone
			zoneState = ResponseAction.ActionZoneState.Bypass;
			bitmapBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte i in bitmapBytes)
				kt03.Image[bitmapAddress++] = i;
			// Advances the caller's address past the last bitmap so the next record starts right
			// after this one.
			address = bitmapAddress;
		}

		public static DrawZoneState Decode(KT03 kt03, int address)
		{
			DrawZoneState drawZoneState = new DrawZoneState();

			// rectangle
			int left = kt03.Image[address + 01] + (kt03.Image[address + 02] << 0x08);
			int top = kt03.Image[address + 03] + (kt03.Image[address + 04] << 0x08);
			int right = kt03.Image[address + 05] + (kt03.Image[address + 06] << 0x08);
			int bottom = kt03.Image[address + 07] + (kt03.Image[address + 08] << 0x08);
			// Converts the stored right and bottom edges back into width and height before
			// decoding the coordinates.
			drawZoneState.Rectangle = DecodeCoordinates(kt03, new Rectangle(left, top, right - left, bottom - top));

			// action
			byte zoneNumber = kt03.Image[address + 0x0A];
			byte action = kt03.Image[address + 0x0B];
			// 0xFF means no action. Otherwise only the upper nybble is read, so 0x40 decodes to
			// BypassZone, which is the only case that also resolves the zone name from byte 0x0A.
			if (action != 0xFF)
			{
				drawZoneState.comfortAction = (ZoneStateActionType)((action >> 4) + 1);
				if (drawZoneState.comfortAction == ZoneStateActionType.BypassZone)
				{
					drawZoneState.bypassZoneName = ConfigListItem.GetListItemName(kt03.Parent.Zones, zoneNumber);
				}
			}

			// page jump
			int number = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
			// 0xFFFF means no jump, leaving PageJump at "None".
			if (number != 0xFFFF)
			{
				string pageName = null;
				// Numbers in KT03.SpecialPageNumbers map to "*" plus the localized special page
				// name. Any other number n maps to "Page{n+1}", so 0 becomes "Page1".
				for (int i = 0; i < KT03.SpecialPages.Length; i++)
				{
					if (number == KT03.SpecialPageNumbers[i])
					{
						pageName = "*" + SR.GetString(KT03.SpecialPages[i]);
						break;
					}
				}
				if (pageName == null)
					pageName = string.Format("Page{0}", number + 1);
				drawZoneState.PageJump = pageName;
			}

			// system action
			if (Enum.IsDefined(typeof(KT03.SystemActionType), kt03.Image[address + 14] + 1))
				drawZoneState.systemAction = (KT03.SystemActionType)(kt03.Image[address + 14] + 1);

			// String
			int phraseNumber = kt03.Image[address + 16];
			Zone zone = (Zone)ConfigListItem.GetListItem(kt03.Parent.Zones, phraseNumber);
			// Byte 16 selects the displayed zone. If it is found, both the zone name and the panel
			// text come from that zone's phrase; otherwise both stay unset.
			if (zone != null)
			{
				drawZoneState.zoneName = zone.Name;
				drawZoneState.text.Text = zone.ZonePhrase;
			}

			// Bitmap offset
			int bitmapOffset = kt03.Image[address + 19] + (kt03.Image[address + 20] << 8);
			// Each offset is added to the record start to locate a bitmap, reading the four
			// offsets in the same order Encode wrote them.
			int bitmapAddress = address + bitmapOffset;
			drawZoneState.OffImage.Image = KT03.BytesToBitmap(kt03, drawZoneState, bitmapAddress);

			bitmapOffset = kt03.Image[address + 21] + (kt03.Image[address + 22] << 8);
			bitmapAddress = address + bitmapOffset;
			drawZoneState.OnImage.Image = KT03.BytesToBitmap(kt03, drawZoneState, bitmapAddress);

			bitmapOffset = kt03.Image[address + 23] + (kt03.Image[address + 24] << 8);
			bitmapAddress = address + bitmapOffset;
			drawZoneState.TroubleImage.Image = KT03.BytesToBitmap(kt03, drawZoneState, bitmapAddress);

			bitmapOffset = kt03.Image[address + 25] + (kt03.Image[address + 26] << 8);
			bitmapAddress = address + bitmapOffset;
			drawZoneState.BypassImage.Image = KT03.BytesToBitmap(kt03, drawZoneState, bitmapAddress);

			return drawZoneState;
		}

		#endregion
	}
}
