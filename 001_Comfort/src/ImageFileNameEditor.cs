using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Comfort
{
	/// <summary>
	/// Property grid editor that chooses an image file.
	/// </summary>
	public class ImageFileNameEditor : FileNameEditor
	{
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			base.InitializeDialog(openFileDialog);
			openFileDialog.Filter = "Images (*.bmp;*.png;*.jpg;*.gif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif|*.*|*.*";
		}
	}
}
