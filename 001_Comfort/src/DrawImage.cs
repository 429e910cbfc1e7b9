using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// The graphics class for the image in Graphics Objects Display
	/// </summary>
	[Serializable]
	[XmlType("Image")]
	public class DrawImage : DrawRectangle
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DrawImage() : this(0, 0, null)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="imageFile"></param>
		public DrawImage(int x, int y, string imageFile)
		{
			rectangle.X = x;
			rectangle.Y = y;
			imageObject.ImageFile = imageFile;
			imageObject.Image = Util.GetImage(imageFile);
			if (imageObject.Image != null)
			{
				rectangle.Width  = imageObject.Image.Width;
				rectangle.Height = imageObject.Image.Height;
			}
			Initialize();
		}
		
		/// <summary>
		/// The image object
		/// </summary>
		private ImageObject imageObject = new ImageObject();

		/// <summary>
		/// The image object
		/// </summary>
		[SRDisplayName("Image")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDescription("_Image")]
		[Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
		[SortedProperty(11)]
		public ImageObject ImageObject
		{
			get
			{
				return imageObject;
			}
			set
			{
				imageObject = value;
			}
		}

		/// <summary>
		/// The description of the graphics object
		/// </summary>
		/// <returns>The description</returns>
		public override string ToString()
		{
			return String.Format("{0} {1}", SR.GetString("Image"), rectangle);
		}

		/// <summary>
		/// Copies the DrawObject
		/// </summary>
		/// <returns>Copied DrawObject</returns>
		public override DrawObject Clone()
		{
			// The image object is shared with the clone rather than copied, so a change to it is
			// seen by both objects.
			DrawImage drawImage = new DrawImage();

			drawImage.rectangle   = rectangle;
			drawImage.imageObject = imageObject;

			FillDrawObjectFields(drawImage, Parent);

			return drawImage;
		}

		/// <summary>
		/// Draws the graphic symbol
		/// </summary>
		/// <param name="g">Graphics</param>
		public override void Draw(Graphics g)
		{
			// With no image loaded, a fixed 40 x 20 placeholder is drawn, which Encode takes as the
			// object's size.
			if (imageObject.Image == null)
			{
				// Not an image - draw rectangle with 'Image' text
				Pen pen = new Pen(Color.Black, 1);
				g.DrawRectangle(pen, new Rectangle(Rectangle.X, Rectangle.Y, 40, 20));
				pen.Dispose();

				TextElement textElement = new TextElement();
				textElement.Rectangle = Rectangle;
				textElement.Text      = SR.GetString("Image");
				textElement.TextFont  = new Font("Arial", 7, FontStyle.Regular);
				textElement.TextAlign = ContentAlignment.MiddleCenter;
				textElement.Draw(g);
			}
			else
			{
				// Draw image
				Image image = imageObject.Image;
				if (image == null) return;
				// The scaled bitmap is only used for this drawing, and the rectangle is resized to
				// match it, so Draw changes the stored size each time it runs.
				if (imageObject.Resizeable)
					image = new Bitmap(image, Math.Max(1, image.Width * imageObject.Percent / 100), Math.Max(1, image.Height * imageObject.Percent / 100));
				rectangle.Width  = image.Width;
				rectangle.Height = image.Height;
				g.DrawImage(image, rectangle);
				if (image != imageObject.Image)
					image.Dispose();
			}
		}

		/// <summary>
		/// Encodes the DrawObject to an image file
		/// </summary>
		/// <param name="kt03">KT03</param>
		/// <param name="address">Image address (number of image), returns address of next block</param>
		public override void Encode(KT03 kt03, ref int address)
		{
			// Type A1: Bitmap
			kt03.Image[address] = 2;
			
			// Coordinates
			int x = Math.Max(0, Math.Min(rectangle.X, Parent.Width - 1));
			int y = Math.Max(0, Math.Min(rectangle.Y, Parent.Height - 1));
			// With no image loaded, the object is the 40 x 20 placeholder that Draw shows.
			if (imageObject.Image == null)
				rectangle.Size = new Size(40, 20);
			Size imageSize = imageObject.Image != null ? imageObject.Image.Size : rectangle.Size;
			int w = imageSize.Width;
			int h = imageSize.Height;
			if (imageObject.Resizeable && imageObject.Image != null)
			{
				w = w * imageObject.Percent / 100;
				h = h * imageObject.Percent / 100;
			}
			// Width and height are cut to what fits between the start point and the parent edge,
			// e.g. an 80-wide image at x = 60 on a 128-wide display keeps 68 columns.
			w = Math.Min(w, Parent.Width - x); 
			h = Math.Min(h, Parent.Height - y); 
			Rectangle encodedRectangle = EncodeCoordinates(kt03, new Rectangle(x, y, w, h));

			// Each coordinate is written as two bytes, low byte first, and the corners are stored
			// as Right and Bottom as returned by EncodeCoordinates; Decode reads the same bytes
			// back into x1, y1, x2, y2.
			kt03.Image[address + 1] = (byte)(encodedRectangle.X & 0xFF);
			kt03.Image[address + 2] = (byte)(encodedRectangle.X >> 8);
			kt03.Image[address + 3] = (byte)(encodedRectangle.Y & 0xFF);
			kt03.Image[address + 4] = (byte)(encodedRectangle.Y >> 8);
			kt03.Image[address + 5] = (byte)(encodedRectangle.Right & 0xFF);
			kt03.Image[address + 6] = (byte)(encodedRectangle.Right >> 8);
			kt03.Image[address + 7] = (byte)(encodedRectangle.Bottom & 0xFF);
			kt03.Image[address + 8] = (byte)(encodedRectangle.Bottom >> 8);
			// Rest of rectangle (x2, y2) not valid
			kt03.Image[address + 10] = 0xFF;
			kt03.Image[address + 11] = 0xFF;
			kt03.Image[address + 12] = 0xFF;
			kt03.Image[address + 13] = 0xFF;
			kt03.Image[address + 14] = 0xFF;
			kt03.Image[address + 15] = 0xFF;
			kt03.Image[address + 16] = 0xFF;

			// Pointer to bitmap
			kt03.Image[address + 17] = 23;
			kt03.Image[address + 18] = 0;

			// Pen, Brush, Font
			kt03.Image[address + 19] = 0xFF;
			kt03.Image[address + 20] = 0xFF;
			kt03.Image[address + 21] = 0xFF;
			kt03.Image[address + 22] = 0xFF;

			// Bitmap
			int i = address + 23;
			byte[] bitmap = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
			foreach (byte b in bitmap)
			{
				kt03.Image[i++] = b;
			}
			address = i;
		}


		/// <summary>
		/// Decodes a DrawImage from a KT03 image
		/// </summary>
		/// <param name="kt03">KT03</param>
		/// <param name="address">Address of image</param>
		/// <returns>DrawImage</returns>
		public static DrawImage Decode(KT03 kt03, int address)
		{
			DrawImage drawImage = new DrawImage();

			// Coordinates
			int x1 = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
			int y1 = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
			int x2 = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
			int y2 = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
			// The stored right and bottom edges are exclusive, as Encode writes them.
			drawImage.Rectangle = DecodeCoordinates(kt03, new Rectangle(x1, y1, x2 - x1, y2 - y1));

			// Bitmap
			int offset = kt03.Image[address + 17] + (kt03.Image[address + 18] << 8);
			int n = address + offset;
			drawImage.ImageObject.Image = KT03.BytesToBitmap(kt03, drawImage, n);

			return drawImage;
		}

	} // DrawImage
}
