/*
 * Shows a touch-sized modal dialog listing a synthetic response numbered 0 followed by every
 * configured response, with number, name and description columns. The constructor fills the list
 * and preselects the row whose name matches the given name. Selecting a row shows that response's
 * code lines in the lower list box. The OK and Cancel buttons set DialogResult and close, after
 * which the caller reads the chosen name through GetName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// Represents a dialog box that allows the selection of a Response.
    /// </summary>
    public class FormResponseChooserTouch : Form
    {
        private ListBox listBox1;
        private SplitContainer splitContainer1;
        private GlacialComponents.Controls.GlacialList glacialList1;
        private XCtrls.BitmapButton bitmapButtonOK;
        private XCtrls.BitmapButton bitmapButtonCancel;

        /// <summary>
        /// Uses the service of components to dispose of unmanaged resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch only runs if something
            // else sets it.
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
            GlacialComponents.Controls.GLColumn glacialList1_Column7 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glacialList1_Column8 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glacialList1_Column9 = new GlacialComponents.Controls.GLColumn();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.glacialList1 = new GlacialComponents.Controls.GlacialList();
            this.bitmapButtonOK = new XCtrls.BitmapButton();
            this.bitmapButtonCancel = new XCtrls.BitmapButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.Info;
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(633, 121);
            this.listBox1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.glacialList1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listBox1);
            this.splitContainer1.Size = new System.Drawing.Size(633, 391);
            this.splitContainer1.SplitterDistance = 258;
            this.splitContainer1.TabIndex = 2;
            // 
            // glacialList1
            // 
            this.glacialList1.AllowColumnResize = true;
            this.glacialList1.AllowMultiselect = false;
            this.glacialList1.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialList1.AlternatingColors = false;
            this.glacialList1.AutoHeight = true;
            this.glacialList1.BackColor = System.Drawing.Color.Silver;
            this.glacialList1.BackgroundStretchToFit = true;
            glacialList1_Column7.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialList1_Column7.CheckBoxes = false;
            glacialList1_Column7.ImageIndex = -1;
            glacialList1_Column7.Name = "Column1";
            glacialList1_Column7.NumericSort = true;
            glacialList1_Column7.Text = "No";
            glacialList1_Column7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glacialList1_Column7.Width = 50;
            glacialList1_Column8.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialList1_Column8.CheckBoxes = false;
            glacialList1_Column8.ImageIndex = -1;
            glacialList1_Column8.Name = "Column2";
            glacialList1_Column8.NumericSort = false;
            glacialList1_Column8.Text = "Name";
            glacialList1_Column8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glacialList1_Column8.Width = 180;
            glacialList1_Column9.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialList1_Column9.CheckBoxes = false;
            glacialList1_Column9.ImageIndex = -1;
            glacialList1_Column9.Name = "Column3";
            glacialList1_Column9.NumericSort = false;
            glacialList1_Column9.Text = "Description";
            glacialList1_Column9.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glacialList1_Column9.Width = 500;
            this.glacialList1.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glacialList1_Column7,
            glacialList1_Column8,
            glacialList1_Column9});
            this.glacialList1.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.glacialList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glacialList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glacialList1.FullRowSelect = true;
            this.glacialList1.GridColor = System.Drawing.Color.DarkGray;
            this.glacialList1.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialList1.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialList1.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialList1.HeaderHeight = 22;
            this.glacialList1.HeaderVisible = true;
            this.glacialList1.HeaderWordWrap = false;
            this.glacialList1.HotColumnTracking = false;
            this.glacialList1.HotItemTracking = false;
            this.glacialList1.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialList1.HoverEvents = false;
            this.glacialList1.HoverTime = 1;
            this.glacialList1.ImageList = null;
            this.glacialList1.ItemHeight = 27;
            this.glacialList1.ItemWordWrap = false;
            this.glacialList1.Location = new System.Drawing.Point(0, 0);
            this.glacialList1.Name = "glacialList1";
            this.glacialList1.Selectable = true;
            this.glacialList1.SelectedTextColor = System.Drawing.Color.White;
            this.glacialList1.ShowBorder = true;
            this.glacialList1.ShowFocusRect = false;
            this.glacialList1.Size = new System.Drawing.Size(633, 258);
            this.glacialList1.SortType = GlacialComponents.Controls.SortTypes.QuickSort;
            this.glacialList1.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
            this.glacialList1.TabIndex = 0;
            this.glacialList1.Text = "glacialList1";
            this.glacialList1.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialList1_SelectedIndexChanged);
            // 
            // bitmapButtonOK
            // 
            this.bitmapButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.bitmapButtonOK.BorderColor = System.Drawing.Color.DarkBlue;
            this.bitmapButtonOK.FocusRectangleEnabled = true;
            this.bitmapButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bitmapButtonOK.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.bitmapButtonOK.ImageBorderEnabled = true;
            this.bitmapButtonOK.ImageDropShadow = true;
            this.bitmapButtonOK.ImageFocused = null;
            this.bitmapButtonOK.ImageInactive = null;
            this.bitmapButtonOK.ImageMouseOver = null;
            this.bitmapButtonOK.ImageNormal = null;
            this.bitmapButtonOK.ImagePressed = null;
            this.bitmapButtonOK.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bitmapButtonOK.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bitmapButtonOK.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bitmapButtonOK.Location = new System.Drawing.Point(211, 392);
            this.bitmapButtonOK.Name = "bitmapButtonOK";
            this.bitmapButtonOK.OffsetPressedContent = true;
            this.bitmapButtonOK.Size = new System.Drawing.Size(87, 42);
            this.bitmapButtonOK.StretchImage = false;
            this.bitmapButtonOK.TabIndex = 7;
            this.bitmapButtonOK.Text = "OK";
            this.bitmapButtonOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bitmapButtonOK.TextDropShadow = true;
            this.bitmapButtonOK.Click += new System.EventHandler(this.bitmapButtonOK_Click);
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.bitmapButtonCancel.BorderColor = System.Drawing.Color.DarkBlue;
            this.bitmapButtonCancel.FocusRectangleEnabled = true;
            this.bitmapButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bitmapButtonCancel.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.bitmapButtonCancel.ImageBorderEnabled = true;
            this.bitmapButtonCancel.ImageDropShadow = true;
            this.bitmapButtonCancel.ImageFocused = null;
            this.bitmapButtonCancel.ImageInactive = null;
            this.bitmapButtonCancel.ImageMouseOver = null;
            this.bitmapButtonCancel.ImageNormal = null;
            this.bitmapButtonCancel.ImagePressed = null;
            this.bitmapButtonCancel.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bitmapButtonCancel.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bitmapButtonCancel.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bitmapButtonCancel.Location = new System.Drawing.Point(335, 392);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.OffsetPressedContent = true;
            this.bitmapButtonCancel.Size = new System.Drawing.Size(87, 42);
            this.bitmapButtonCancel.StretchImage = false;
            this.bitmapButtonCancel.TabIndex = 8;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bitmapButtonCancel.TextDropShadow = true;
            this.bitmapButtonCancel.Click += new System.EventHandler(this.bitmapButtonCancel_Click);
            // 
            // FormResponseChooserTouch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(633, 442);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Controls.Add(this.bitmapButtonOK);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormResponseChooserTouch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Response";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Dialog Code

        public FormResponseChooserTouch(Configuration configuration, string name)
        {
            InitializeComponent();

            // List the null response followed by all configured responses.
            List<Response> responses = new List<Response>();
            // The response numbered 0 is always listed first, so the list has at least one row
            // even when configuration.Responses is empty.
            responses.Add(new Response(configuration, 0, "NullResponse"));
            responses.AddRange(configuration.Responses);

            GlacialComponents.Controls.GLItem item;
            foreach (Response response in responses)
            {
                item = new GlacialComponents.Controls.GLItem();
                item.SubItems.Add(response.Number.ToString());
                item.SubItems.Add(response.Name);
                item.SubItems.Add(response.Description);
                // Tag holds the Response itself so the selection handler can cast it back without
                // searching by name.
                item.Tag = response;
                glacialList1.Items.Add(item);
            }

            // Attempt to find the given response and select it.
            for (int idx = 0; idx < glacialList1.Items.Count; idx++ )
            {
                item = glacialList1.Items[idx];
                // SubItems[1] is the Name column, since index 0 holds the number; the match is
                // exact and case-sensitive, the first hit wins, and if none matches nothing is
                // preselected.
                if (item.SubItems[1].Text == name)
                {
                    item.Selected = true;
                    glacialList1.FocusedItem = item;
                    glacialList1.EnsureVisible(idx);
                    break;
                }
            }
        }

        public string GetName()
        {
            // Reads the selection whether OK or Cancel closed the dialog; multiselect is off, so
            // at most one row is selected, and null means none.
            if (glacialList1.SelectedItems.Count > 0) return (glacialList1.SelectedItems[0].SubItems[1].Text);
            return (null);
        }

        #endregion

        private void glacialList1_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            GlacialComponents.Controls.GLItem item = glacialList1.Items[e.ItemIndex];
            Response response = (Response)item.Tag;
            // Clearing first means a response with no ActionSource leaves the box empty instead of
            // showing the previous response's lines.
            listBox1.Items.Clear();
            if (response.ActionSource != null) listBox1.Items.AddRange(response.GetCodeLines(false, true));
        }

        private void bitmapButtonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void bitmapButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
