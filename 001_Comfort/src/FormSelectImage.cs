using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Timers;
using System.Text;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Form to select image for system menu; with preview image
    /// </summary>
    public partial class FormSelectImage : Form
    {
        private ImageObject imageObject;

        public FormSelectImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Image object to select image for; set before ShowDialog
        /// </summary>
        public ImageObject ImageObject
        {
            get { return imageObject; }
            // The preview is refreshed here, so the dialog shows the image as soon as the caller
            // assigns the object.
            set
            {
                imageObject = value;
                propertyGrid1.SelectedObject = imageObject;
                DisplayImage();
            }
        }

        /// <summary>
        /// Reinitialize preview image after changing image file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void propertyGrid1_PropertyChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            if (e.PropertyEnum.Property.Name == "ImageFile")
            {
                // change image id, load new image
                if (string.IsNullOrEmpty(imageObject.ImageFile))
                {
                    // no image -> empty image
                    imageObject.Image = null;
                }
                else
                {
                    // Copy image instead of loading from file -> stops file locking
                    Image sourceImage = Util.GetImage(imageObject.ImageFile);
                    // The copy is made at the source size so the preview and stored image keep the
                    // file's pixel dimensions.
                    imageObject.Image = new Bitmap(sourceImage, sourceImage.Width, sourceImage.Height);
                }
            }
            // Runs for every property change, not only ImageFile, so changes to Resizeable or
            // Percent also update the preview.
            DisplayImage();
            // Refresh so properties derived from the new image show their current values in the
            // grid.
            propertyGrid1.RefreshProperties();
        }

        /// <summary>
        /// Initialize properties after changing image; add refresh button for image file changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void propertyGrid1_PropertyCreated(object sender, VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs e)
        {
            // The refresh link is added once, when the Resizeable property is created, and placed
            // near the top of the grid.
            if (e.PropertyEnum.Property.Name == "Resizeable")
            {
                // special processing for image file property
                PropertyEnumerator pe = propertyGrid1.AppendHyperLinkProperty(propertyGrid1.FirstDisplayedProperty,1000,
                    SR.GetString("RefreshImageFromFile"), SR.GetString("_RefreshImageFromFile"));
            }
        }

        /// <summary>
        /// Initialize preview image after changing image file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void propertyGrid1_HyperLinkPropertyClicked(object sender, VisualHint.SmartPropertyGrid.PropertyHyperLinkClickedEventArgs e)
        {
            // load new image; use copy instead of from file because that stops the file from being locked for changes
            Image image = Util.GetImage(imageObject.ImageFile);
            imageObject.Image = new Bitmap(image, image.Width, image.Height);
            // This shows the image unscaled; Resizeable and Percent are not applied until
            // DisplayImage runs again.
            pictureBox1.Image = imageObject.Image;
        }

        /// <summary>
        /// Shows the image scaled to Percent when Resizeable is set, for example 200x100 at 50
        /// percent gives 100x50; integer division rounds down, and each size is kept at least 1
        /// pixel.
        /// </summary>
        private void DisplayImage()
        {
            Image image = null;
            if (imageObject!=null)
            {
                image = imageObject.Image;
                if (imageObject.Resizeable && image != null)
                    image = new Bitmap(image, System.Math.Max(1, image.Width * imageObject.Percent / 100), System.Math.Max(1, image.Height * imageObject.Percent / 100));
            }
            pictureBox1.Image = image;
        }
    }
}
