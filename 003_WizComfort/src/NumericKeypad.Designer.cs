namespace WizComfort
{
    partial class NumericKeypad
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

        void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            this.buttonBackspace = new XCtrls.BitmapButton();
            this.button0 = new XCtrls.BitmapButton();
            this.button9 = new XCtrls.BitmapButton();
            this.button8 = new XCtrls.BitmapButton();
            this.button7 = new XCtrls.BitmapButton();
            this.button6 = new XCtrls.BitmapButton();
            this.button5 = new XCtrls.BitmapButton();
            this.button4 = new XCtrls.BitmapButton();
            this.button3 = new XCtrls.BitmapButton();
            this.button2 = new XCtrls.BitmapButton();
            this.button1 = new XCtrls.BitmapButton();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Silver;
            panel1.Controls.Add(this.buttonBackspace);
            panel1.Controls.Add(this.button0);
            panel1.Controls.Add(this.button9);
            panel1.Controls.Add(this.button8);
            panel1.Controls.Add(this.button7);
            panel1.Controls.Add(this.button6);
            panel1.Controls.Add(this.button5);
            panel1.Controls.Add(this.button4);
            panel1.Controls.Add(this.button3);
            panel1.Controls.Add(this.button2);
            panel1.Controls.Add(this.button1);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(152, 204);
            panel1.TabIndex = 3;
            // 
            // buttonBackspace
            // 
            this.buttonBackspace.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBackspace.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonBackspace.FocusRectangleEnabled = true;
            this.buttonBackspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackspace.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBackspace.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonBackspace.ImageBorderEnabled = true;
            this.buttonBackspace.ImageDropShadow = true;
            this.buttonBackspace.ImageFocused = null;
            this.buttonBackspace.ImageInactive = null;
            this.buttonBackspace.ImageMouseOver = null;
            this.buttonBackspace.ImageNormal = null;
            this.buttonBackspace.ImagePressed = null;
            this.buttonBackspace.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonBackspace.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonBackspace.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonBackspace.Location = new System.Drawing.Point(52, 153);
            this.buttonBackspace.Name = "buttonBackspace";
            this.buttonBackspace.OffsetPressedContent = true;
            this.buttonBackspace.Radius = 7;
            this.buttonBackspace.Size = new System.Drawing.Size(97, 48);
            this.buttonBackspace.StretchImage = false;
            this.buttonBackspace.TabIndex = 13;
            this.buttonBackspace.Tag = "!";
            this.buttonBackspace.Text = "Backspace";
            this.buttonBackspace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBackspace.TextDropShadow = true;
            this.buttonBackspace.Click += new System.EventHandler(this.button_Click);
            // 
            // button0
            // 
            this.button0.BackColor = System.Drawing.SystemColors.Control;
            this.button0.BorderColor = System.Drawing.Color.DarkBlue;
            this.button0.FocusRectangleEnabled = true;
            this.button0.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button0.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button0.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button0.ImageBorderEnabled = true;
            this.button0.ImageDropShadow = true;
            this.button0.ImageFocused = null;
            this.button0.ImageInactive = null;
            this.button0.ImageMouseOver = null;
            this.button0.ImageNormal = null;
            this.button0.ImagePressed = null;
            this.button0.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button0.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button0.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button0.Location = new System.Drawing.Point(3, 153);
            this.button0.Name = "button0";
            this.button0.OffsetPressedContent = true;
            this.button0.Radius = 7;
            this.button0.Size = new System.Drawing.Size(48, 48);
            this.button0.StretchImage = false;
            this.button0.TabIndex = 12;
            this.button0.Tag = "!";
            this.button0.Text = "0";
            this.button0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button0.TextDropShadow = true;
            this.button0.Click += new System.EventHandler(this.button_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.SystemColors.Control;
            this.button9.BorderColor = System.Drawing.Color.DarkBlue;
            this.button9.FocusRectangleEnabled = true;
            this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button9.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button9.ImageBorderEnabled = true;
            this.button9.ImageDropShadow = true;
            this.button9.ImageFocused = null;
            this.button9.ImageInactive = null;
            this.button9.ImageMouseOver = null;
            this.button9.ImageNormal = null;
            this.button9.ImagePressed = null;
            this.button9.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button9.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button9.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button9.Location = new System.Drawing.Point(101, 3);
            this.button9.Name = "button9";
            this.button9.OffsetPressedContent = true;
            this.button9.Radius = 7;
            this.button9.Size = new System.Drawing.Size(48, 48);
            this.button9.StretchImage = false;
            this.button9.TabIndex = 10;
            this.button9.Tag = "!";
            this.button9.Text = "9";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button9.TextDropShadow = true;
            this.button9.Click += new System.EventHandler(this.button_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.SystemColors.Control;
            this.button8.BorderColor = System.Drawing.Color.DarkBlue;
            this.button8.FocusRectangleEnabled = true;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button8.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button8.ImageBorderEnabled = true;
            this.button8.ImageDropShadow = true;
            this.button8.ImageFocused = null;
            this.button8.ImageInactive = null;
            this.button8.ImageMouseOver = null;
            this.button8.ImageNormal = null;
            this.button8.ImagePressed = null;
            this.button8.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button8.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button8.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button8.Location = new System.Drawing.Point(52, 3);
            this.button8.Name = "button8";
            this.button8.OffsetPressedContent = true;
            this.button8.Radius = 7;
            this.button8.Size = new System.Drawing.Size(48, 48);
            this.button8.StretchImage = false;
            this.button8.TabIndex = 9;
            this.button8.Tag = "!";
            this.button8.Text = "8";
            this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button8.TextDropShadow = true;
            this.button8.Click += new System.EventHandler(this.button_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.SystemColors.Control;
            this.button7.BorderColor = System.Drawing.Color.DarkBlue;
            this.button7.FocusRectangleEnabled = true;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button7.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button7.ImageBorderEnabled = true;
            this.button7.ImageDropShadow = true;
            this.button7.ImageFocused = null;
            this.button7.ImageInactive = null;
            this.button7.ImageMouseOver = null;
            this.button7.ImageNormal = null;
            this.button7.ImagePressed = null;
            this.button7.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button7.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button7.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button7.Location = new System.Drawing.Point(3, 3);
            this.button7.Name = "button7";
            this.button7.OffsetPressedContent = true;
            this.button7.Radius = 7;
            this.button7.Size = new System.Drawing.Size(48, 48);
            this.button7.StretchImage = false;
            this.button7.TabIndex = 8;
            this.button7.Tag = "!";
            this.button7.Text = "7";
            this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button7.TextDropShadow = true;
            this.button7.Click += new System.EventHandler(this.button_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.SystemColors.Control;
            this.button6.BorderColor = System.Drawing.Color.DarkBlue;
            this.button6.FocusRectangleEnabled = true;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button6.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button6.ImageBorderEnabled = true;
            this.button6.ImageDropShadow = true;
            this.button6.ImageFocused = null;
            this.button6.ImageInactive = null;
            this.button6.ImageMouseOver = null;
            this.button6.ImageNormal = null;
            this.button6.ImagePressed = null;
            this.button6.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button6.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button6.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button6.Location = new System.Drawing.Point(101, 53);
            this.button6.Name = "button6";
            this.button6.OffsetPressedContent = true;
            this.button6.Radius = 7;
            this.button6.Size = new System.Drawing.Size(48, 48);
            this.button6.StretchImage = false;
            this.button6.TabIndex = 7;
            this.button6.Tag = "!";
            this.button6.Text = "6";
            this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button6.TextDropShadow = true;
            this.button6.Click += new System.EventHandler(this.button_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.SystemColors.Control;
            this.button5.BorderColor = System.Drawing.Color.DarkBlue;
            this.button5.FocusRectangleEnabled = true;
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button5.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button5.ImageBorderEnabled = true;
            this.button5.ImageDropShadow = true;
            this.button5.ImageFocused = null;
            this.button5.ImageInactive = null;
            this.button5.ImageMouseOver = null;
            this.button5.ImageNormal = null;
            this.button5.ImagePressed = null;
            this.button5.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button5.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button5.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button5.Location = new System.Drawing.Point(52, 53);
            this.button5.Name = "button5";
            this.button5.OffsetPressedContent = true;
            this.button5.Radius = 7;
            this.button5.Size = new System.Drawing.Size(48, 48);
            this.button5.StretchImage = false;
            this.button5.TabIndex = 6;
            this.button5.Tag = "!";
            this.button5.Text = "5";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button5.TextDropShadow = true;
            this.button5.Click += new System.EventHandler(this.button_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.Control;
            this.button4.BorderColor = System.Drawing.Color.DarkBlue;
            this.button4.FocusRectangleEnabled = true;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button4.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button4.ImageBorderEnabled = true;
            this.button4.ImageDropShadow = true;
            this.button4.ImageFocused = null;
            this.button4.ImageInactive = null;
            this.button4.ImageMouseOver = null;
            this.button4.ImageNormal = null;
            this.button4.ImagePressed = null;
            this.button4.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button4.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button4.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button4.Location = new System.Drawing.Point(3, 53);
            this.button4.Name = "button4";
            this.button4.OffsetPressedContent = true;
            this.button4.Radius = 7;
            this.button4.Size = new System.Drawing.Size(48, 48);
            this.button4.StretchImage = false;
            this.button4.TabIndex = 5;
            this.button4.Tag = "!";
            this.button4.Text = "4";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button4.TextDropShadow = true;
            this.button4.Click += new System.EventHandler(this.button_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.BorderColor = System.Drawing.Color.DarkBlue;
            this.button3.FocusRectangleEnabled = true;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button3.ImageBorderEnabled = true;
            this.button3.ImageDropShadow = true;
            this.button3.ImageFocused = null;
            this.button3.ImageInactive = null;
            this.button3.ImageMouseOver = null;
            this.button3.ImageNormal = null;
            this.button3.ImagePressed = null;
            this.button3.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button3.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button3.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button3.Location = new System.Drawing.Point(101, 103);
            this.button3.Name = "button3";
            this.button3.OffsetPressedContent = true;
            this.button3.Radius = 7;
            this.button3.Size = new System.Drawing.Size(48, 48);
            this.button3.StretchImage = false;
            this.button3.TabIndex = 4;
            this.button3.Tag = "!";
            this.button3.Text = "3";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextDropShadow = true;
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.BorderColor = System.Drawing.Color.DarkBlue;
            this.button2.FocusRectangleEnabled = true;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button2.ImageBorderEnabled = true;
            this.button2.ImageDropShadow = true;
            this.button2.ImageFocused = null;
            this.button2.ImageInactive = null;
            this.button2.ImageMouseOver = null;
            this.button2.ImageNormal = null;
            this.button2.ImagePressed = null;
            this.button2.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button2.Location = new System.Drawing.Point(52, 103);
            this.button2.Name = "button2";
            this.button2.OffsetPressedContent = true;
            this.button2.Radius = 7;
            this.button2.Size = new System.Drawing.Size(48, 48);
            this.button2.StretchImage = false;
            this.button2.TabIndex = 3;
            this.button2.Tag = "!";
            this.button2.Text = "2";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2.TextDropShadow = true;
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.BorderColor = System.Drawing.Color.DarkBlue;
            this.button1.FocusRectangleEnabled = true;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.button1.ImageBorderEnabled = true;
            this.button1.ImageDropShadow = true;
            this.button1.ImageFocused = null;
            this.button1.ImageInactive = null;
            this.button1.ImageMouseOver = null;
            this.button1.ImageNormal = null;
            this.button1.ImagePressed = null;
            this.button1.InnerBorderColor = System.Drawing.Color.LightGray;
            this.button1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.button1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.button1.Location = new System.Drawing.Point(3, 103);
            this.button1.Name = "button1";
            this.button1.OffsetPressedContent = true;
            this.button1.Radius = 7;
            this.button1.Size = new System.Drawing.Size(48, 48);
            this.button1.StretchImage = false;
            this.button1.TabIndex = 2;
            this.button1.Tag = "!";
            this.button1.Text = "1";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextDropShadow = true;
            this.button1.Click += new System.EventHandler(this.button_Click);

            // 
            // NumericKeypad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panel1);
            this.Name = "NumericKeypad";
            this.Size = new System.Drawing.Size(152, 204);
   
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private XCtrls.BitmapButton button1;
        private System.Windows.Forms.Panel panel1;
        private XCtrls.BitmapButton buttonBackspace;
        private XCtrls.BitmapButton button0;
        private XCtrls.BitmapButton button9;
        private XCtrls.BitmapButton button8;
        private XCtrls.BitmapButton button7;
        private XCtrls.BitmapButton button6;
        private XCtrls.BitmapButton button5;
        private XCtrls.BitmapButton button4;
        private XCtrls.BitmapButton button3;
        private XCtrls.BitmapButton button2;
    }
}
