#pragma warning disable 1591

namespace WizComfort
{
    public partial class FormTouch1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart3()
        {
            GlacialComponents.Controls.GLColumn column1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1 = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column4x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column5 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column1x1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column4x1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column5x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1x = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1x = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2x = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3x = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4x = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5x = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x7 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x6 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column4x3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column5x1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column6x = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1x4 = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1x4 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2x10 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3x9 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4x5 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5x4 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem6 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column4x2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1x1 = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1x1 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2x4 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3x3 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4x2 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5x1 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x5 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x9 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x8 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1x2 = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1x2 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2x6 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3x5 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4x3 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5x2 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x5 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLItem item1x3 = new GlacialComponents.Controls.GLItem();
            GlacialComponents.Controls.GLSubItem subItem1x3 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem2x8 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem3x7 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem4x4 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLSubItem subItem5x3 = new GlacialComponents.Controls.GLSubItem();
            GlacialComponents.Controls.GLColumn column1x6 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column2x11 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn column3x10 = new GlacialComponents.Controls.GLColumn();

            // 
            // column1
            // 
            column1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1.CheckBoxes = false;
            column1.ImageIndex = -1;
            column1.Name = "Column1";
            column1.NumericSort = false;
            column1.Text = "No";
            column1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1.Width = 50;

            // 
            // column2
            // 
            column2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2.CheckBoxes = false;
            column2.ImageIndex = -1;
            column2.Name = "Column2";
            column2.NumericSort = false;
            column2.Text = "Name";
            column2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2.Width = 200;

            // 
            // column3
            // 
            column3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3.CheckBoxes = false;
            column3.ImageIndex = -1;
            column3.Name = "Column3";
            column3.NumericSort = false;
            column3.Text = "Description";
            column3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3.Width = 350;

            // 
            // column2x
            // 
            column2x.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x.CheckBoxes = false;
            column2x.ImageIndex = -1;
            column2x.Name = "Column2x";
            column2x.NumericSort = false;
            column2x.Text = "";
            column2x.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x.Width = 100;

            // 
            // listViewResponses
            // 
            this.listViewResponses.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1,
            column2,
            column3,
            column2x});
            this.listViewResponses.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewResponses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewResponses.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewResponses.FullRowSelect = true;
            this.listViewResponses.GridColor = System.Drawing.Color.DarkGray;
            this.listViewResponses.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewResponses.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewResponses.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewResponses.HeaderHeight = 32;
            this.listViewResponses.HeaderVisible = true;
            this.listViewResponses.HeaderWordWrap = false;
            this.listViewResponses.HotColumnTracking = true;
            this.listViewResponses.HotItemTracking = true;
            this.listViewResponses.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewResponses.HoverEvents = false;
            this.listViewResponses.HoverTime = 1;
            this.listViewResponses.ImageList = null;
            this.listViewResponses.ItemHeight = 33;
            item1.BackColor = System.Drawing.Color.White;
            item1.ForeColor = System.Drawing.Color.Black;
            item1.Index = 0;
            item1.RowBorderColor = System.Drawing.Color.Black;
            item1.RowBorderSize = 0;
            subItem1.BackColor = System.Drawing.Color.Empty;
            subItem1.Checked = false;
            subItem1.ForceText = false;
            subItem1.ForeColor = System.Drawing.Color.Black;
            subItem1.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1.ImageIndex = -1;
            subItem1.Index = 0;
            subItem1.Text = "aaa";
            subItem2.BackColor = System.Drawing.Color.Empty;
            subItem2.Checked = false;
            subItem2.ForceText = false;
            subItem2.ForeColor = System.Drawing.Color.Black;
            subItem2.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2.ImageIndex = -1;
            subItem2.Index = 1;
            subItem2.Text = "bbb";
            subItem3.BackColor = System.Drawing.Color.Empty;
            subItem3.Checked = false;
            subItem3.ForceText = false;
            subItem3.ForeColor = System.Drawing.Color.Black;
            subItem3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3.ImageIndex = -1;
            subItem3.Index = 2;
            subItem3.Text = "ccc";
            subItem4.BackColor = System.Drawing.Color.Empty;
            subItem4.Checked = false;
            subItem4.ForceText = false;
            subItem4.ForeColor = System.Drawing.Color.Black;
            subItem4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4.ImageIndex = -1;
            subItem4.Index = 3;
            subItem4.Text = "";
            subItem5.BackColor = System.Drawing.Color.Empty;
            subItem5.Checked = false;
            subItem5.ForceText = false;
            subItem5.ForeColor = System.Drawing.Color.Black;
            subItem5.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5.ImageIndex = -1;
            subItem5.Index = 4;
            subItem5.Text = "";
            item1.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1,
            subItem2,
            subItem3,
            subItem4,
            subItem5});
            item1.Text = "aaa";
            this.listViewResponses.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1});
            this.listViewResponses.ItemWordWrap = false;
            this.listViewResponses.Location = new System.Drawing.Point(0, 0);
            this.listViewResponses.Name = "listViewResponses";
            this.listViewResponses.Selectable = true;
            this.listViewResponses.SelectedTextColor = System.Drawing.Color.White;
            this.listViewResponses.ShowBorder = true;
            this.listViewResponses.ShowFocusRect = false;
            this.listViewResponses.Size = new System.Drawing.Size(758, 412);
            this.listViewResponses.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewResponses.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewResponses.TabIndex = 13;
            this.listViewResponses.Text = "glacialList1";
            this.listViewResponses.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewResponses_SelectedIndexChanged);
            // 
            // tabPageIrTx
            // 
            this.tabPageIrTx.BackColor = System.Drawing.Color.Silver;
            this.tabPageIrTx.Controls.Add(this.comboBoxIrOutput);
            this.tabPageIrTx.Controls.Add(this.label8);
            this.tabPageIrTx.Controls.Add(this.listViewIrTx);
            this.tabPageIrTx.ImageIndex = 3;
            this.tabPageIrTx.Location = new System.Drawing.Point(4, 44);
            this.tabPageIrTx.Name = "tabPageIrTx";
            this.tabPageIrTx.Size = new System.Drawing.Size(758, 412);
            this.tabPageIrTx.TabIndex = 3;
            this.tabPageIrTx.Text = "IR";
            // 
            // comboBoxIrOutput
            // 
            this.comboBoxIrOutput.BackColor = System.Drawing.Color.Silver;
            this.comboBoxIrOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIrOutput.FormattingEnabled = true;
            this.comboBoxIrOutput.Location = new System.Drawing.Point(508, 377);
            this.comboBoxIrOutput.Name = "comboBoxIrOutput";
            this.comboBoxIrOutput.Size = new System.Drawing.Size(183, 28);
            this.comboBoxIrOutput.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(436, 382);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 22);
            this.label8.TabIndex = 1;
            this.label8.Text = "Output";
            // 
            // listViewIrTx
            // 
            this.listViewIrTx.AllowColumnResize = true;
            this.listViewIrTx.AllowMultiselect = false;
            this.listViewIrTx.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewIrTx.AlternatingColors = false;
            this.listViewIrTx.AutoHeight = false;
            this.listViewIrTx.BackColor = System.Drawing.Color.Silver;
            this.listViewIrTx.BackgroundStretchToFit = true;
            column1x.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x.CheckBoxes = false;
            column1x.ImageIndex = -1;
            column1x.Name = "Column1";
            column1x.NumericSort = false;
            column1x.Text = "No";
            column1x.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x.Width = 40;
            column2x1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x1.CheckBoxes = false;
            column2x1.ImageIndex = -1;
            column2x1.Name = "Column2";
            column2x1.NumericSort = false;
            column2x1.Text = "Name";
            column2x1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x1.Width = 150;
            column3x.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x.CheckBoxes = false;
            column3x.ImageIndex = -1;
            column3x.Name = "Column3";
            column3x.NumericSort = false;
            column3x.Text = "Device";
            column3x.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x.Width = 250;
            column4x.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column4x.CheckBoxes = false;
            column4x.ImageIndex = -1;
            column4x.Name = "Column4";
            column4x.NumericSort = false;
            column4x.Text = "Operation";
            column4x.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column4x.Width = 200;
            column5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column5.CheckBoxes = false;
            column5.ImageIndex = -1;
            column5.Name = "Column5";
            column5.NumericSort = false;
            column5.Text = "";
            column5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column5.Width = 100;
            this.listViewIrTx.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x,
            column2x1,
            column3x,
            column4x,
            column5});
            this.listViewIrTx.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewIrTx.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewIrTx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewIrTx.FullRowSelect = true;
            this.listViewIrTx.GridColor = System.Drawing.Color.DarkGray;
            this.listViewIrTx.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewIrTx.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewIrTx.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewIrTx.HeaderHeight = 33;
            this.listViewIrTx.HeaderVisible = true;
            this.listViewIrTx.HeaderWordWrap = false;
            this.listViewIrTx.HotColumnTracking = false;
            this.listViewIrTx.HotItemTracking = false;
            this.listViewIrTx.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewIrTx.HoverEvents = false;
            this.listViewIrTx.HoverTime = 1;
            this.listViewIrTx.ImageList = null;
            this.listViewIrTx.ItemHeight = 33;
            this.listViewIrTx.ItemWordWrap = false;
            this.listViewIrTx.Location = new System.Drawing.Point(0, 0);
            this.listViewIrTx.Name = "listViewIrTx";
            this.listViewIrTx.Selectable = true;
            this.listViewIrTx.SelectedTextColor = System.Drawing.Color.White;
            this.listViewIrTx.ShowBorder = true;
            this.listViewIrTx.ShowFocusRect = false;
            this.listViewIrTx.Size = new System.Drawing.Size(758, 374);
            this.listViewIrTx.SortType = GlacialComponents.Controls.SortTypes.None;
            this.listViewIrTx.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewIrTx.TabIndex = 0;
            this.listViewIrTx.Text = "glacialList1";
            this.listViewIrTx.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewIrTx_SelectedIndexChanged);
            // 
            // tabPageInputsOutputs
            // 
            this.tabPageInputsOutputs.Controls.Add(this.tabControlSecurity);
            this.tabPageInputsOutputs.Location = new System.Drawing.Point(0, 0);
            this.tabPageInputsOutputs.Name = "tabPageInputsOutputs";
            this.tabPageInputsOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInputsOutputs.Size = new System.Drawing.Size(772, 466);
            this.tabPageInputsOutputs.TabIndex = 18;
            this.tabPageInputsOutputs.Text = "tabPage1";
            this.tabPageInputsOutputs.UseVisualStyleBackColor = true;
            // 
            // tabControlSecurity
            // 
            this.tabControlSecurity.Controls.Add(this.tabPageZones);
            this.tabControlSecurity.Controls.Add(this.tabPageOutputs);
            this.tabControlSecurity.Controls.Add(this.tabPageScsRio);
            this.tabControlSecurity.Controls.Add(this.tabPageSensors);
            this.tabControlSecurity.Controls.Add(this.tabPageCounters);
            this.tabControlSecurity.Controls.Add(this.tabPageFlags);
            this.tabControlSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlSecurity.ItemSize = new System.Drawing.Size(120, 40);
            this.tabControlSecurity.Location = new System.Drawing.Point(3, 3);
            this.tabControlSecurity.myBackColor = System.Drawing.Color.Silver;
            this.tabControlSecurity.Name = "tabControlSecurity";
            this.tabControlSecurity.SelectedIndex = 0;
            this.tabControlSecurity.Size = new System.Drawing.Size(766, 460);
            this.tabControlSecurity.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlSecurity.TabIndex = 0;
            this.tabControlSecurity.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlInputOutput_Deselected);
            // 
            // tabPageZones
            // 
            this.tabPageZones.BackColor = System.Drawing.Color.Silver;
            this.tabPageZones.Controls.Add(this.listViewZones);
            this.tabPageZones.Location = new System.Drawing.Point(4, 44);
            this.tabPageZones.Name = "tabPageZones";
            this.tabPageZones.Size = new System.Drawing.Size(758, 412);
            this.tabPageZones.TabIndex = 0;
            this.tabPageZones.Text = "Zones";
            // 
            // listViewZones
            // 
            this.listViewZones.AllowColumnResize = true;
            this.listViewZones.AllowMultiselect = false;
            this.listViewZones.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewZones.AlternatingColors = false;
            this.listViewZones.AutoHeight = false;
            this.listViewZones.BackColor = System.Drawing.Color.Silver;
            this.listViewZones.BackgroundStretchToFit = true;
            column1x1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x1.CheckBoxes = false;
            column1x1.ImageIndex = -1;
            column1x1.Name = "Column1";
            column1x1.NumericSort = false;
            column1x1.Text = "No";
            column1x1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x1.Width = 50;
            column2x2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x2.CheckBoxes = false;
            column2x2.ImageIndex = -1;
            column2x2.Name = "Column2";
            column2x2.NumericSort = false;
            column2x2.Text = "Name";
            column2x2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x2.Width = 300;
            column3x1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x1.CheckBoxes = false;
            column3x1.ImageIndex = -1;
            column3x1.Name = "Column3";
            column3x1.NumericSort = false;
            column3x1.Text = "Status";
            column3x1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x1.Width = 170;
            column4x1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column4x1.CheckBoxes = false;
            column4x1.ImageIndex = -1;
            column4x1.Name = "Column4";
            column4x1.NumericSort = false;
            column4x1.Text = "";
            column4x1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column4x1.Width = 90;
            column5x.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column5x.CheckBoxes = false;
            column5x.ImageIndex = -1;
            column5x.Name = "Column5";
            column5x.NumericSort = false;
            column5x.Text = "";
            column5x.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column5x.Width = 90;
            this.listViewZones.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x1,
            column2x2,
            column3x1,
            column4x1,
            column5x});
            this.listViewZones.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewZones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewZones.FullRowSelect = true;
            this.listViewZones.GridColor = System.Drawing.Color.DarkGray;
            this.listViewZones.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewZones.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewZones.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewZones.HeaderHeight = 32;
            this.listViewZones.HeaderVisible = true;
            this.listViewZones.HeaderWordWrap = false;
            this.listViewZones.HotColumnTracking = true;
            this.listViewZones.HotItemTracking = true;
            this.listViewZones.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewZones.HoverEvents = false;
            this.listViewZones.HoverTime = 1;
            this.listViewZones.ImageList = null;
            this.listViewZones.ItemHeight = 33;
            item1x.BackColor = System.Drawing.Color.White;
            item1x.ForeColor = System.Drawing.Color.Black;
            item1x.Index = 0;
            item1x.RowBorderColor = System.Drawing.Color.Black;
            item1x.RowBorderSize = 0;
            subItem1x.BackColor = System.Drawing.Color.Empty;
            subItem1x.Checked = false;
            subItem1x.ForceText = false;
            subItem1x.ForeColor = System.Drawing.Color.Black;
            subItem1x.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1x.ImageIndex = -1;
            subItem1x.Index = 0;
            subItem1x.Text = "aaa";
            subItem2x.BackColor = System.Drawing.Color.Empty;
            subItem2x.Checked = false;
            subItem2x.ForceText = false;
            subItem2x.ForeColor = System.Drawing.Color.Black;
            subItem2x.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2x.ImageIndex = -1;
            subItem2x.Index = 1;
            subItem2x.Text = "bbb";
            subItem3x.BackColor = System.Drawing.Color.Empty;
            subItem3x.Checked = false;
            subItem3x.ForceText = false;
            subItem3x.ForeColor = System.Drawing.Color.Black;
            subItem3x.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3x.ImageIndex = -1;
            subItem3x.Index = 2;
            subItem3x.Text = "ccc";
            subItem4x.BackColor = System.Drawing.Color.Empty;
            subItem4x.Checked = false;
            subItem4x.ForceText = false;
            subItem4x.ForeColor = System.Drawing.Color.Black;
            subItem4x.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4x.ImageIndex = -1;
            subItem4x.Index = 3;
            subItem4x.Text = "";
            subItem5x.BackColor = System.Drawing.Color.Empty;
            subItem5x.Checked = false;
            subItem5x.ForceText = false;
            subItem5x.ForeColor = System.Drawing.Color.Black;
            subItem5x.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5x.ImageIndex = -1;
            subItem5x.Index = 4;
            subItem5x.Text = "";
            item1x.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1x,
            subItem2x,
            subItem3x,
            subItem4x,
            subItem5x});
            item1x.Text = "aaa";
            this.listViewZones.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1x});
            this.listViewZones.ItemWordWrap = false;
            this.listViewZones.Location = new System.Drawing.Point(0, 0);
            this.listViewZones.Name = "listViewZones";
            this.listViewZones.Selectable = true;
            this.listViewZones.SelectedTextColor = System.Drawing.Color.White;
            this.listViewZones.ShowBorder = true;
            this.listViewZones.ShowFocusRect = false;
            this.listViewZones.Size = new System.Drawing.Size(758, 412);
            this.listViewZones.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewZones.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewZones.TabIndex = 10;
            this.listViewZones.Text = "glacialList1";
            this.listViewZones.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewZones_SelectedIndexChanged);
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.BackColor = System.Drawing.Color.Silver;
            this.tabPageOutputs.Controls.Add(this.listViewOutputs);
            this.tabPageOutputs.Location = new System.Drawing.Point(4, 44);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Size = new System.Drawing.Size(758, 412);
            this.tabPageOutputs.TabIndex = 4;
            this.tabPageOutputs.Text = "Outputs";
            // 
            // listViewOutputs
            // 
            this.listViewOutputs.AllowColumnResize = true;
            this.listViewOutputs.AllowMultiselect = false;
            this.listViewOutputs.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewOutputs.AlternatingColors = false;
            this.listViewOutputs.AutoHeight = false;
            this.listViewOutputs.BackColor = System.Drawing.Color.Silver;
            this.listViewOutputs.BackgroundStretchToFit = true;
            column1x4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x4.CheckBoxes = false;
            column1x4.ImageIndex = -1;
            column1x4.Name = "Column1";
            column1x4.NumericSort = false;
            column1x4.Text = "No";
            column1x4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x4.Width = 50;
            column2x7.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x7.CheckBoxes = false;
            column2x7.ImageIndex = -1;
            column2x7.Name = "Column2";
            column2x7.NumericSort = false;
            column2x7.Text = "Name";
            column2x7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x7.Width = 250;
            column3x6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x6.CheckBoxes = false;
            column3x6.ImageIndex = -1;
            column3x6.Name = "Column3";
            column3x6.NumericSort = false;
            column3x6.Text = "Status";
            column3x6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x6.Width = 100;
            column4x3.Width = 90;
            column5x1.Width = 90;
            column6x.Width = 90;
            this.listViewOutputs.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x4,
            column2x7,
            column3x6,
            column4x3,
            column5x1,
            column6x});
            this.listViewOutputs.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOutputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewOutputs.FullRowSelect = true;
            this.listViewOutputs.GridColor = System.Drawing.Color.DarkGray;
            this.listViewOutputs.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewOutputs.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewOutputs.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewOutputs.HeaderHeight = 32;
            this.listViewOutputs.HeaderVisible = true;
            this.listViewOutputs.HeaderWordWrap = false;
            this.listViewOutputs.HotColumnTracking = true;
            this.listViewOutputs.HotItemTracking = true;
            this.listViewOutputs.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewOutputs.HoverEvents = false;
            this.listViewOutputs.HoverTime = 1;
            this.listViewOutputs.ImageList = null;
            this.listViewOutputs.ItemHeight = 33;
            item1x4.BackColor = System.Drawing.Color.White;
            item1x4.ForeColor = System.Drawing.Color.Black;
            item1x4.Index = 0;
            item1x4.RowBorderColor = System.Drawing.Color.Black;
            item1x4.RowBorderSize = 0;
            subItem1x4.BackColor = System.Drawing.Color.Empty;
            subItem1x4.Checked = false;
            subItem1x4.ForceText = false;
            subItem1x4.ForeColor = System.Drawing.Color.Black;
            subItem1x4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1x4.ImageIndex = -1;
            subItem1x4.Index = 0;
            subItem1x4.Text = "aaa";
            subItem2x10.BackColor = System.Drawing.Color.Empty;
            subItem2x10.Checked = false;
            subItem2x10.ForceText = false;
            subItem2x10.ForeColor = System.Drawing.Color.Black;
            subItem2x10.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2x10.ImageIndex = -1;
            subItem2x10.Index = 1;
            subItem2x10.Text = "bbb";
            subItem3x9.BackColor = System.Drawing.Color.Empty;
            subItem3x9.Checked = false;
            subItem3x9.ForceText = false;
            subItem3x9.ForeColor = System.Drawing.Color.Black;
            subItem3x9.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3x9.ImageIndex = -1;
            subItem3x9.Index = 2;
            subItem3x9.Text = "ccc";
            subItem4x5.BackColor = System.Drawing.Color.Empty;
            subItem4x5.Checked = false;
            subItem4x5.ForceText = false;
            subItem4x5.ForeColor = System.Drawing.Color.Black;
            subItem4x5.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4x5.ImageIndex = -1;
            subItem4x5.Index = 3;
            subItem4x5.Text = "";
            subItem5x4.BackColor = System.Drawing.Color.Empty;
            subItem5x4.Checked = false;
            subItem5x4.ForceText = false;
            subItem5x4.ForeColor = System.Drawing.Color.Black;
            subItem5x4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5x4.ImageIndex = -1;
            subItem5x4.Index = 4;
            subItem5x4.Text = "";
            subItem6.BackColor = System.Drawing.Color.Empty;
            subItem6.Checked = false;
            subItem6.ForceText = false;
            subItem6.ForeColor = System.Drawing.Color.Black;
            subItem6.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem6.ImageIndex = -1;
            subItem6.Index = 5;
            subItem6.Text = "";
            item1x4.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1x4,
            subItem2x10,
            subItem3x9,
            subItem4x5,
            subItem5x4,
            subItem6});
            item1x4.Text = "aaa";
            this.listViewOutputs.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1x4});
            this.listViewOutputs.ItemWordWrap = false;
            this.listViewOutputs.Location = new System.Drawing.Point(0, 0);
            this.listViewOutputs.Name = "listViewOutputs";
            this.listViewOutputs.Selectable = true;
            this.listViewOutputs.SelectedTextColor = System.Drawing.Color.White;
            this.listViewOutputs.ShowBorder = true;
            this.listViewOutputs.ShowFocusRect = false;
            this.listViewOutputs.Size = new System.Drawing.Size(758, 412);
            this.listViewOutputs.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewOutputs.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewOutputs.TabIndex = 13;
            this.listViewOutputs.Text = "glacialList1";
            this.listViewOutputs.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewOutputs_SelectedIndexChanged);
            // 
            // tabPageScsRio
            // 
            this.tabPageScsRio.BackColor = System.Drawing.Color.Silver;
            this.tabPageScsRio.Controls.Add(this.listViewScsRio);
            this.tabPageScsRio.Location = new System.Drawing.Point(4, 44);
            this.tabPageScsRio.Name = "tabPageScsRio";
            this.tabPageScsRio.Size = new System.Drawing.Size(758, 412);
            this.tabPageScsRio.TabIndex = 1;
            this.tabPageScsRio.Text = "SCS/RIO";
            // 
            // listViewScsRio
            // 
            this.listViewScsRio.AllowColumnResize = true;
            this.listViewScsRio.AllowMultiselect = false;
            this.listViewScsRio.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewScsRio.AlternatingColors = false;
            this.listViewScsRio.AutoHeight = false;
            this.listViewScsRio.BackColor = System.Drawing.Color.Silver;
            this.listViewScsRio.BackgroundStretchToFit = true;
            column1x2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x2.CheckBoxes = false;
            column1x2.ImageIndex = -1;
            column1x2.Name = "Column1";
            column1x2.NumericSort = false;
            column1x2.Text = "No";
            column1x2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x2.Width = 50;
            column2x3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x3.CheckBoxes = false;
            column2x3.ImageIndex = -1;
            column2x3.Name = "Column2";
            column2x3.NumericSort = false;
            column2x3.Text = "Name";
            column2x3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x3.Width = 300;
            column3x2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x2.CheckBoxes = false;
            column3x2.ImageIndex = -1;
            column3x2.Name = "Column3";
            column3x2.NumericSort = false;
            column3x2.Text = "Input Status";
            column3x2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x2.Width = 140;
            column4x2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column4x2.CheckBoxes = false;
            column4x2.ImageIndex = -1;
            column4x2.Name = "Column1x";
            column4x2.NumericSort = false;
            column4x2.Text = "Output Status";
            column4x2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column4x2.Width = 140;
            this.listViewScsRio.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x2,
            column2x3,
            column3x2,
            column4x2});
            this.listViewScsRio.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewScsRio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewScsRio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewScsRio.FullRowSelect = true;
            this.listViewScsRio.GridColor = System.Drawing.Color.DarkGray;
            this.listViewScsRio.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewScsRio.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewScsRio.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewScsRio.HeaderHeight = 32;
            this.listViewScsRio.HeaderVisible = true;
            this.listViewScsRio.HeaderWordWrap = false;
            this.listViewScsRio.HotColumnTracking = true;
            this.listViewScsRio.HotItemTracking = true;
            this.listViewScsRio.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewScsRio.HoverEvents = false;
            this.listViewScsRio.HoverTime = 1;
            this.listViewScsRio.ImageList = null;
            this.listViewScsRio.ItemHeight = 33;
            item1x1.BackColor = System.Drawing.Color.White;
            item1x1.ForeColor = System.Drawing.Color.Black;
            item1x1.Index = 0;
            item1x1.RowBorderColor = System.Drawing.Color.Black;
            item1x1.RowBorderSize = 0;
            subItem1x1.BackColor = System.Drawing.Color.Empty;
            subItem1x1.Checked = false;
            subItem1x1.ForceText = false;
            subItem1x1.ForeColor = System.Drawing.Color.Black;
            subItem1x1.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1x1.ImageIndex = -1;
            subItem1x1.Index = 0;
            subItem1x1.Text = "aaa";
            subItem2x4.BackColor = System.Drawing.Color.Empty;
            subItem2x4.Checked = false;
            subItem2x4.ForceText = false;
            subItem2x4.ForeColor = System.Drawing.Color.Black;
            subItem2x4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2x4.ImageIndex = -1;
            subItem2x4.Index = 1;
            subItem2x4.Text = "bbb";
            subItem3x3.BackColor = System.Drawing.Color.Empty;
            subItem3x3.Checked = false;
            subItem3x3.ForceText = false;
            subItem3x3.ForeColor = System.Drawing.Color.Black;
            subItem3x3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3x3.ImageIndex = -1;
            subItem3x3.Index = 2;
            subItem3x3.Text = "ccc";
            subItem4x2.BackColor = System.Drawing.Color.Empty;
            subItem4x2.Checked = false;
            subItem4x2.ForceText = false;
            subItem4x2.ForeColor = System.Drawing.Color.Black;
            subItem4x2.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4x2.ImageIndex = -1;
            subItem4x2.Index = 3;
            subItem4x2.Text = "";
            subItem5x1.BackColor = System.Drawing.Color.Empty;
            subItem5x1.Checked = false;
            subItem5x1.ForceText = false;
            subItem5x1.ForeColor = System.Drawing.Color.Black;
            subItem5x1.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5x1.ImageIndex = -1;
            subItem5x1.Index = 4;
            subItem5x1.Text = "";
            item1x1.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1x1,
            subItem2x4,
            subItem3x3,
            subItem4x2,
            subItem5x1});
            item1x1.Text = "aaa";
            this.listViewScsRio.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1x1});
            this.listViewScsRio.ItemWordWrap = false;
            this.listViewScsRio.Location = new System.Drawing.Point(0, 0);
            this.listViewScsRio.Name = "listViewScsRio";
            this.listViewScsRio.Selectable = true;
            this.listViewScsRio.SelectedTextColor = System.Drawing.Color.White;
            this.listViewScsRio.ShowBorder = true;
            this.listViewScsRio.ShowFocusRect = false;
            this.listViewScsRio.Size = new System.Drawing.Size(758, 412);
            this.listViewScsRio.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewScsRio.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewScsRio.TabIndex = 11;
            this.listViewScsRio.Text = "glacialList1";
            // 
            // tabPageSensors
            // 
            this.tabPageSensors.BackColor = System.Drawing.Color.Silver;
            this.tabPageSensors.Controls.Add(this.listViewSensors);
            this.tabPageSensors.Location = new System.Drawing.Point(4, 44);
            this.tabPageSensors.Name = "tabPageSensors";
            this.tabPageSensors.Size = new System.Drawing.Size(758, 412);
            this.tabPageSensors.TabIndex = 2;
            this.tabPageSensors.Text = "Sensors";
            // 
            // listViewSensors
            // 
            this.listViewSensors.AllowColumnResize = true;
            this.listViewSensors.AllowMultiselect = false;
            this.listViewSensors.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewSensors.AlternatingColors = false;
            this.listViewSensors.AutoHeight = false;
            this.listViewSensors.BackColor = System.Drawing.Color.Silver;
            this.listViewSensors.BackgroundStretchToFit = true;
            column1x5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x5.CheckBoxes = false;
            column1x5.ImageIndex = -1;
            column1x5.Name = "Column1";
            column1x5.NumericSort = false;
            column1x5.Text = "No";
            column1x5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x5.Width = 50;
            column2x9.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x9.CheckBoxes = false;
            column2x9.ImageIndex = -1;
            column2x9.Name = "Column2";
            column2x9.NumericSort = false;
            column2x9.Text = "Name";
            column2x9.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x9.Width = 300;
            column3x8.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x8.CheckBoxes = false;
            column3x8.ImageIndex = -1;
            column3x8.Name = "Column3";
            column3x8.NumericSort = false;
            column3x8.Text = "Status";
            column3x8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x8.Width = 170;
            this.listViewSensors.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x5,
            column2x9,
            column3x8});
            this.listViewSensors.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSensors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewSensors.FullRowSelect = true;
            this.listViewSensors.GridColor = System.Drawing.Color.DarkGray;
            this.listViewSensors.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewSensors.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewSensors.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewSensors.HeaderHeight = 32;
            this.listViewSensors.HeaderVisible = true;
            this.listViewSensors.HeaderWordWrap = false;
            this.listViewSensors.HotColumnTracking = true;
            this.listViewSensors.HotItemTracking = true;
            this.listViewSensors.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewSensors.HoverEvents = false;
            this.listViewSensors.HoverTime = 1;
            this.listViewSensors.ImageList = null;
            this.listViewSensors.ItemHeight = 33;
            item1x2.BackColor = System.Drawing.Color.White;
            item1x2.ForeColor = System.Drawing.Color.Black;
            item1x2.Index = 0;
            item1x2.RowBorderColor = System.Drawing.Color.Black;
            item1x2.RowBorderSize = 0;
            subItem1x2.BackColor = System.Drawing.Color.Empty;
            subItem1x2.Checked = false;
            subItem1x2.ForceText = false;
            subItem1x2.ForeColor = System.Drawing.Color.Black;
            subItem1x2.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1x2.ImageIndex = -1;
            subItem1x2.Index = 0;
            subItem1x2.Text = "aaa";
            subItem2x6.BackColor = System.Drawing.Color.Empty;
            subItem2x6.Checked = false;
            subItem2x6.ForceText = false;
            subItem2x6.ForeColor = System.Drawing.Color.Black;
            subItem2x6.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2x6.ImageIndex = -1;
            subItem2x6.Index = 1;
            subItem2x6.Text = "bbb";
            subItem3x5.BackColor = System.Drawing.Color.Empty;
            subItem3x5.Checked = false;
            subItem3x5.ForceText = false;
            subItem3x5.ForeColor = System.Drawing.Color.Black;
            subItem3x5.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3x5.ImageIndex = -1;
            subItem3x5.Index = 2;
            subItem3x5.Text = "ccc";
            subItem4x3.BackColor = System.Drawing.Color.Empty;
            subItem4x3.Checked = false;
            subItem4x3.ForceText = false;
            subItem4x3.ForeColor = System.Drawing.Color.Black;
            subItem4x3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4x3.ImageIndex = -1;
            subItem4x3.Index = 3;
            subItem4x3.Text = "";
            subItem5x2.BackColor = System.Drawing.Color.Empty;
            subItem5x2.Checked = false;
            subItem5x2.ForceText = false;
            subItem5x2.ForeColor = System.Drawing.Color.Black;
            subItem5x2.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5x2.ImageIndex = -1;
            subItem5x2.Index = 4;
            subItem5x2.Text = "";
            item1x2.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1x2,
            subItem2x6,
            subItem3x5,
            subItem4x3,
            subItem5x2});
            item1x2.Text = "aaa";
            this.listViewSensors.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1x2});
            this.listViewSensors.ItemWordWrap = false;
            this.listViewSensors.Location = new System.Drawing.Point(0, 0);
            this.listViewSensors.Name = "listViewSensors";
            this.listViewSensors.Selectable = true;
            this.listViewSensors.SelectedTextColor = System.Drawing.Color.White;
            this.listViewSensors.ShowBorder = true;
            this.listViewSensors.ShowFocusRect = false;
            this.listViewSensors.Size = new System.Drawing.Size(758, 412);
            this.listViewSensors.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewSensors.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewSensors.TabIndex = 12;
            this.listViewSensors.Text = "glacialList1";
            // 
            // tabPageCounters
            // 
            this.tabPageCounters.BackColor = System.Drawing.Color.Silver;
            this.tabPageCounters.Controls.Add(this.listViewCounters);
            this.tabPageCounters.Location = new System.Drawing.Point(4, 44);
            this.tabPageCounters.Name = "tabPageCounters";
            this.tabPageCounters.Size = new System.Drawing.Size(758, 412);
            this.tabPageCounters.TabIndex = 3;
            this.tabPageCounters.Text = "Counters";
            // 
            // listViewCounters
            // 
            this.listViewCounters.AllowColumnResize = true;
            this.listViewCounters.AllowMultiselect = false;
            this.listViewCounters.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewCounters.AlternatingColors = false;
            this.listViewCounters.AutoHeight = false;
            this.listViewCounters.BackColor = System.Drawing.Color.Silver;
            this.listViewCounters.BackgroundStretchToFit = true;
            column1x3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x3.CheckBoxes = false;
            column1x3.ImageIndex = -1;
            column1x3.Name = "Column1";
            column1x3.NumericSort = false;
            column1x3.Text = "No";
            column1x3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x3.Width = 50;
            column2x5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x5.CheckBoxes = false;
            column2x5.ImageIndex = -1;
            column2x5.Name = "Column2";
            column2x5.NumericSort = false;
            column2x5.Text = "Name";
            column2x5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x5.Width = 300;
            column3x4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x4.CheckBoxes = false;
            column3x4.ImageIndex = -1;
            column3x4.Name = "Column3";
            column3x4.NumericSort = false;
            column3x4.Text = "Status";
            column3x4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x4.Width = 170;
            this.listViewCounters.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x3,
            column2x5,
            column3x4});
            this.listViewCounters.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewCounters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCounters.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewCounters.FullRowSelect = true;
            this.listViewCounters.GridColor = System.Drawing.Color.DarkGray;
            this.listViewCounters.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewCounters.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewCounters.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewCounters.HeaderHeight = 32;
            this.listViewCounters.HeaderVisible = true;
            this.listViewCounters.HeaderWordWrap = false;
            this.listViewCounters.HotColumnTracking = true;
            this.listViewCounters.HotItemTracking = true;
            this.listViewCounters.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewCounters.HoverEvents = false;
            this.listViewCounters.HoverTime = 1;
            this.listViewCounters.ImageList = null;
            this.listViewCounters.ItemHeight = 33;
            item1x3.BackColor = System.Drawing.Color.White;
            item1x3.ForeColor = System.Drawing.Color.Black;
            item1x3.Index = 0;
            item1x3.RowBorderColor = System.Drawing.Color.Black;
            item1x3.RowBorderSize = 0;
            subItem1x3.BackColor = System.Drawing.Color.Empty;
            subItem1x3.Checked = false;
            subItem1x3.ForceText = false;
            subItem1x3.ForeColor = System.Drawing.Color.Black;
            subItem1x3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem1x3.ImageIndex = -1;
            subItem1x3.Index = 0;
            subItem1x3.Text = "aaa";
            subItem2x8.BackColor = System.Drawing.Color.Empty;
            subItem2x8.Checked = false;
            subItem2x8.ForceText = false;
            subItem2x8.ForeColor = System.Drawing.Color.Black;
            subItem2x8.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem2x8.ImageIndex = -1;
            subItem2x8.Index = 1;
            subItem2x8.Text = "bbb";
            subItem3x7.BackColor = System.Drawing.Color.Empty;
            subItem3x7.Checked = false;
            subItem3x7.ForceText = false;
            subItem3x7.ForeColor = System.Drawing.Color.Black;
            subItem3x7.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem3x7.ImageIndex = -1;
            subItem3x7.Index = 2;
            subItem3x7.Text = "ccc";
            subItem4x4.BackColor = System.Drawing.Color.Empty;
            subItem4x4.Checked = false;
            subItem4x4.ForceText = false;
            subItem4x4.ForeColor = System.Drawing.Color.Black;
            subItem4x4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem4x4.ImageIndex = -1;
            subItem4x4.Index = 3;
            subItem4x4.Text = "";
            subItem5x3.BackColor = System.Drawing.Color.Empty;
            subItem5x3.Checked = false;
            subItem5x3.ForceText = false;
            subItem5x3.ForeColor = System.Drawing.Color.Black;
            subItem5x3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            subItem5x3.ImageIndex = -1;
            subItem5x3.Index = 4;
            subItem5x3.Text = "";
            item1x3.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            subItem1x3,
            subItem2x8,
            subItem3x7,
            subItem4x4,
            subItem5x3});
            item1x3.Text = "aaa";
            this.listViewCounters.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            item1x3});
            this.listViewCounters.ItemWordWrap = false;
            this.listViewCounters.Location = new System.Drawing.Point(0, 0);
            this.listViewCounters.Name = "listViewCounters";
            this.listViewCounters.Selectable = true;
            this.listViewCounters.SelectedTextColor = System.Drawing.Color.White;
            this.listViewCounters.ShowBorder = true;
            this.listViewCounters.ShowFocusRect = false;
            this.listViewCounters.Size = new System.Drawing.Size(758, 412);
            this.listViewCounters.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.listViewCounters.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewCounters.TabIndex = 13;
            this.listViewCounters.Text = "glacialList1";
            // 
            // tabPageFlags
            // 
            this.tabPageFlags.BackColor = System.Drawing.Color.Silver;
            this.tabPageFlags.Controls.Add(this.listViewFlags);
            this.tabPageFlags.Location = new System.Drawing.Point(4, 44);
            this.tabPageFlags.Name = "tabPageFlags";
            this.tabPageFlags.Size = new System.Drawing.Size(758, 412);
            this.tabPageFlags.TabIndex = 5;
            this.tabPageFlags.Text = "Flags";
            // 
            // listViewFlags
            // 
            this.listViewFlags.AllowColumnResize = true;
            this.listViewFlags.AllowMultiselect = false;
            this.listViewFlags.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewFlags.AlternatingColors = false;
            this.listViewFlags.AutoHeight = false;
            this.listViewFlags.BackColor = System.Drawing.Color.Silver;
            this.listViewFlags.BackgroundStretchToFit = true;
            column1x6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column1x6.CheckBoxes = false;
            column1x6.ImageIndex = -1;
            column1x6.Name = "Column1";
            column1x6.NumericSort = false;
            column1x6.Text = "No";
            column1x6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column1x6.Width = 50;
            column2x11.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column2x11.CheckBoxes = false;
            column2x11.ImageIndex = -1;
            column2x11.Name = "Column2";
            column2x11.NumericSort = false;
            column2x11.Text = "Name";
            column2x11.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column2x11.Width = 300;
            column3x10.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column3x10.CheckBoxes = false;
            column3x10.ImageIndex = -1;
            column3x10.Name = "Column3";
            column3x10.NumericSort = false;
            column3x10.Text = "Status";
            column3x10.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column3x10.Width = 170;
            this.listViewFlags.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column1x6,
            column2x11,
            column3x10});
            this.listViewFlags.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.listViewFlags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFlags.FullRowSelect = true;
            this.listViewFlags.GridColor = System.Drawing.Color.DarkGray;
            this.listViewFlags.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.listViewFlags.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.listViewFlags.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.listViewFlags.HeaderHeight = 32;
            this.listViewFlags.HeaderVisible = true;
            this.listViewFlags.HeaderWordWrap = false;
            this.listViewFlags.HotColumnTracking = false;
            this.listViewFlags.HotItemTracking = false;
            this.listViewFlags.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewFlags.HoverEvents = false;
            this.listViewFlags.HoverTime = 1;
            this.listViewFlags.ImageList = null;
            this.listViewFlags.ItemHeight = 33;
            this.listViewFlags.ItemWordWrap = false;
            this.listViewFlags.Location = new System.Drawing.Point(0, 0);
            this.listViewFlags.Name = "listViewFlags";
            this.listViewFlags.Selectable = true;
            this.listViewFlags.SelectedTextColor = System.Drawing.Color.White;
            this.listViewFlags.ShowBorder = true;
            this.listViewFlags.ShowFocusRect = false;
            this.listViewFlags.Size = new System.Drawing.Size(758, 412);
            this.listViewFlags.SortType = GlacialComponents.Controls.SortTypes.None;
            this.listViewFlags.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.listViewFlags.TabIndex = 0;
            this.listViewFlags.Text = "glacialList1";
            // 
            // tabPageIdentification
            // 
            this.tabPageIdentification.Controls.Add(this.tabControlIdentification);
            this.tabPageIdentification.Location = new System.Drawing.Point(0, 0);
            this.tabPageIdentification.Name = "tabPageIdentification";
            this.tabPageIdentification.Size = new System.Drawing.Size(772, 466);
            this.tabPageIdentification.TabIndex = 3;
            this.tabPageIdentification.UseVisualStyleBackColor = true;
            // 
            // tabControlIdentification
            // 
            this.tabControlIdentification.Controls.Add(this.tabPageUsers);
            this.tabControlIdentification.Controls.Add(this.tabPagePhoneNumbers);
            this.tabControlIdentification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlIdentification.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlIdentification.ItemSize = new System.Drawing.Size(160, 40);
            this.tabControlIdentification.Location = new System.Drawing.Point(0, 0);
            this.tabControlIdentification.myBackColor = System.Drawing.Color.Silver;
            this.tabControlIdentification.Name = "tabControlIdentification";
            this.tabControlIdentification.SelectedIndex = 0;
            this.tabControlIdentification.Size = new System.Drawing.Size(772, 466);
            this.tabControlIdentification.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlIdentification.TabIndex = 0;
            this.tabControlIdentification.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlIdentification_Deselected);
            // 
            // tabPageUsers
            // 
            this.tabPageUsers.BackColor = System.Drawing.Color.Silver;
            this.tabPageUsers.Controls.Add(this.listViewUsers);
            this.tabPageUsers.Location = new System.Drawing.Point(4, 44);
            this.tabPageUsers.Name = "tabPageUsers";
            this.tabPageUsers.Size = new System.Drawing.Size(764, 418);
            this.tabPageUsers.TabIndex = 0;
            this.tabPageUsers.Text = "Users";
            // 
            // listViewUsers
            // 
            this.listViewUsers.AllowColumnResize = true;
            this.listViewUsers.AllowMultiselect = false;
            this.listViewUsers.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewUsers.AlternatingColors = false;
            this.listViewUsers.AutoHeight = false;
            this.listViewUsers.BackColor = System.Drawing.Color.Silver;
            this.listViewUsers.BackgroundStretchToFit = true;
        }

        #endregion
    }
}

#pragma warning restore 1591
