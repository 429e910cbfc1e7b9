namespace WizComfort
{
    public partial class FormTouch1 : System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTouch1));
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
            this.buttonWriteToComfort.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonWriteToComfort.ImageBorderEnabled = true;
            this.buttonWriteToComfort.ImageDropShadow = true;
            this.buttonWriteToComfort.ImageFocused = null;
            this.buttonWriteToComfort.ImageInactive = null;
            this.buttonWriteToComfort.ImageMouseOver = null;
            this.buttonWriteToComfort.ImageNormal = null;
            this.buttonWriteToComfort.ImagePressed = null;
            this.buttonWriteToComfort.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonWriteToComfort.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonWriteToComfort.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonWriteToComfort.Location = new System.Drawing.Point(3, 98);
            this.buttonWriteToComfort.Name = "buttonWriteToComfort";
            this.buttonWriteToComfort.OffsetPressedContent = true;
            this.buttonWriteToComfort.Size = new System.Drawing.Size(380, 69);
            this.buttonWriteToComfort.StretchImage = false;
            this.buttonWriteToComfort.TabIndex = 1;
            this.buttonWriteToComfort.Text = "Update Comfort";
            this.buttonWriteToComfort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWriteToComfort.TextDropShadow = true;
            this.buttonWriteToComfort.Click += new System.EventHandler(this.buttonWriteToComfort_Click);
            // 
            // buttonSetDateTime
            // 
            this.buttonSetDateTime.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSetDateTime.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonSetDateTime.FocusRectangleEnabled = true;
            this.buttonSetDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSetDateTime.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonSetDateTime.ImageBorderEnabled = true;
            this.buttonSetDateTime.ImageDropShadow = true;
            this.buttonSetDateTime.ImageFocused = null;
            this.buttonSetDateTime.ImageInactive = null;
            this.buttonSetDateTime.ImageMouseOver = null;
            this.buttonSetDateTime.ImageNormal = null;
            this.buttonSetDateTime.ImagePressed = null;
            this.buttonSetDateTime.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonSetDateTime.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonSetDateTime.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonSetDateTime.Location = new System.Drawing.Point(3, 173);
            this.buttonSetDateTime.Name = "buttonSetDateTime";
            this.buttonSetDateTime.OffsetPressedContent = true;
            this.buttonSetDateTime.Size = new System.Drawing.Size(380, 69);
            this.buttonSetDateTime.StretchImage = false;
            this.buttonSetDateTime.TabIndex = 4;
            this.buttonSetDateTime.Text = "Set Comfort Date/Time from PC";
            this.buttonSetDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSetDateTime.TextDropShadow = true;
            this.buttonSetDateTime.Click += new System.EventHandler(this.buttonSetDateTime_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(389, 170);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(360, 40);
            this.label7.TabIndex = 5;
            this.label7.Text = "\rThis will set Comfort's date and time from the PC's";

            // 
            // tabPageSystemInformation
            // 
            this.tabPageSystemInformation.BackColor = System.Drawing.Color.Silver;
            this.tabPageSystemInformation.Controls.Add(this.splitContainer2);
            this.tabPageSystemInformation.Location = new System.Drawing.Point(0, 0);
            this.tabPageSystemInformation.Name = "tabPageSystemInformation";
            this.tabPageSystemInformation.Size = new System.Drawing.Size(772, 466);
            this.tabPageSystemInformation.TabIndex = 20;
            this.tabPageSystemInformation.Text = "tabPage2";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label5);
            this.splitContainer2.Panel2.Controls.Add(this.buttonScan);
            this.splitContainer2.Panel2.Controls.Add(this.listViewSystemInformation);
            this.splitContainer2.Size = new System.Drawing.Size(772, 466);
            this.splitContainer2.SplitterDistance = 30;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(772, 30);
            this.label5.TabIndex = 0;
            this.label5.Text = "System Information";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonScan
            // 
            this.buttonScan.BackColor = System.Drawing.SystemColors.Control;
            this.buttonScan.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonScan.FocusRectangleEnabled = true;
            this.buttonScan.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScan.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonScan.ImageBorderEnabled = true;
            this.buttonScan.ImageDropShadow = true;
            this.buttonScan.ImageFocused = null;
            this.buttonScan.ImageInactive = null;
            this.buttonScan.ImageMouseOver = null;
            this.buttonScan.ImageNormal = null;
            this.buttonScan.ImagePressed = null;
            this.buttonScan.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonScan.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonScan.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonScan.Location = new System.Drawing.Point(672, 14);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.OffsetPressedContent = true;
            this.buttonScan.Size = new System.Drawing.Size(75, 40);
            this.buttonScan.StretchImage = false;
            this.buttonScan.TabIndex = 45;
            this.buttonScan.Text = "Scan";
            this.buttonScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScan.TextDropShadow = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // listViewSystemInformation
            // 
            this.listViewSystemInformation.AllowColumnResize = true;
            this.listViewSystemInformation.AllowMultiselect = false;
            this.listViewSystemInformation.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewSystemInformation.AlternatingColors = false;
            this.listViewSystemInformation.AutoHeight = true;
            this.listViewSystemInformation.BackColor = System.Drawing.Color.Silver;
            this.listViewSystemInformation.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "Column1";
            glColumn1.NumericSort = false;
            glColumn1.Text = "Module";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 300;
            glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "Column2";
            glColumn2.NumericSort = false;
            glColumn2.Text = "Id";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn2.Width = 50;
            glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "Column3";
            glColumn3.NumericSort = false;
            glColumn3.Text = "Version";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Width = 100;
            this.listViewSystemInformation.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3});
            this.listViewSystemInformation.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewSystemInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.listViewSystemInformation.FullRowSelect = true;
            this.listViewSystemInformation.GridColor = System.Drawing.Color.DarkGray;
            this.listViewSystemInformation.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewSystemInformation.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.listViewSystemInformation.GridTypes = GlacialComponents.Controls.GLGridTypes.gridAlways;
            this.listViewSystemInformation.HeaderHeight = 22;
            this.listViewSystemInformation.HeaderVisible = true;
            this.listViewSystemInformation.HeaderWordWrap = false;
            this.listViewSystemInformation.HotColumnTracking = false;
            this.listViewSystemInformation.HotItemTracking = false;
            this.listViewSystemInformation.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewSystemInformation.HoverEvents = false;
            this.listViewSystemInformation.HoverTime = 1;
            this.listViewSystemInformation.ImageList = null;
            this.listViewSystemInformation.ItemHeight = 25;
            this.listViewSystemInformation.ItemWordWrap = false;
            this.listViewSystemInformation.Location = new System.Drawing.Point(0, 0);
            this.listViewSystemInformation.Name = "listViewSystemInformation";
            this.listViewSystemInformation.Selectable = true;
            this.listViewSystemInformation.SelectedTextColor = System.Drawing.Color.White;
            this.listViewSystemInformation.ShowBorder = true;
            this.listViewSystemInformation.ShowFocusRect = false;
            this.listViewSystemInformation.Size = new System.Drawing.Size(660, 435);
            this.listViewSystemInformation.SortType = GlacialComponents.Controls.SortTypes.None;
            this.listViewSystemInformation.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewSystemInformation.TabIndex = 0;
            this.listViewSystemInformation.Text = "glacialList1";
            // 
            // buttonFullScreen
            // 
            this.buttonFullScreen.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFullScreen.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonFullScreen.FocusRectangleEnabled = true;
            this.errorProvider1.SetIconAlignment(this.buttonFullScreen, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.buttonFullScreen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFullScreen.ImageBorderColor = System.Drawing.Color.Transparent;
            this.buttonFullScreen.ImageBorderEnabled = false;
            this.buttonFullScreen.ImageDropShadow = true;
            this.buttonFullScreen.ImageFocused = null;
            this.buttonFullScreen.ImageInactive = null;
            this.buttonFullScreen.ImageMouseOver = null;
            this.buttonFullScreen.ImageNormal = global::WizComfort.Properties.Resources.FullScreen;
            this.buttonFullScreen.ImagePressed = null;
            this.buttonFullScreen.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonFullScreen.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonFullScreen.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonFullScreen.Location = new System.Drawing.Point(726, 10);
            this.buttonFullScreen.Name = "buttonFullScreen";
            this.buttonFullScreen.OffsetPressedContent = true;
            this.buttonFullScreen.Size = new System.Drawing.Size(40, 40);
            this.buttonFullScreen.StretchImage = false;
            this.buttonFullScreen.TabIndex = 32;
            this.buttonFullScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFullScreen.TextDropShadow = true;
            this.buttonFullScreen.Click += new System.EventHandler(this.buttonFullScreen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonClose.FocusRectangleEnabled = true;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonClose.ImageBorderEnabled = true;
            this.buttonClose.ImageDropShadow = true;
            this.buttonClose.ImageFocused = null;
            this.buttonClose.ImageInactive = null;
            this.buttonClose.ImageMouseOver = null;
            this.buttonClose.ImageNormal = null;
            this.buttonClose.ImagePressed = null;
            this.buttonClose.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonClose.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonClose.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonClose.Location = new System.Drawing.Point(639, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OffsetPressedContent = true;
            this.buttonClose.Size = new System.Drawing.Size(70, 40);
            this.buttonClose.StretchImage = false;
            this.buttonClose.TabIndex = 30;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextDropShadow = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonLogin
            // 
            this.buttonLogin.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLogin.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonLogin.FocusRectangleEnabled = true;
            this.buttonLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLogin.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonLogin.ImageBorderEnabled = true;
            this.buttonLogin.ImageDropShadow = true;
            this.buttonLogin.ImageFocused = null;
            this.buttonLogin.ImageInactive = null;
            this.buttonLogin.ImageMouseOver = null;
            this.buttonLogin.ImageNormal = null;
            this.buttonLogin.ImagePressed = null;
            this.buttonLogin.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonLogin.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonLogin.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonLogin.Location = new System.Drawing.Point(552, 10);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.OffsetPressedContent = true;
            this.buttonLogin.Size = new System.Drawing.Size(69, 40);
            this.buttonLogin.StretchImage = false;
            this.buttonLogin.TabIndex = 29;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLogin.TextDropShadow = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHome.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonHome.FocusRectangleEnabled = true;
            this.buttonHome.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonHome.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonHome.ImageBorderEnabled = false;
            this.buttonHome.ImageDropShadow = false;
            this.buttonHome.ImageFocused = null;
            this.buttonHome.ImageInactive = null;
            this.buttonHome.ImageMouseOver = null;
            this.buttonHome.ImageNormal = global::WizComfort.Properties.Resources.Home;
            this.buttonHome.ImagePressed = null;
            this.buttonHome.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonHome.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonHome.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonHome.Location = new System.Drawing.Point(12, 10);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.OffsetPressedContent = true;
            this.buttonHome.Size = new System.Drawing.Size(40, 40);
            this.buttonHome.StretchImage = false;
            this.buttonHome.TabIndex = 3;
            this.buttonHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonHome.TextDropShadow = true;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonBack.FocusRectangleEnabled = true;
            this.buttonBack.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBack.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonBack.ImageBorderEnabled = false;
            this.buttonBack.ImageDropShadow = false;
            this.buttonBack.ImageFocused = null;
            this.buttonBack.ImageInactive = null;
            this.buttonBack.ImageMouseOver = null;
            this.buttonBack.ImageNormal = global::WizComfort.Properties.Resources.Back;
            this.buttonBack.ImagePressed = null;
            this.buttonBack.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonBack.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonBack.Location = new System.Drawing.Point(69, 10);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.OffsetPressedContent = true;
            this.buttonBack.Size = new System.Drawing.Size(40, 40);
            this.buttonBack.StretchImage = false;
            this.buttonBack.TabIndex = 0;
            this.buttonBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBack.TextDropShadow = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // customButton33
            // 
            this.customButton33.BackColor = System.Drawing.Color.Silver;
            this.customButton33.FlatAppearance.BorderSize = 0;
            this.customButton33.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton33.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton33.Location = new System.Drawing.Point(464, 32);
            this.customButton33.Name = "customButton33";
            this.customButton33.Size = new System.Drawing.Size(88, 64);
            this.customButton33.TabIndex = 1;
            this.customButton33.Text = "Bypass";
            this.customButton33.UseVisualStyleBackColor = true;
            // 
            // customButton34
            // 
            this.customButton34.BackColor = System.Drawing.Color.Silver;
            this.customButton34.FlatAppearance.BorderSize = 0;
            this.customButton34.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton34.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton34.Location = new System.Drawing.Point(464, 224);
            this.customButton34.Name = "customButton34";
            this.customButton34.Size = new System.Drawing.Size(88, 64);
            this.customButton34.TabIndex = 2;
            this.customButton34.Text = "Restore";
            this.customButton34.UseVisualStyleBackColor = true;
            // 
            // customButton35
            // 
            this.customButton35.BackColor = System.Drawing.Color.Silver;
            this.customButton35.FlatAppearance.BorderSize = 0;
            this.customButton35.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton35.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton35.Location = new System.Drawing.Point(464, 128);
            this.customButton35.Name = "customButton35";
            this.customButton35.Size = new System.Drawing.Size(88, 64);
            this.customButton35.TabIndex = 3;
            this.customButton35.Text = "Omit";
            this.customButton35.UseVisualStyleBackColor = true;

            // 
            // customButton28
            // 
            this.customButton28.BackColor = System.Drawing.Color.Silver;
            this.customButton28.FlatAppearance.BorderSize = 0;
            this.customButton28.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton28.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton28.Location = new System.Drawing.Point(32, 96);
            this.customButton28.Name = "customButton28";
            this.customButton28.Size = new System.Drawing.Size(112, 64);
            this.customButton28.TabIndex = 6;
            this.customButton28.Text = "On";
            this.customButton28.UseVisualStyleBackColor = false;
            // 
            // customButton29
            // 
            this.customButton29.BackColor = System.Drawing.Color.Silver;
            this.customButton29.FlatAppearance.BorderSize = 0;
            this.customButton29.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton29.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton29.Location = new System.Drawing.Point(32, 176);
            this.customButton29.Name = "customButton29";
            this.customButton29.Size = new System.Drawing.Size(112, 64);
            this.customButton29.TabIndex = 7;
            this.customButton29.Text = "Off";
            this.customButton29.UseVisualStyleBackColor = false;
            // 
            // customButton30
            // 
            this.customButton30.BackColor = System.Drawing.Color.Silver;
            this.customButton30.FlatAppearance.BorderSize = 0;
            this.customButton30.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton30.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton30.Location = new System.Drawing.Point(176, 96);
            this.customButton30.Name = "customButton30";
            this.customButton30.Size = new System.Drawing.Size(112, 64);
            this.customButton30.TabIndex = 8;
            this.customButton30.Text = "Bright";
            this.customButton30.UseVisualStyleBackColor = false;
            // 
            // customButton31
            // 
            this.customButton31.BackColor = System.Drawing.Color.Silver;
            this.customButton31.FlatAppearance.BorderSize = 0;
            this.customButton31.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton31.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton31.Location = new System.Drawing.Point(176, 176);
            this.customButton31.Name = "customButton31";
            this.customButton31.Size = new System.Drawing.Size(112, 64);
            this.customButton31.TabIndex = 9;
            this.customButton31.Text = "Dim";
            this.customButton31.UseVisualStyleBackColor = false;
            // 
            // customButton32
            // 
            this.customButton32.BackColor = System.Drawing.Color.Silver;
            this.customButton32.FlatAppearance.BorderSize = 0;
            this.customButton32.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.customButton32.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.customButton32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton32.Location = new System.Drawing.Point(32, 272);
            this.customButton32.Name = "customButton32";
            this.customButton32.Size = new System.Drawing.Size(112, 64);
            this.customButton32.TabIndex = 12;
            this.customButton32.Text = "Preset Dim";
            this.customButton32.UseVisualStyleBackColor = false;
            // 
            // FormTouch1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(772, 526);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.Name = "FormTouch1";
            this.Text = "WizComfort";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTouch1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSecurityMode)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageHome.ResumeLayout(false);
            this.tabPageHome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageKeypad.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTamper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGSMTrouble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneNotReady)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneTrouble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxACFailure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLowBattery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCommsFailure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoneTrouble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlarmState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            this.tabPageControl.ResumeLayout(false);
            this.tabControlControl.ResumeLayout(false);
            this.tabPageHomeControl.ResumeLayout(false);
            this.tabPageX10Tx.ResumeLayout(false);
            this.tabPageX10Tx.PerformLayout();
            this.tabPageResponses.ResumeLayout(false);
            this.tabPageIrTx.ResumeLayout(false);
            this.tabPageIrTx.PerformLayout();
            this.tabPageInputsOutputs.ResumeLayout(false);
            this.tabControlSecurity.ResumeLayout(false);
            this.tabPageZones.ResumeLayout(false);
            this.tabPageOutputs.ResumeLayout(false);
            this.tabPageScsRio.ResumeLayout(false);
            this.tabPageSensors.ResumeLayout(false);
            this.tabPageCounters.ResumeLayout(false);
            this.tabPageFlags.ResumeLayout(false);
            this.tabPageIdentification.ResumeLayout(false);
            this.tabControlIdentification.ResumeLayout(false);
            this.tabPageUsers.ResumeLayout(false);
            this.tabPagePhoneNumbers.ResumeLayout(false);
            this.tabPageCommunication.ResumeLayout(false);
            this.tabControlCommunication.ResumeLayout(false);
            this.tabPageIntercom.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControlCameras.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPageMessages.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tabPageSchedule.ResumeLayout(false);
            this.tabControlSchedule.ResumeLayout(false);
            this.tabPageHolidays.ResumeLayout(false);
            this.tabPageTimePrograms.ResumeLayout(false);
            this.tabPageReminders.ResumeLayout(false);
            this.tabPageVacationPrograms.ResumeLayout(false);
            this.tabPageSunriseSunset.ResumeLayout(false);
            this.tabPageInterfaces.ResumeLayout(false);
            this.tabPageInterfaces.PerformLayout();
            this.tabPageTools.ResumeLayout(false);
            this.tabControlTools.ResumeLayout(false);
            this.tabPageUcmMonitor.ResumeLayout(false);
            this.tabPageEventLog.ResumeLayout(false);
            this.tabPageEventLog.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comfortPropertyGridSettings)).EndInit();
            this.tabPageUpdate.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabPageSystemInformation.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
