namespace WizComfort
{
    partial class FormWriteConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.buttonCancel = new XCtrls.BitmapButton();
            this.buttonWrite = new XCtrls.BitmapButton();
            this.buttonBrowse = new XCtrls.BitmapButton();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.keyboard1 = new global::WizComfort.Keyboard();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.Silver;
            this.splitContainer2.Panel1.Controls.Add(this.buttonCancel);
            this.splitContainer2.Panel1.Controls.Add(this.buttonWrite);
            this.splitContainer2.Panel1.Controls.Add(this.buttonBrowse);
            this.splitContainer2.Panel1.Controls.Add(this.label6);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxFilename);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.keyboard1);
            this.splitContainer2.Panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer2.Size = new System.Drawing.Size(638, 363);
            this.splitContainer2.SplitterDistance = 144;
            this.splitContainer2.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonCancel.FocusRectangleEnabled = true;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonCancel.ImageBorderEnabled = true;
            this.buttonCancel.ImageDropShadow = true;
            this.buttonCancel.ImageFocused = null;
            this.buttonCancel.ImageInactive = null;
            this.buttonCancel.ImageMouseOver = null;
            this.buttonCancel.ImageNormal = null;
            this.buttonCancel.ImagePressed = null;
            this.buttonCancel.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonCancel.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonCancel.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonCancel.Location = new System.Drawing.Point(334, 81);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OffsetPressedContent = true;
            this.buttonCancel.Size = new System.Drawing.Size(86, 43);
            this.buttonCancel.StretchImage = false;
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextDropShadow = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.BackColor = System.Drawing.SystemColors.Control;
            this.buttonWrite.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonWrite.FocusRectangleEnabled = true;
            this.buttonWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWrite.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonWrite.ImageBorderEnabled = true;
            this.buttonWrite.ImageDropShadow = true;
            this.buttonWrite.ImageFocused = null;
            this.buttonWrite.ImageInactive = null;
            this.buttonWrite.ImageMouseOver = null;
            this.buttonWrite.ImageNormal = null;
            this.buttonWrite.ImagePressed = null;
            this.buttonWrite.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonWrite.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonWrite.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonWrite.Location = new System.Drawing.Point(218, 81);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.OffsetPressedContent = true;
            this.buttonWrite.Size = new System.Drawing.Size(86, 43);
            this.buttonWrite.StretchImage = false;
            this.buttonWrite.TabIndex = 4;
            this.buttonWrite.Text = "Write";
            this.buttonWrite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWrite.TextDropShadow = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBrowse.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonBrowse.FocusRectangleEnabled = true;
            this.buttonBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonBrowse.ImageBorderEnabled = true;
            this.buttonBrowse.ImageDropShadow = true;
            this.buttonBrowse.ImageFocused = null;
            this.buttonBrowse.ImageInactive = null;
            this.buttonBrowse.ImageMouseOver = null;
            this.buttonBrowse.ImageNormal = null;
            this.buttonBrowse.ImagePressed = null;
            this.buttonBrowse.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonBrowse.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonBrowse.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonBrowse.Location = new System.Drawing.Point(506, 31);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.OffsetPressedContent = true;
            this.buttonBrowse.Size = new System.Drawing.Size(120, 30);
            this.buttonBrowse.StretchImage = false;
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.TextDropShadow = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(189, 22);
            this.label6.TabIndex = 1;
            this.label6.Text = "Write Configuration to:";
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Location = new System.Drawing.Point(28, 36);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(463, 20);
            this.textBoxFilename.TabIndex = 2;
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(0, 5);
            this.keyboard1.Margin = new System.Windows.Forms.Padding(5);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(640, 210);
            this.keyboard1.TabIndex = 0;

            // 
            // FormWriteConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(638, 363);
            this.Controls.Add(this.splitContainer2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWriteConfiguration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Write Configuration to File";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        private XCtrls.BitmapButton buttonBrowse;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxFilename;
        private Keyboard keyboard1;
        private XCtrls.BitmapButton buttonCancel;
        private XCtrls.BitmapButton buttonWrite;
    }
}
