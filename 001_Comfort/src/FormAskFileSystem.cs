/*
 * Small fixed dialog that asks for a file system number: a combo box prefilled with "34" and an OK
 * button whose DialogResult is OK. Callers read FileSystem after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Summary description for FormAskFileSystem.
	/// </summary>

	public class FormAskFileSystem : Form
	{
		#region Properties
		/// <summary>
		/// Returns the combo box text as typed or picked. It may be free text or the empty list
		/// entry, not only a listed number.
		/// </summary>
		public string FileSystem
		{
			get
			{
				return comboBoxFS.Text;
				
			}
		}
		#endregion
		#region Designer
		private System.Windows.Forms.ComboBox comboBoxFS;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public FormAskFileSystem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			comboBoxFS.Text = "34";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.comboBoxFS = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxFS
			// 
			this.comboBoxFS.FormattingEnabled = true;
			this.comboBoxFS.Items.AddRange(new object[] {
            "17",
            "18",
            "20",
            "22",
            "24",
            "27",
            "30",
            "31",
            "34",
            ""});
			this.comboBoxFS.Location = new System.Drawing.Point(76, 20);
			this.comboBoxFS.Name = "comboBoxFS";
			this.comboBoxFS.Size = new System.Drawing.Size(85, 21);
			this.comboBoxFS.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "FileSystem:";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(58, 57);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 29);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// FormAskFileSystem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(173, 100);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxFS);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAskFileSystem";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter filesystem number";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
