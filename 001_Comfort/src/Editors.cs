using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Editor for choosing a response name
	/// </summary>
	public class ResponseNameEditor : System.Drawing.Design.UITypeEditor
	{
		#region Constructor
		/// <summary>
		/// Instance constructor
		/// </summary>
		public ResponseNameEditor()
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Shows the Name Editor Form
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance and a provider, the value comes back unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
				Configuration configuration = null;

				// The configuration is found differently for each owner type. Any other owner type
				// leaves it null, and no dialog is shown.
				if (context.Instance is ConfigItem)
					configuration = ((ConfigItem)context.Instance).Parent;
				else if (context.Instance is ResponseAction)
					configuration = ((ResponseAction)context.Instance).Configuration;
				else if (context.Instance is DrawObject)
					configuration = ((DrawObject)context.Instance).Parent.Configuration;

				if (configuration != null)
				{
					// The touch target uses a single-name chooser. The other target uses a list
					// chooser, and only its first selected name is kept.
					if (configuration.ApplicationTarget == Configuration.ApplicationTargetType.WizComfort800x600)
					{
						FormResponseChooserTouch form = new FormResponseChooserTouch(configuration, (string)value);
						if (form.ShowDialog() == DialogResult.OK)
							value = form.GetName();
					}
					else
					{
						FormResponseChooser form = new FormResponseChooser(configuration, (string)value, false);
						if (form.ShowDialog() == DialogResult.OK)
							value = form.GetNames()[0];
					}
				}
			}

			// A cancelled dialog returns the original value.
			return value;
		}

		/// <summary>
		/// Indicates the edit style
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// The modal "..." button is offered only when there is an instance to read the
			// configuration from.
			if (context != null && context.Instance != null)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}
			
			return base.GetEditStyle(context);
		}
		#endregion
	}

	/// <summary>
	/// A class for using an ImageObject in property grids
	/// </summary>
	[Serializable]
	public class ImageObject : FilterablePropertyBase
	{
		#region Instance variables
		private Image image;
		private string imageFile;
		private bool resizeable;
		private int percent = 100;
		#endregion

		#region Property Definitions

		/// <summary>
		/// The image object
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Image Image
		{
			get {return image;}
			set {image = value;}
		}


		/// <summary>
		/// The string representation of the image
		/// </summary>
		[Browsable(false)]
		public string ImageString
		{
			get
			{
				// With no image, an empty string is written.
				if (Image == null)
					return "";
				else
				{
					// The image is stored in XML as base64 JPEG text, because the Image property
					// itself is excluded from XML serialization.
					System.IO.MemoryStream stream = new System.IO.MemoryStream();
					try
					{
						Image.Save(stream, ImageFormat.Jpeg);
					}
					catch (Exception ex)
					{
						string s = ex.ToString();
					}
					return Convert.ToBase64String(stream.ToArray());
				}
			}

			set
			{
				// An empty or null string clears the image, so the getter and setter round-trip.
				if (String.IsNullOrEmpty(value))
					Image = null;
				else Image = new Bitmap(new MemoryStream(Convert.FromBase64String(value)));
			}
		}


		/// <summary>
		/// The name of the image file
		/// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRDisplayName("ImageFile")]
		[SRDescription("_ImageFile")]
		[SRSortedCategoryAttribute("ImageProperties", 1)]
		[XmlAttribute]
		[Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
		public string ImageFile
		{
			get {return imageFile;}
			set {imageFile = value;}
		}


		/// <summary>
		/// Is an image specified?
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public bool ImageSpecified
		{
			// This tests the file name rather than Image. It decides whether Resizeable is shown
			// in the grid.
			get {return !String.IsNullOrEmpty(ImageFile);}	
		}


		/// <summary>
		/// The size of the image
		/// </summary>
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[XmlIgnore]
		[SRDisplayName("ImageSize")]
		[SRDescription("_ImageSize")]
		[SRSortedCategoryAttribute("ImageProperties", 1)]
		public Size ImageSize
		{
			// This reports 0x0 when no image is loaded.
			get {return Image != null ? Image.Size : new Size(0, 0);}
		}


		/// <summary>
		/// Whether the image is resizeable
		/// </summary>
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[SRDisplayName("Resizeable")]
		[SRDescription("_Resizeable")]
		[SRSortedCategoryAttribute("ImageProperties", 1)]
		[DynamicPropertyFilterAttribute("ImageSpecified", "True")]
		[XmlAttribute]
		public bool Resizeable
		{
			get {return resizeable;}
			set {resizeable = value;}
		}


		/// <summary>
		/// Percentage to enlarge the image 
		/// </summary>
		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 1000)]
		[SRDisplayName("PercentageSize")]
		[SRDescription("_ImagePercentageSize")]
		[SRSortedCategoryAttribute("ImageProperties", 1)]
		[DynamicPropertyFilterAttribute("Resizeable", "True")]
		[XmlAttribute]
		public int Percent
		{
			get
			{
				// The grid limits this to 1 to 1000. It is applied only when Resizeable is true.
				return percent;
			}

			set
			{
				percent = value;
			}
		}
		#endregion

		/// <summary>
		/// This text appears in the grid cell in place of the object's contents.
		/// </summary>
		public override string ToString() { return "Click to edit"; }
	}

	/// <summary>
	/// ImageEditor for a graphic object with rectangle
	/// </summary>
	
  	public class ImageSelectionEditor : System.Drawing.Design.UITypeEditor
    {
		/// <summary>
		/// The selection form
		/// </summary>
		private FormSelectImage form = new FormSelectImage();

		/// <summary>
		/// instance constructor
		/// </summary>
		public ImageSelectionEditor()
		{
		}

		/// <summary>
		/// Gets the edit style
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Opens the editor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The dialog edits a clone, so cancelling leaves the original ImageObject untouched.
			form.ImageObject = (ImageObject)Util.Clone(value);
			
			// One form instance is reused for every edit made through this editor. On cancel, the
			// base editor returns the value that was passed in.
			if (form.ShowDialog() == DialogResult.OK)
			{
				return form.ImageObject;
			}
			else
				return base.EditValue(context, provider, value);
		}
	}
}
