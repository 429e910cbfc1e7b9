using System.Windows.Forms;

namespace Comfort
{
    /// <summary>
    /// Control for editing a group address in main/mid/sub form
    /// </summary>
    public partial class EditGroupAddress : UserControl
    {
        /// <summary>
        /// The group address being edited
        /// </summary>
        public int GroupAddress;

        /// <summary>
        /// Initialize the control
        /// </summary>
        public EditGroupAddress()
        {
            // Creates the main, mid and sub group combo boxes, separated by two "/" labels.
            InitializeComponent();
        }
    }
}
