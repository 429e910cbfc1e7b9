namespace Comfort
{
    partial class EditGroupAddress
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxMainGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxMidGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxSubGroup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxMainGroup
            // 
            this.comboBoxMainGroup.FormattingEnabled = true;
            this.comboBoxMainGroup.Location = new System.Drawing.Point(11, 10);
            this.comboBoxMainGroup.Name = "comboBoxMainGroup";
            this.comboBoxMainGroup.Size = new System.Drawing.Size(44, 21);
            this.comboBoxMainGroup.TabIndex = 0;
            // 
            // comboBoxMidGroup
            // 
            this.comboBoxMidGroup.FormattingEnabled = true;
            this.comboBoxMidGroup.Location = new System.Drawing.Point(76, 10);
            this.comboBoxMidGroup.Name = "comboBoxMidGroup";
            this.comboBoxMidGroup.Size = new System.Drawing.Size(44, 21);
            this.comboBoxMidGroup.TabIndex = 1;
            // 
            // comboBoxSubGroup
            // 
            this.comboBoxSubGroup.FormattingEnabled = true;
            this.comboBoxSubGroup.Location = new System.Drawing.Point(140, 10);
            this.comboBoxSubGroup.Name = "comboBoxSubGroup";
            this.comboBoxSubGroup.Size = new System.Drawing.Size(44, 21);
            this.comboBoxSubGroup.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "/";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "/";
            // 
            // EditGroupAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxSubGroup);
            this.Controls.Add(this.comboBoxMidGroup);
            this.Controls.Add(this.comboBoxMainGroup);
            this.Name = "EditGroupAddress";
            this.Size = new System.Drawing.Size(196, 67);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxMainGroup;
        private System.Windows.Forms.ComboBox comboBoxMidGroup;
        private System.Windows.Forms.ComboBox comboBoxSubGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
