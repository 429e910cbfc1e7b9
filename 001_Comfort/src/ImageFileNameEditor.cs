/*
 * Lets a property grid edit an image file name through a modal open-file dialog that starts from
 * the current name and returns the chosen path.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Property grid editor that chooses an image file.
	/// </summary>
	public class ImageFileNameEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = "Images (*.bmp;*.png;*.jpg;*.gif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif|*.*|*.*";
				openFileDialog.FileName = value as string;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
					return openFileDialog.FileName;
			}
			// On Cancel the value passed in is returned unchanged, so the property keeps its old
			// file name.
			return value;
		}
	}
}
