using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;

namespace Comfort
{
	/// <summary>
	/// The security mode actions
	/// </summary>
	[Serializable]
	[XmlType("SecurityStatus")]
	public class DrawSecurityMode : DrawPanel
	{
		#region Global enums

		/// <summary>
		/// The enum for ActionType
		/// </summary>
		public enum SecurityModeActionType
		{
			/// <summary>None</summary>
			None=0,

			/// <summary>Key</summary>
			Key=2
		}

		#endregion

		#region Instance fields
		/// <summary>
		/// Whether to display text to indicated the status
		/// </summary>
		private bool textStatusIndication;

		/// <summary>
		/// Texts to display for the security modes
		/// </summary>
		private TextElement[] texts = new TextElement[5];

		/// <summary>
		/// The text alignment
		/// </summary>
		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

		/// <summary>
		/// Images to display for the security modes
		/// </summary>
		private ImageObject[] images = new ImageObject[5];

		/// <summary>
		/// The image alignment
		/// </summary>
		private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;

		/// <summary>
		/// The action to take
		/// </summary>
		private SecurityModeActionType comfortAction;
		
		/// <summary>
		/// The keypad key
		/// </summary>
		private KT03.KeypadKey key;

		/// <summary>
		/// The Page jump Type
		/// </summary>
		private string pageJump = "None";

		/// <summary>
		/// The Comfort Pilot action
		/// </summary>
		private KT03.SystemActionType systemAction;

		/// <summary>
		/// The status
		/// </summary>
		[NonSerialized] private ResponseAction.ActionSecurityMode securityMode;

		#endregion

		#region Property Definitions
		/// <summary>
		/// Whether to display text to indicated the status
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(21)]
		[SRDisplayName("TextStatusIndication")]
		[SRDescription("_TextStatusIndication")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[XmlAttribute]
		public bool TextStatusIndication
		{
			get {return textStatusIndication;}
			set {textStatusIndication = value;}
		}

		/// <summary>
		/// The text to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(22)]
		[VisualHint.SmartPropertyGrid.ShowChildProperties(true)]
		[SRDisplayName("OffText")]
		[SRDescription("_OffText")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		public TextElement OffText
		{
			get {return texts[0];}
			set {texts[0] = value;}
		}

		/// <summary>
		/// The text to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(23)]
		[VisualHint.SmartPropertyGrid.ShowChildProperties(true)]
		[SRDisplayName("AwayText")]
		[SRDescription("_AwayText")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		public TextElement AwayText
		{
			get {return texts[1];}
			set {texts[1] = value;}
		}

		/// <summary>
		/// The text to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(24)]
		[VisualHint.SmartPropertyGrid.ShowChildProperties(true)]
		[SRDisplayName("NightText")]
		[SRDescription("_NightText")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		public TextElement NightText
		{
			get {return texts[2];}
			set {texts[2] = value;}
		}

		/// <summary>
		/// The text to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(25)]
		[VisualHint.SmartPropertyGrid.ShowChildProperties(true)]
		[SRDisplayName("DayText")]
		[SRDescription("_DayText")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		public TextElement DayText
		{
			get {return texts[3];}
			set {texts[3] = value;}
		}

		/// <summary>
		/// The text to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(26)]
		[VisualHint.SmartPropertyGrid.ShowChildProperties(true)]
		[SRDisplayName("VacationText")]
		[SRDescription("_VacationText")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		public TextElement VacationText
		{
			get {return texts[4];}
			set {texts[4] = value;}
		}

		/// <summary>
		/// The text alignment
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(29)]
		[SRDisplayName("TextAlignment")]
		[SRDescription("_TextAlignment")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[XmlAttribute]
		[DynamicPropertyFilter("TextStatusIndication", "True")]
		[Editor(typeof(System.Drawing.Design.ContentAlignmentEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public ContentAlignment TextAlign
		{
			get {return textAlign;}
			set {textAlign = value;}
		}

		/// <summary>
		/// The image to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(30)]
		[SRDisplayName("OffImage")]
		[SRDescription("_OffImage")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		public ImageObject OffImage
		{
			get {return images[0];}
			set {images[0] = value;}
		}

		/// <summary>
		/// The image to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(31)]
		[SRDisplayName("AwayImage")]
		[SRDescription("_AwayImage")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		public ImageObject AwayImage
		{
			get {return images[1];}
			set {images[1] = value;}
		}

		/// <summary>
		/// The image to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(32)]
		[SRDisplayName("NightImage")]
		[SRDescription("_NightImage")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		public ImageObject NightImage
		{
			get {return images[2];}
			set {images[2] = value;}
		}

		/// <summary>
		/// The image to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(33)]
		[SRDisplayName("DayImage")]
		[SRDescription("_DayImage")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		public ImageObject DayImage
		{
			get {return images[3];}
			set {images[3] = value;}
		}

		/// <summary>
		/// The image to display inside the object
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(34)]
		[SRDisplayName("VacationImage")]
		[SRDescription("_VacationImage")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		public ImageObject VacationImage
		{
			get {return images[4];}
			set {images[4] = value;}
		}

		/// <summary>
		/// The image alignment
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(35)]
		[SRDisplayName("ImageAlignment")]
		[SRDescription("_ImageAlignment")]
		[SRSortedCategoryAttribute("VisualProperties", 1)]
		[XmlAttribute]
		[Editor(typeof(System.Drawing.Design.ContentAlignmentEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public ContentAlignment ImageAlign
		{
			get {return imageAlign;}
			set {imageAlign = value;}
		}

		/// <summary>
		/// The action to take
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRDisplayName("ComfortActionType")]
		[SRDescription("_ComfortActionType")]
		[SRSortedCategoryAttribute("ActionProperties", 2)]
		[SRPropertyValueDisplayedAs("None", "Key")]
		[XmlAttribute]
		public SecurityModeActionType ComfortAction
		{
			get {return comfortAction;}
			set {comfortAction = value;}
		}

		/// <summary>
		/// The keypad key
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[SRDisplayName("KeypadKey")]
		[SRDescription("_KeypadKey")]
		[SRSortedCategoryAttribute("ActionProperties", 2)]
		[DynamicPropertyFilter("ComfortAction", "Key")]
		[XmlAttribute]
		public KT03.KeypadKey Key
		{
			get {return key;}
			set {key = value;}
		}

		/// <summary>
		/// The Comfort Pilot action
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[SRDisplayName("SystemActionType")]
		[SRDescription("_SystemActionType")]
		[SRSortedCategoryAttribute("ActionProperties", 2)]
		[SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory")]
		[XmlAttribute]
		public KT03.SystemActionType SystemAction
		{
			get {return systemAction;}
			set {systemAction = value;}
		}

		/// <summary>
		/// The type of page to jump to when object is pressed
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRDisplayName("JumpToPage")]
		[SRDescription("_JumpToPage")]
		[SRSortedCategoryAttribute("PageJumpProperties", 4)]
		[PropertyFeel("list")]
		[XmlAttribute]
		public string PageJump
		{
			get {return pageJump;}
			set {pageJump = value;}
		}

		/// <summary>
		/// The security mode
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public ResponseAction.ActionSecurityMode SecurityMode
		{
			get {return securityMode;}
			set {securityMode = value;}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Instance constructor
		/// </summary>
		public DrawSecurityMode()
		{
			// Both arrays are filled so that every one of the five modes has a non-null text and
			// image. Draw and the property getters index them without null checks.
			for (int x=0; x<texts.Length; x++)
				texts[x] = new TextElement();

			for (int x=0; x<images.Length; x++)
				images[x] = new ImageObject();
		}

		/// <summary>
		/// Instance constructor
		/// </summary>
		public DrawSecurityMode(int x, int y, int width, int height) : base (x, y, width, height)
		{
			for (int a=0; a<texts.Length; a++)
				texts[a] = new TextElement();

			for (int a=0; a<images.Length; a++)
				images[a] = new ImageObject();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets a string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("{0} {1}", SR.GetString("SecurityMode"), rectangle);
		}

		/// <summary>
		/// Gets a copy of this object
		/// </summary>
		/// <returns></returns>
		public override DrawObject Clone()
		{
			DrawSecurityMode d = new DrawSecurityMode();
			d.rectangle = rectangle;
			d.border = border;
			d.textStatusIndication = textStatusIndication;
			d.textAlign = textAlign;
			d.imageAlign = imageAlign;
			d.comfortAction = comfortAction;
			d.key = key;
			d.systemAction = systemAction;
			d.pageJump = pageJump;
			d.securityMode = securityMode;

			// The texts are copied, as they are edited in place; the images are shared, as the
			// image editor replaces an ImageObject rather than changing it.
			d.texts = new TextElement[5];
			for (int x=0; x<d.texts.Length; x++)
				d.texts[x] = texts[x].Clone();

			d.images = new ImageObject[5];
			for (int x=0; x<d.images.Length; x++)
				d.images[x] = images[x];

			FillDrawObjectFields(d, Parent);
			return d;
		}
		#endregion


		#region Drawing
		/// <summary>
		/// Draws the object
		/// </summary>
		/// <param name="g">graphics object</param>
		public override void Draw(Graphics g)
		{
			base.Draw(g);

			if (textStatusIndication)
			{
				// Draw the text
				TextElement text = texts[(int)securityMode];
				// The shared TextElement gets this object's rectangle and alignment before every
				// draw.
				text.Rectangle = rectangle;
				text.TextAlign = textAlign;
				text.Draw(g);
			}

			ImageObject imageObject = images[(int)securityMode];

			// Draw the image
			Image image = imageObject.Image;

			if (image == null)
				return;

			// This scales by whole percent using integer division. At 150 percent, a 200x100 image
			// becomes 300x150.
			if (imageObject.Resizeable)
				image = new Bitmap(image, Math.Max(1, image.Width * imageObject.Percent / 100), Math.Max(1, image.Height * imageObject.Percent / 100));
			Point drawPoint = DrawArea.GetAlignment(g, imageAlign, rectangle, image, 6);

			g.DrawImage(image, drawPoint);

			if (image != imageObject.Image)
				image.Dispose();
		}
		#endregion

		#region Events
		/// <summary>
		/// Event handler for the mouse being clicked on the object
		/// </summary>
		public override void OnClick()
		{
			// A redraw is requested before the page switch or key request that follows.
			Parent.Invalidate();

			// Beep
			Console.Beep();

			// Notify the parent that one of the objects was clicked
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);
	
			// Press any keys 
			if (comfortAction == SecurityModeActionType.Key)
				if (Parent.RequestUcm != null)
				{
					// The key code is sent as two uppercase hex digits. Key 10 gives "KD0A".
					string request = string.Format("KD{0:X2}", (byte)key);
					Parent.RequestUcm(request, "OK");
				}
		}

		/// <summary>
		/// Event handler for when the control is clicked
		/// </summary>
		public override void OnControlClick()
		{
			// Notify the parent that one of the objects was clicked
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);
		}

		/// <summary>
		/// Updates the current on/off status
		/// </summary>
		public override void UpdateStatus()
		{
			// The mode is copied from the configuration only in simulation. Otherwise it keeps
			// whatever was last assigned.
			if (Parent.Simulation)
				securityMode = Parent.Configuration.SecurityMode;
		}
		#endregion

		#region Encode
		/// <summary>
		/// Encodes the object
		/// </summary>
		/// <param name="kt03">The KT03 instance</param>
		/// <param name="address">address</param>
		public override void Encode(KT03 kt03, ref int address)
		{
			// Locals
			int index;
			int offset;

			// Type tag 8 marks this record as a security-mode object. Byte 9 is always written as
			// 0 and the decoder never reads it.
			kt03.Image[address] = 8;

			Rectangle r = EncodeCoordinates(kt03, rectangle);
			// Each corner is stored as a 16-bit little-endian pair, low byte first. For example, X
			// = 300 (0x012C) is written as 0x2C, 0x01.
			kt03.Image[address + 1] = (byte)(r.X & 0xFF);
			kt03.Image[address + 2] = (byte)(r.X >> 8);
			kt03.Image[address + 3] = (byte)(r.Y & 0xFF);
			kt03.Image[address + 4] = (byte)(r.Y >> 8);
			kt03.Image[address + 5] = (byte)(r.Right & 0xFF);
			kt03.Image[address + 6] = (byte)(r.Right >> 8);
			kt03.Image[address + 7] = (byte)(r.Bottom & 0xFF);
			kt03.Image[address + 8] = (byte)(r.Bottom >> 8);

			kt03.Image[address + 9] = 0;				// Various Comfort-related stuff

			// Comfort Action Type
			byte keynumber = 0xFF;
			// The action goes in the high nibble as (value - 1). Key (2) gives 0x10. None (0)
			// gives -16, which becomes 0xF0, and the OR with 15 below turns it into 0xFF. Decode
			// reads 0xFF as "no action".
			byte type = (byte)((((int)comfortAction-1)<<4));

			if (comfortAction == SecurityModeActionType.Key)
				keynumber = (byte)key;
			else
				type |= 15;

			// The key number is 0xFF unless the action is Key.
			kt03.Image[address + 10] = keynumber;
			kt03.Image[address + 11] = type;

			// Page Jump
			ushort jump = kt03.GetPageJumpNumber(pageJump);		// Get the page number
	
			// The page number is stored low byte first. Decode treats 0xFFFF as "no page jump".
			kt03.Image[address + 12] = (byte)(jump & 0xFF);
			kt03.Image[address + 13] = (byte)(jump >> 8);

			// Comfort Pilot Action Type
			if (systemAction == KT03.SystemActionType.None)
				kt03.Image[address + 14] = 0xFF;						// Special case when none is none
			else
				kt03.Image[address + 14] = (byte)(systemAction-1);		// Argh--another special case

			// Unused area
			kt03.Image[address + 15] = 0xFF;
			kt03.Image[address + 16] = 0xFF;
			kt03.Image[address + 17] = 0xFF;
			kt03.Image[address + 18] = 0xFF;
	
			// The fixed header takes bytes 0 to 18, and bytes 19 to 28 hold five 16-bit image
			// offsets. The first image therefore starts 29 bytes past the address.
			index = address + 19 + 10;				// 19 byte for this object, 10 more for jump addresses

			// Encode Off Image
			offset = index - address;			// Record the offset of this image
			// Offsets are relative to the start of this record, not absolute. The first one is
			// always 29, and each later one adds the byte length of the image before it.
			kt03.Image[address + 19] = (byte)(offset & 0xFF);
			kt03.Image[address + 20] = (byte)(offset >> 8);
			// Draw picks its text and image by securityMode. This object is passed to
			// BitmapToBytes, so the mode is set before each call to select which state gets
			// rendered. After Encode returns, the field is left at VacationMode.
			securityMode = ResponseAction.ActionSecurityMode.SecurityOff;

			byte[] bytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bytes)
				kt03.Image[index++] = b;

			// Encode Away Image
			offset = index - address;			// Record the offset of this image
			kt03.Image[address + 21] = (byte)(offset & 0xFF);
			kt03.Image[address + 22] = (byte)(offset >> 8);
			securityMode = ResponseAction.ActionSecurityMode.AwayMode;

			bytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bytes)
				kt03.Image[index++] = b;

			// Encode Night Image
			offset = index - address;			// Record the offset of this image
			kt03.Image[address + 23] = (byte)(offset & 0xFF);
			kt03.Image[address + 24] = (byte)(offset >> 8);
			securityMode = ResponseAction.ActionSecurityMode.NightMode;

			bytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bytes)
				kt03.Image[index++] = b;

			// Encode Day Image
			offset = index - address;			// Record the offset of this image
			kt03.Image[address + 25] = (byte)(offset & 0xFF);
			kt03.Image[address + 26] = (byte)(offset >> 8);
			securityMode = ResponseAction.ActionSecurityMode.DayMode;

			bytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bytes)
				kt03.Image[index++] = b;

			// Encode Vacation Image
			offset = index - address;			// Record the offset of this image
			kt03.Image[address + 27] = (byte)(offset & 0xFF);
			kt03.Image[address + 28] = (byte)(offset >> 8);
			securityMode = ResponseAction.ActionSecurityMode.VacationMode;

			bytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bytes)
				kt03.Image[index++] = b;

			// The caller's address is moved past the header, the offset table and all five images,
			// so the next record starts right after this one.
			address = index;
		}
		#endregion

		#region Decode

		/// <summary>
		/// Decodes the object
		/// </summary>
		/// <param name="kt03">The KT03 instance</param>
		/// <param name="address">address</param>
		/// <returns>the decoded object</returns>
		public static DrawSecurityMode Decode(KT03 kt03, int address)
		{
			DrawSecurityMode d = new DrawSecurityMode();

			// These bytes mirror the little-endian layout written by Encode.
			int left = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
			int top = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
			int right = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
			int bottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
			
			// The file stores right and bottom edges, so width and height are their differences
			// from left and top.
			d.Rectangle = DecodeCoordinates(kt03, new Rectangle(left, top, right-left, bottom-top));

			// Decode the Comfort type
			byte keynumber = kt03.Image[address + 10];
			byte type = kt03.Image[address + 11];
			// Only a type byte of 0xFF means no action. Otherwise the high nibble plus 1 restores
			// the enum, so 0x10 becomes Key.
			if (type != 0xFF)
			{
				d.comfortAction = (SecurityModeActionType)((type>>4)+1);

				if (d.comfortAction == SecurityModeActionType.Key)
					d.key = (KT03.KeypadKey)keynumber;
			}

			// Decode the Page Jump
			int jump = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
			// 0xFFFF means no jump, and PageJump keeps its default of "None".
			if (jump != 0xFFFF)
			{
				string loc = null;
				// Special page numbers map to "*" followed by their localized name.
				for (int x=0; x<KT03.SpecialPages.Length; x++)
				{
					if (jump == KT03.SpecialPageNumbers[x])
					{
						loc = "*" + SR.GetString(KT03.SpecialPages[x]);
						break;
					}
				}
				// Ordinary pages are stored zero-based and named one-based. A stored 0 becomes
				// "Page1".
				if (loc == null)
					loc = string.Format("Page{0}", jump+1);

				d.PageJump = loc;
			}

			// Decode the Comfort Pilot Action Type
			if (Enum.IsDefined(typeof(KT03.SystemActionType), (int)kt03.Image[address + 14] + 1))
				d.SystemAction = (KT03.SystemActionType)((int)kt03.Image[address + 14] + 1);

			// Decode the off image
			int skip = kt03.Image[address + 19] + (kt03.Image[address + 20] << 8);
			// Each image is located through its offset-table entry relative to the record start,
			// never by walking the data in sequence.
			int index = address + skip;
			d.OffImage.Image = KT03.BytesToBitmap(kt03, d, index);
				
			// Decode the away image
			skip = kt03.Image[address + 21] + (kt03.Image[address + 22] << 8);
			index = address + skip;
			d.AwayImage.Image = KT03.BytesToBitmap(kt03, d, index);
			
			// Decode the night image
			skip = kt03.Image[address + 23] + (kt03.Image[address + 24] << 8);
			index = address + skip;
			d.NightImage.Image = KT03.BytesToBitmap(kt03, d, index);
			
			// Decode the day image
			skip = kt03.Image[address + 25] + (kt03.Image[address + 26] << 8);
			index = address + skip;
			d.DayImage.Image = KT03.BytesToBitmap(kt03, d, index);
			
			// Decode the vacation image
			skip = kt03.Image[address + 27] + (kt03.Image[address + 28] << 8);
			index = address + skip;
			d.VacationImage.Image = KT03.BytesToBitmap(kt03, d, index);

			return d;
		}
		#endregion
	}


	/// <summary>
	/// A class for drawing an ellipsoidal shape
	/// </summary>
	[Serializable]
	public class DrawEllipse : DrawRectangleShape
	{
		#region Constructors
		/// <summary>
		/// Instance constructor
		/// </summary>
		public DrawEllipse() : this(0, 0, 1, 1)
		{
			
		}

		/// <summary>
		/// Instance constructor
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <param name="width">width</param>
		/// <param name="height">height</param>
		public DrawEllipse(int x, int y, int width, int height)
		{
			Rectangle = new Rectangle(x, y, width, height);

			Initialize();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets a string representation of the object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("{0} {1}", SR.GetString("Circle/Ellipse"), rectangle);
		}

		/// <summary>
		/// Gets a copy of this object
		/// </summary>
		/// <returns></returns>
		public override DrawObject Clone()
		{
			DrawEllipse d = new DrawEllipse();
			d.Rectangle = Rectangle;
			FillDrawObjectFields(d, Parent);
			return d;
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Draws the opject
		/// </summary>
		/// <param name="g">graphics object</param>
		public override void Draw(Graphics g)
		{
			Pen pen = new Pen(color, LineWidth);
			// The rectangle is normalized so that a shape dragged with negative width or height
			// still draws.
			Rectangle shape = DrawRectangle.GetNormalizedRectangle(Rectangle);
			g.DrawEllipse(pen, shape);
			// The pen is created on every draw and released here.
			pen.Dispose();
		}

		#endregion
	}
}
