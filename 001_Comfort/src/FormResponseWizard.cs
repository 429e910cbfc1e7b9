/*
 * Edits the ordered action list of one Response in a modal dialog. The constructor unpacks the
 * response into UnpackedActions, binds that list to the list view and records the first undo
 * checkpoint. Each edit (append, insert, delete, drag, move up or down, property change) changes
 * UnpackedActions in place, refreshes the list view, records an undo checkpoint and calls
 * AdjustUI. Selecting a row puts its action into the property grid, whose DisplayedValuesNeeded
 * handler builds dropdown choices from the configuration. Two fields are shared between handlers:
 * `insert`, set before the new-action menu opens and read by the menu builder and click handlers,
 * and `ucmType`, set on selection and read when listing UCM names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using VisualHint.SmartPropertyGrid;
using System.Xml;

namespace Comfort
{
  public class FormResponseWizard : System.Windows.Forms.Form
  {
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.SplitContainer splitContainer2;
    /// <summary>
    /// Property grid on the right; it edits whichever action is selected in the list, or shows
    /// nothing for Else and EndIf rows.
    /// </summary>
    private Comfort.ComfortPropertyGrid propertyGridAction;
    private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
    private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
    private System.Windows.Forms.ToolStripButton toolStripButtonInsert;
    /// <summary>
    /// The designer fills this menu, but the Opening handler clears it and rebuilds it from the
    /// configuration each time it is shown.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuStripNewAction;
    private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem keypadToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem inputToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem outputToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem announceZoneNameToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cancelEntryDelayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem changeModeautoarmToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem doAlarmTypeReportUserToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem doAlarmTypeReportZoneToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem engineerSignInEnableToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitTerminatorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem counterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem flagToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem doToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem x10ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem getValueToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ifToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem elseToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem smartfitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cBusToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem eIBToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ultiToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem dynaliteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rakoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lutronToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem forceArmToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem forceDSDialoutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem keyswitchArmToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem limitDialoutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem setAuthorisationCodeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem skipAlarmToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem startDoorStationTimerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem startEntryDelayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem stopDSRingerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem unbypassAllToolStripMenuItem;
    /// <summary>
    /// Action list on the left, bound through ObjectList to response.UnpackedActions; row indices
    /// match list indices, and the handlers depend on that.
    /// </summary>
    private Comfort.PropertyListView propertyListViewActions;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
    private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.ToolStripButton toolStripButtonMoveUp;
    private System.Windows.Forms.ToolStripButton toolStripButtonMoveDown;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    /// <summary>
    /// The response being edited; its UnpackedActions list is the working copy that every handler
    /// changes.
    /// </summary>
    private Response response;
    /// <summary>
    /// The response's parent configuration, taken in the constructor; it is the source of every
    /// name list offered in the grid and of the new-action menu.
    /// </summary>
    private Configuration configuration;
    /// <summary>
    /// True when a new action should go before the selected row, false when it should be appended;
    /// the toolbar buttons and a right-click set it before the menu is shown.
    /// </summary>
    private bool insert;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Frees the designer container and the components it owns, which include the property grid
      // and the context menu.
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResponseWizard));
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonMoveUp = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonMoveDown = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.propertyListViewActions = new Comfort.PropertyListView();
      this.propertyGridAction = new Comfort.ComfortPropertyGrid(this.components);
      this.contextMenuStripNewAction = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.securityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.announceZoneNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cancelEntryDelayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.changeModeautoarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doAlarmTypeReportUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doAlarmTypeReportZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.engineerSignInEnableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exitTerminatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.forceArmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.forceDSDialoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.keyswitchArmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.limitDialoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.setAuthorisationCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.skipAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.startDoorStationTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.startEntryDelayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stopDSRingerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.unbypassAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.keypadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.inputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.outputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.counterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.flagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.x10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.getValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ifToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.elseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.smartfitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cBusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.eIBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ultiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.dynaliteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rakoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.lutronToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.toolStrip1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.propertyGridAction)).BeginInit();
      this.contextMenuStripNewAction.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonInsert,
            this.toolStripButtonDelete,
            this.toolStripSeparator1,
            this.toolStripButtonMoveUp,
            this.toolStripButtonMoveDown,
            this.toolStripSeparator2,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(673, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolStripButtonAdd
      // 
      this.toolStripButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAdd.Image")));
      this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonAdd.Name = "toolStripButtonAdd";
      this.toolStripButtonAdd.Size = new System.Drawing.Size(119, 22);
      this.toolStripButtonAdd.Text = "Append new action";
      this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
      // 
      // toolStripButtonInsert
      // 
      this.toolStripButtonInsert.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInsert.Image")));
      this.toolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonInsert.Name = "toolStripButtonInsert";
      this.toolStripButtonInsert.Size = new System.Drawing.Size(111, 22);
      this.toolStripButtonInsert.Text = "Insert new action";
      this.toolStripButtonInsert.ToolTipText = "Insert new action";
      this.toolStripButtonInsert.Click += new System.EventHandler(this.toolStripButtonInsert_Click);
      // 
      // toolStripButtonDelete
      // 
      this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
      this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonDelete.Name = "toolStripButtonDelete";
      this.toolStripButtonDelete.Size = new System.Drawing.Size(90, 22);
      this.toolStripButtonDelete.Text = "Delete action";
      this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonMoveUp
      // 
      this.toolStripButtonMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMoveUp.Image")));
      this.toolStripButtonMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonMoveUp.Name = "toolStripButtonMoveUp";
      this.toolStripButtonMoveUp.Size = new System.Drawing.Size(69, 22);
      this.toolStripButtonMoveUp.Text = "Move Up";
      this.toolStripButtonMoveUp.Click += new System.EventHandler(this.toolStripButtonMoveUp_Click);
      // 
      // toolStripButtonMoveDown
      // 
      this.toolStripButtonMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMoveDown.Image")));
      this.toolStripButtonMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonMoveDown.Name = "toolStripButtonMoveDown";
      this.toolStripButtonMoveDown.Size = new System.Drawing.Size(83, 22);
      this.toolStripButtonMoveDown.Text = "Move Down";
      this.toolStripButtonMoveDown.Click += new System.EventHandler(this.toolStripButtonMoveDown_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonUndo
      // 
      this.toolStripButtonUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUndo.Image")));
      this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonUndo.Name = "toolStripButtonUndo";
      this.toolStripButtonUndo.Size = new System.Drawing.Size(52, 22);
      this.toolStripButtonUndo.Text = "Undo";
      this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
      // 
      // toolStripButtonRedo
      // 
      this.toolStripButtonRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRedo.Image")));
      this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonRedo.Name = "toolStripButtonRedo";
      this.toolStripButtonRedo.Size = new System.Drawing.Size(52, 22);
      this.toolStripButtonRedo.Text = "Redo";
      this.toolStripButtonRedo.Click += new System.EventHandler(this.toolStripButtonRedo_Click);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.Controls.Add(this.splitContainer1);
      this.panel1.Location = new System.Drawing.Point(0, 25);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(673, 275);
      this.panel1.TabIndex = 1;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.propertyGridAction);
      this.splitContainer1.Size = new System.Drawing.Size(673, 275);
      this.splitContainer1.SplitterDistance = 350;
      this.splitContainer1.TabIndex = 0;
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
      this.splitContainer2.Panel1.Controls.Add(this.propertyListViewActions);
      // 
      // splitContainer2.Panel2Collapsed
      // 
      this.splitContainer2.Panel2Collapsed = true;
      this.splitContainer2.Size = new System.Drawing.Size(350, 275);
      this.splitContainer2.SplitterDistance = 190;
      this.splitContainer2.TabIndex = 0;
      // 
      // propertyListViewActions
      // 
      this.propertyListViewActions.AllowDrop = true;
      this.propertyListViewActions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.propertyListViewActions.FullRowSelect = true;
      this.propertyListViewActions.GridLines = true;
      this.propertyListViewActions.HideSelection = false;
      this.propertyListViewActions.Location = new System.Drawing.Point(0, 0);
      this.propertyListViewActions.MultiSelect = false;
      this.propertyListViewActions.Name = "propertyListViewActions";
      this.propertyListViewActions.ObjectList = null;
      this.propertyListViewActions.ShowItemToolTips = true;
      this.propertyListViewActions.Size = new System.Drawing.Size(350, 275);
      this.propertyListViewActions.TabIndex = 0;
      this.propertyListViewActions.UseCompatibleStateImageBehavior = false;
      this.propertyListViewActions.View = System.Windows.Forms.View.Details;
      this.propertyListViewActions.SelectedIndexChanged += new System.EventHandler(this.propertyListViewActions_SelectedIndexChanged);
      this.propertyListViewActions.DragDrop += new System.Windows.Forms.DragEventHandler(this.propertyListViewActions_DragDrop);
      this.propertyListViewActions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.propertyListViewActions_MouseDown);
      this.propertyListViewActions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyListViewActions_KeyDown);
      this.propertyListViewActions.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.propertyListViewActions_ItemDrag);
      this.propertyListViewActions.DragOver += new System.Windows.Forms.DragEventHandler(this.propertyListViewActions_DragOver);
      // 
      // propertyGridAction
      // 
      this.propertyGridAction.AutoCompletionTimerDuration = 50000;
      this.propertyGridAction.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.propertyGridAction.CommentsBackColor = System.Drawing.SystemColors.Info;
      this.propertyGridAction.CommentsHeight = 120;
      this.propertyGridAction.CommentsVisibility = true;
      this.propertyGridAction.Dock = System.Windows.Forms.DockStyle.Fill;
      this.propertyGridAction.LabelColumnWidthRatio = 0.38636363636363635;
      this.propertyGridAction.Location = new System.Drawing.Point(0, 0);
      this.propertyGridAction.Name = "propertyGridAction";
      this.propertyGridAction.NavigationKeyMode = VisualHint.SmartPropertyGrid.PropertyGrid.NavigationKeyModes.Release;
      this.propertyGridAction.ReadOnlyForeColor = System.Drawing.Color.SteelBlue;
      this.propertyGridAction.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.ForeColor;
      this.propertyGridAction.Size = new System.Drawing.Size(319, 275);
      this.propertyGridAction.TabIndex = 0;
      this.propertyGridAction.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.Comments;
      this.propertyGridAction.DisplayedValuesNeeded += new VisualHint.SmartPropertyGrid.PropertyGrid.DisplayedValuesNeededEventHandler(this.propertyGridAction_DisplayedValuesNeeded);
      this.propertyGridAction.PropertyCreated += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyCreatedEventHandler(this.propertyGridAction_PropertyCreated);
      this.propertyGridAction.InPlaceCtrlCreated += new VisualHint.SmartPropertyGrid.PropertyGrid.InPlaceCtrlCreatedEventHandler(this.propertyGridAction_InPlaceCtrlCreated);
      this.propertyGridAction.SelectedObjectChanged += new VisualHint.SmartPropertyGrid.PropertyGrid.SelectedObjectChangedEventHandler(this.propertyGridAction_SelectedObjectChanged);
      this.propertyGridAction.PropertyChanged += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyChangedEventHandler(this.propertyGridAction_PropertyChanged);
      this.propertyGridAction.HyperLinkPropertyClicked += new VisualHint.SmartPropertyGrid.PropertyGrid.HyperLinkPropertyClickedEventHandler(this.propertyGridAction_HyperLinkPropertyClicked);
      // 
      // contextMenuStripNewAction
      // 
      this.contextMenuStripNewAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.securityToolStripMenuItem,
            this.keypadToolStripMenuItem,
            this.inputToolStripMenuItem,
            this.outputToolStripMenuItem,
            this.counterToolStripMenuItem,
            this.flagToolStripMenuItem,
            this.doToolStripMenuItem,
            this.x10ToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.testToolStripMenuItem,
            this.getValueToolStripMenuItem,
            this.exitToolStripMenuItem,
            this.ifToolStripMenuItem,
            this.elseToolStripMenuItem,
            this.smartfitToolStripMenuItem,
            this.cBusToolStripMenuItem,
            this.eIBToolStripMenuItem,
            this.ultiToolStripMenuItem,
            this.dynaliteToolStripMenuItem,
            this.rakoToolStripMenuItem,
            this.lutronToolStripMenuItem});
      this.contextMenuStripNewAction.Name = "contextMenuStripNewAction";
      this.contextMenuStripNewAction.Size = new System.Drawing.Size(129, 466);
      this.contextMenuStripNewAction.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripNewAction_Opening);
      // 
      // securityToolStripMenuItem
      // 
      this.securityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.announceZoneNameToolStripMenuItem,
            this.cancelEntryDelayToolStripMenuItem,
            this.changeModeautoarmToolStripMenuItem,
            this.doAlarmTypeReportUserToolStripMenuItem,
            this.doAlarmTypeReportZoneToolStripMenuItem,
            this.engineerSignInEnableToolStripMenuItem,
            this.exitTerminatorToolStripMenuItem,
            this.forceArmToolStripMenuItem,
            this.forceDSDialoutToolStripMenuItem,
            this.keyswitchArmToolStripMenuItem,
            this.limitDialoutToolStripMenuItem,
            this.setAuthorisationCodeToolStripMenuItem,
            this.skipAlarmToolStripMenuItem,
            this.startDoorStationTimerToolStripMenuItem,
            this.startEntryDelayToolStripMenuItem,
            this.stopDSRingerToolStripMenuItem,
            this.unbypassAllToolStripMenuItem});
      this.securityToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("securityToolStripMenuItem.Image")));
      this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
      this.securityToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.securityToolStripMenuItem.Text = "Security";
      // 
      // announceZoneNameToolStripMenuItem
      // 
      this.announceZoneNameToolStripMenuItem.Name = "announceZoneNameToolStripMenuItem";
      this.announceZoneNameToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.announceZoneNameToolStripMenuItem.Text = "SayZoneName";
      // 
      // cancelEntryDelayToolStripMenuItem
      // 
      this.cancelEntryDelayToolStripMenuItem.Name = "cancelEntryDelayToolStripMenuItem";
      this.cancelEntryDelayToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.cancelEntryDelayToolStripMenuItem.Text = "CancelEntryDelay";
      // 
      // changeModeautoarmToolStripMenuItem
      // 
      this.changeModeautoarmToolStripMenuItem.Name = "changeModeautoarmToolStripMenuItem";
      this.changeModeautoarmToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.changeModeautoarmToolStripMenuItem.Text = "ChangeMode";
      // 
      // doAlarmTypeReportUserToolStripMenuItem
      // 
      this.doAlarmTypeReportUserToolStripMenuItem.Name = "doAlarmTypeReportUserToolStripMenuItem";
      this.doAlarmTypeReportUserToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.doAlarmTypeReportUserToolStripMenuItem.Text = "AlarmTypeUser";
      // 
      // doAlarmTypeReportZoneToolStripMenuItem
      // 
      this.doAlarmTypeReportZoneToolStripMenuItem.Name = "doAlarmTypeReportZoneToolStripMenuItem";
      this.doAlarmTypeReportZoneToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.doAlarmTypeReportZoneToolStripMenuItem.Text = "AlarmTypeZone";
      // 
      // engineerSignInEnableToolStripMenuItem
      // 
      this.engineerSignInEnableToolStripMenuItem.Name = "engineerSignInEnableToolStripMenuItem";
      this.engineerSignInEnableToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.engineerSignInEnableToolStripMenuItem.Text = "EnableEngineer";
      // 
      // exitTerminatorToolStripMenuItem
      // 
      this.exitTerminatorToolStripMenuItem.Name = "exitTerminatorToolStripMenuItem";
      this.exitTerminatorToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.exitTerminatorToolStripMenuItem.Text = "ExitTerminator";
      // 
      // forceArmToolStripMenuItem
      // 
      this.forceArmToolStripMenuItem.Name = "forceArmToolStripMenuItem";
      this.forceArmToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.forceArmToolStripMenuItem.Text = "ForceArm";
      // 
      // forceDSDialoutToolStripMenuItem
      // 
      this.forceDSDialoutToolStripMenuItem.Name = "forceDSDialoutToolStripMenuItem";
      this.forceDSDialoutToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.forceDSDialoutToolStripMenuItem.Text = "ForceDSDialout";
      // 
      // keyswitchArmToolStripMenuItem
      // 
      this.keyswitchArmToolStripMenuItem.Name = "keyswitchArmToolStripMenuItem";
      this.keyswitchArmToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.keyswitchArmToolStripMenuItem.Text = "KeyswitchArm";
      // 
      // limitDialoutToolStripMenuItem
      // 
      this.limitDialoutToolStripMenuItem.Name = "limitDialoutToolStripMenuItem";
      this.limitDialoutToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.limitDialoutToolStripMenuItem.Text = "LimitDialout";
      // 
      // setAuthorisationCodeToolStripMenuItem
      // 
      this.setAuthorisationCodeToolStripMenuItem.Name = "setAuthorisationCodeToolStripMenuItem";
      this.setAuthorisationCodeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.setAuthorisationCodeToolStripMenuItem.Text = "SetAuthorisationCode";
      // 
      // skipAlarmToolStripMenuItem
      // 
      this.skipAlarmToolStripMenuItem.Name = "skipAlarmToolStripMenuItem";
      this.skipAlarmToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.skipAlarmToolStripMenuItem.Text = "SkipAlarm";
      // 
      // startDoorStationTimerToolStripMenuItem
      // 
      this.startDoorStationTimerToolStripMenuItem.Name = "startDoorStationTimerToolStripMenuItem";
      this.startDoorStationTimerToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.startDoorStationTimerToolStripMenuItem.Text = "StartDoorStationTimer";
      // 
      // startEntryDelayToolStripMenuItem
      // 
      this.startEntryDelayToolStripMenuItem.Name = "startEntryDelayToolStripMenuItem";
      this.startEntryDelayToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.startEntryDelayToolStripMenuItem.Text = "StartEntryDelay";
      // 
      // stopDSRingerToolStripMenuItem
      // 
      this.stopDSRingerToolStripMenuItem.Name = "stopDSRingerToolStripMenuItem";
      this.stopDSRingerToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.stopDSRingerToolStripMenuItem.Text = "StopDSRinger";
      // 
      // unbypassAllToolStripMenuItem
      // 
      this.unbypassAllToolStripMenuItem.Name = "unbypassAllToolStripMenuItem";
      this.unbypassAllToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
      this.unbypassAllToolStripMenuItem.Text = "UnbypassAll";
      // 
      // keypadToolStripMenuItem
      // 
      this.keypadToolStripMenuItem.Name = "keypadToolStripMenuItem";
      this.keypadToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.keypadToolStripMenuItem.Text = "Keypad";
      // 
      // inputToolStripMenuItem
      // 
      this.inputToolStripMenuItem.Name = "inputToolStripMenuItem";
      this.inputToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.inputToolStripMenuItem.Text = "Input";
      // 
      // outputToolStripMenuItem
      // 
      this.outputToolStripMenuItem.Name = "outputToolStripMenuItem";
      this.outputToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.outputToolStripMenuItem.Text = "Output";
      // 
      // counterToolStripMenuItem
      // 
      this.counterToolStripMenuItem.Name = "counterToolStripMenuItem";
      this.counterToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.counterToolStripMenuItem.Text = "Counter";
      // 
      // flagToolStripMenuItem
      // 
      this.flagToolStripMenuItem.Name = "flagToolStripMenuItem";
      this.flagToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.flagToolStripMenuItem.Text = "Flag";
      // 
      // doToolStripMenuItem
      // 
      this.doToolStripMenuItem.Name = "doToolStripMenuItem";
      this.doToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.doToolStripMenuItem.Text = "Do";
      // 
      // x10ToolStripMenuItem
      // 
      this.x10ToolStripMenuItem.Name = "x10ToolStripMenuItem";
      this.x10ToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.x10ToolStripMenuItem.Text = "X10";
      // 
      // controlToolStripMenuItem
      // 
      this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
      this.controlToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.controlToolStripMenuItem.Text = "Control";
      // 
      // testToolStripMenuItem
      // 
      this.testToolStripMenuItem.Name = "testToolStripMenuItem";
      this.testToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.testToolStripMenuItem.Text = "Test";
      // 
      // getValueToolStripMenuItem
      // 
      this.getValueToolStripMenuItem.Name = "getValueToolStripMenuItem";
      this.getValueToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.getValueToolStripMenuItem.Text = "GetValue";
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      // 
      // ifToolStripMenuItem
      // 
      this.ifToolStripMenuItem.Name = "ifToolStripMenuItem";
      this.ifToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.ifToolStripMenuItem.Text = "If";
      // 
      // elseToolStripMenuItem
      // 
      this.elseToolStripMenuItem.Name = "elseToolStripMenuItem";
      this.elseToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.elseToolStripMenuItem.Text = "Else";
      // 
      // smartfitToolStripMenuItem
      // 
      this.smartfitToolStripMenuItem.Name = "smartfitToolStripMenuItem";
      this.smartfitToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.smartfitToolStripMenuItem.Text = "Smartfit";
      // 
      // cBusToolStripMenuItem
      // 
      this.cBusToolStripMenuItem.Name = "cBusToolStripMenuItem";
      this.cBusToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.cBusToolStripMenuItem.Text = "CBus";
      // 
      // eIBToolStripMenuItem
      // 
      this.eIBToolStripMenuItem.Name = "eIBToolStripMenuItem";
      this.eIBToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.eIBToolStripMenuItem.Text = "EIB";
      // 
      // ultiToolStripMenuItem
      // 
      this.ultiToolStripMenuItem.Name = "ultiToolStripMenuItem";
      this.ultiToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.ultiToolStripMenuItem.Text = "Ulti";
      // 
      // dynaliteToolStripMenuItem
      // 
      this.dynaliteToolStripMenuItem.Name = "dynaliteToolStripMenuItem";
      this.dynaliteToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.dynaliteToolStripMenuItem.Text = "Dynalite";
      // 
      // rakoToolStripMenuItem
      // 
      this.rakoToolStripMenuItem.Name = "rakoToolStripMenuItem";
      this.rakoToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.rakoToolStripMenuItem.Text = "Rako";
      // 
      // lutronToolStripMenuItem
      // 
      this.lutronToolStripMenuItem.Name = "lutronToolStripMenuItem";
      this.lutronToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
      this.lutronToolStripMenuItem.Text = "Lutron";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(268, 306);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(55, 22);
      this.buttonOK.TabIndex = 2;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(349, 306);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(55, 22);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.RestoreDirectory = true;
      // 
      // FormResponseWizard
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(673, 333);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.toolStrip1);
      this.Name = "FormResponseWizard";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FormResponseWizard";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResponseWizard_FormClosing);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.propertyGridAction)).EndInit();
      this.contextMenuStripNewAction.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// UCM family of the selected action; it is reset to General on every selection change and
    /// limits the UcmName dropdown to UCMs of that family.
    /// </summary>
    private UCM.UcmType ucmType = UCM.UcmType.General;
    /// <summary>
    /// Holds snapshots of the response; a checkpoint is taken after each edit so that Undo and Redo
    /// can swap the whole action list back.
    /// </summary>
    private ResponseUndoManager undoManager = new ResponseUndoManager();

    /// <summary>
    /// Fields are set before InitializeComponent because the designer hooks events that read them.
    /// Unpack must run before the list is bound. Selecting the first row raises
    /// SelectedIndexChanged, which loads the grid and calls AdjustUI. The undo history is cleared
    /// and seeded last, so the first snapshot is the unedited list.
    /// </summary>
    public FormResponseWizard(Response response)
    {
      this.response = response;
      this.configuration = response.Parent;

      InitializeComponent();

      propertyListViewActions.GridLines = false;          // Comfort 3.2.2:  Use gid lines inconsistent and ugly in .NET4.  Confirm actions.  
      // Caption shows the response's name and description, for example "Name: Description".
      this.Text = String.Format("{0}: {1}", response.Name, response.Description);
      this.response.Unpack();
      propertyListViewActions.ObjectList = this.response.UnpackedActions;
      if (propertyListViewActions.Items.Count > 0) propertyListViewActions.Items[0].Selected = true;
      // Runs after InitializeComponent because it sets the form size and the splitter position of
      // designer-created controls.
      RestorePageLayout();
      undoManager.ResetUndo();
      undoManager.CheckPoint(response);
    }

    /// <summary>
    /// The button's DialogResult is OK, so the form closes after this handler; Pack writes the
    /// edited list back into the response. Cancel has no handler, so Pack is not called on that
    /// path.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      response.Pack();
    }

    /// <summary>
    /// Rebuilds ActionSource from response.Actions, not from UnpackedActions, so it reflects the
    /// edits only once Pack has run on the OK path.
    /// </summary>
    public Response GetResponse()
    {
      response.ActionSource = Response.ToSource(response.Actions, configuration);
      return response;
    }
    /// <summary>
    /// Keeps the grid and the UCM filter in step with the selected row; when nothing is selected
    /// the grid keeps its previous object.
    /// </summary>
    private void propertyListViewActions_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Reset first so that a non-UCM action, or no selection, does not keep the previous row's
      // UCM family.
      ucmType = UCM.UcmType.General;
      if (propertyListViewActions.SelectedItems.Count > 0)
      {
        ListViewItem item = propertyListViewActions.SelectedItems[0];
        ResponseAction action = (ResponseAction)item.Tag;
        // The action is given the configuration before it reaches the grid, so its properties can
        // resolve names against it.
        action.Configuration = configuration;
        if (action is ActionCbus) ucmType = UCM.UcmType.CBus;
        else if (action is ActionDynalite) ucmType = UCM.UcmType.Dynalite;
        else if (action is ActionEib) ucmType = UCM.UcmType.KNX;
        else if (action is ActionHdl) ucmType = UCM.UcmType.HDL;
        else if (action is ActionLutron) ucmType = UCM.UcmType.Lutron;
        else if (action is ActionRako) ucmType = UCM.UcmType.Rako;
        else if (action is ActionSmartfit) ucmType = UCM.UcmType.Smartfit;
        else if (action is ActionUlti) ucmType = UCM.UcmType.Ulti;
        else if (action is ActionZwave) ucmType = UCM.UcmType.ZWave;
        else if (action is ActionEnOcean) ucmType = UCM.UcmType.EnOcean;
        else if (action is ActionVelbus) ucmType = UCM.UcmType.Velbus;

        if (action is ResponseElse || action is ResponseEndIf) propertyGridAction.SelectedObject = null;
        else propertyGridAction.SelectedObject = action;
      }
      AdjustUI();
    }
    /// <summary>
    /// Only ordinary actions can be dragged; If, Else and EndIf rows have no drag, so blocks are
    /// never broken up by dragging. The ListViewItem itself is the drag data.
    /// </summary>
    private void propertyListViewActions_ItemDrag(object sender, ItemDragEventArgs e)
    {
      ListViewItem item = (ListViewItem)e.Item;
      ResponseAction action = (ResponseAction)item.Tag;
      if (action is ResponseIf || action is ResponseElse || action is ResponseEndIf) return;
      propertyListViewActions.DoDragDrop(item, DragDropEffects.Move);
    }
    /// <summary>
    /// Refuses the drop over the dragged row itself; any other spot, including empty space below
    /// the rows, allows a move. Data that is not a ListViewItem gives null and no effect.
    /// </summary>
    private void propertyListViewActions_DragOver(object sender, DragEventArgs e)
    {
      ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
      Point p = propertyListViewActions.PointToClient(new Point(e.X, e.Y));
      ListViewItem itemOver = propertyListViewActions.GetItemAt(p.X, p.Y);
      e.Effect = DragDropEffects.None;
      if (itemOver == item) return;
      if (item != null)
      {
        e.Effect = DragDropEffects.Move;
      }
    }
    /// <summary>
    /// Moves the dragged action in UnpackedActions. item.Index and itemOver.Index still hold
    /// positions from before the removal because the list view is not refreshed until the end.
    /// </summary>
    private void propertyListViewActions_DragDrop(object sender, DragEventArgs e)
    {
      ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
      ResponseAction action = response.UnpackedActions[item.Index];
      response.UnpackedActions.RemoveAt(item.Index);

      Point p = propertyListViewActions.PointToClient(new Point(e.X, e.Y));
      ListViewItem itemOver = propertyListViewActions.GetItemAt(p.X, p.Y);

      // Dropping on empty space appends the action at the end of the list.
      if (itemOver == null)
      {
        response.UnpackedActions.Add(action);
      }
      else
      {
        int nIndex = itemOver.Index;
        // Removing the source shifts later rows up by one. For example, in [A,B,C,D,E] dragging B
        // (1) onto E (4) gives [A,C,D,E], then index 3, so [A,C,D,B,E]; dragging E onto B inserts
        // at 1, giving [A,E,B,C,D]. In both cases the action lands just before the row it was
        // dropped on.
        if (item.Index < nIndex) nIndex--;

        response.UnpackedActions.Insert(nIndex, action);
      }
      // Indents are worked out again for the new order, since the move may carry the action into
      // or out of an If block.
      response.AdjustIndents();
      undoManager.CheckPoint(response);
      propertyListViewActions.UpdateList();
      AdjustUI();
    }
    private void propertyGridAction_InPlaceCtrlCreated(object sender, InPlaceCtrlCreatedEventArgs e)
    {
      // Removing before adding keeps the handler from being attached twice if the grid reports the
      // same in-place control again.
      e.InPlaceCtrl.KeyDown -= new KeyEventHandler(propertyGridAction_KeyDown);
      e.InPlaceCtrl.KeyDown += new KeyEventHandler(propertyGridAction_KeyDown);
    }
    /// <summary>
    /// On Delete, any selected grid property whose name contains "Response" is set to the value
    /// "NullResponse".
    /// </summary>
    private void ResponseName_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        PropertyEnumerator enumerator = propertyGridAction.SelectedPropertyEnumerator;
        if (enumerator.Property.Name.Contains("Response")) enumerator.Property.Value.SetValue("NullResponse");
      }
    }
    /// <summary>
    /// Copies the If's Combination text into each of its conditions' ListCombination whenever an If
    /// is loaded into the grid.
    /// </summary>
    private void propertyGridAction_SelectedObjectChanged(object sender, SelectedObjectChangedEventArgs e)
    {
      if (propertyGridAction.SelectedObject is ResponseIf)
      {
        ResponseIf rif = (ResponseIf)propertyGridAction.SelectedObject;
        foreach (ResponseCondition cond in rif.Conditions)
        {
          cond.ListCombination = rif.Combination.ToString();
        }
      }
    }
    /// <summary>
    /// Handles each edit made in the grid. A change to Combination, which only a ResponseIf shows
    /// here, is copied into all of its conditions.
    /// </summary>
    private void propertyGridAction_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyEnum.Property.Name == "Combination")
      {
        ResponseIf rif = (ResponseIf)propertyGridAction.SelectedObject;
        foreach (ResponseCondition cond in rif.Conditions)
        {
          cond.ListCombination = rif.Combination.ToString();
        }
      }
      // Saves values, sorting and view mode before RefreshProperties and restores them after, so
      // the refresh does not reset the grid layout the user sees.
      object states = propertyGridAction.SavePropertiesStates(
             VisualHint.SmartPropertyGrid.PropertyGrid.PropertyStateFlags.Value | VisualHint.SmartPropertyGrid.PropertyGrid.PropertyStateFlags.SortingMode |
             VisualHint.SmartPropertyGrid.PropertyGrid.PropertyStateFlags.ViewMode);
      propertyGridAction.RefreshProperties();
      propertyGridAction.RestorePropertiesStates(states);
      // Redraws only the selected row so its text shows the edited property.
      if (propertyListViewActions.SelectedIndices.Count > 0) propertyListViewActions.UpdateRow(propertyListViewActions.SelectedIndices[0]);

      // Every single property edit becomes its own undo step.
      undoManager.CheckPoint(response);
      AdjustUI();
    }
    /// <summary>
    /// Fills the dropdown for the property being edited, chosen by the property's name. Branches
    /// are tested in order and the first match wins. Several use substring, prefix or suffix tests,
    /// so a more specific test must stay above a looser one. For example "SourceCounterName" also
    /// ends with "CounterName" and must be checked first. A property that matches no branch keeps
    /// the grid's default values.
    /// </summary>
    private void propertyGridAction_DisplayedValuesNeeded(object sender, DisplayedValuesNeededEventArgs e)
    {
      List<String> DisplayedValuesList = new List<string>();
      if (e.PropertyEnum.Property.Name == "OutputName")
      {
        // Configured outputs plus two special entries, sorted together, so the special entries
        // fall among the output names in alphabetical order.
        DisplayedValuesList.AddRange( ConfigListItem.GetNameList(configuration.Outputs,false,true) );
        DisplayedValuesList.Add(SR.GetString("NullOutput"));
        DisplayedValuesList.Add(SR.GetString("LastActionOutput"));
        DisplayedValuesList.Sort();
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "ReminderDestinationName")
      {
        // Destination names come in the order the DestinationNames collection enumerates its
        // values; no sorting is done.
        foreach (String text in ActionPlayReminder.DestinationNames.Values)
        {
          String s = text;
          DisplayedValuesList.Add(s);
        }

        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "OpenDoorDestinationName")
      {
        foreach (String text in ActionOpenDoor.DestinationNames.Values)
        {
          String s = text;
          DisplayedValuesList.Add(s);
        }

        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "GotoKeypadMenu")
      {
        DisplayedValuesList.AddRange(Enum.GetNames(typeof(ResponseAction.KeypadMenu)));
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "KeypadSelection")
      {
        // Values are chars, not strings: the ten digits and '*', eleven entries in all.
        e.DisplayedValues = new object[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '*' };
      }
      else if (e.PropertyEnum.Property.Name == "SecurityMode")
      {
        DisplayedValuesList.AddRange(Enum.GetNames(typeof(ResponseAction.ActionSecurityMode)));
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "UcmName")
      {
        // Lists only UCMs of the selected action's family, taken from ucmType; a KNX selection
        // also lists UCMs typed EIB.
        foreach (UCM ucm in configuration.UCMs)
        {
          if (ucm.Type == ucmType || (ucm.Type == UCM.UcmType.EIB && ucmType == UCM.UcmType.KNX))
            DisplayedValuesList.Add(ucm.Name);
        }
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("Response")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Responses.ToArray(),true,true);
      }
      else if (e.PropertyEnum.Property.Name == "SirenTypeName")
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.SirenTypes, false, true);
      }
      else if (e.PropertyEnum.Property.Name == "SoundTypeName")
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.SoundTypes, false, true);
      }
      else if (e.PropertyEnum.Property.Name == "ZoneName")
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Zones, false, true);
      }
      else if (e.PropertyEnum.Property.Name == "ZoneScsName")
      {
        // Zones come first, then the SCS RIO responses, with no sorting across the two lists.
        DisplayedValuesList.AddRange(ConfigListItem.GetNameList(configuration.Zones, false, true));
        DisplayedValuesList.AddRange(ConfigListItem.GetNameList(configuration.ScsRioResponses, false, true));
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name == "ZoneTypeName")
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.ZoneTypes, true, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("AlarmType")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.AlarmTypes, false, true);
      }
      else if (e.PropertyEnum.Property.Name.EndsWith("SourceCounterName"))
      {
        // Lists counters that are not already destinations of this copy, so a counter cannot be
        // both source and destination. This assumes the selected object is an ActionCopyCounters.
        ActionCopyCounters ccounters = (ActionCopyCounters)propertyGridAction.SelectedObject;
        foreach (String text in ConfigListItem.GetNameList(configuration.Counters, false, true))
        {
          String s = text;
          if (!ccounters.DestinationCounterNames.Names.Contains(s)) DisplayedValuesList.Add(s);
        }
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name.EndsWith("CounterName"))
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Counters, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("ReminderName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Reminders, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("TimeProgramName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.TimePrograms, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("FlagName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Flags, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("TimerName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.Timers, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("SensorName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.SensorResponses, false, true);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("IrTxName")>=0)
      {
        // Only IR transmitters with DeviceSpecified set are offered, sorted by name.
        foreach (IrTx irtx in configuration.IrTxs)
        {
          if (irtx.DeviceSpecified) DisplayedValuesList.Add(irtx.Name);
        }
        DisplayedValuesList.Sort();
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("X10TxName")>=0)
      {
        e.DisplayedValues = ConfigListItem.GetNameList(configuration.X10Txs,false,false);
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("DstAdjustment")>=0)
      {
        e.DisplayedValues = new string[2] { "+1", "-1" };
      }
      else if (e.PropertyEnum.Property.Name.IndexOf("LutronScene")>=0)
      {
        // Seventeen char values, '0' to '9' then 'A' to 'G'.
        e.DisplayedValues = new object[17] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                                          'A', 'B', 'C', 'D', 'E', 'F', 'G' };
      }
      else if (e.PropertyEnum.Property.Name.StartsWith("Zone")
               && e.PropertyEnum.Property.Name.EndsWith("Intensity"))
      {
        DisplayedValuesList.Add("*");
        for (int n=0; n<128; n++)
        {
          DisplayedValuesList.Add(n.ToString());
        }
        e.DisplayedValues = DisplayedValuesList.ToArray();
      }
      else if (e.PropertyEnum.Property.Name.StartsWith("PhraseWord"))
      {
        e.DisplayedValues = configuration.Vocabulary.GetWordList();
      }
      else if (e.PropertyEnum.Property.Name.StartsWith("VelbusAction"))
      {
        // Commands depend on the Velbus module type of the selected action. Undefined is treated
        // as a blind module, and a module type with no branch gives an empty list.
        ActionVelbus av = (ActionVelbus)propertyGridAction.SelectedObject;

        List<object> displayedvalues = new List<object>();

        if (av.ModuleType == UcmVelbus.ModuleType.Undefined || av.ModuleType==UcmVelbus.ModuleType.VMB2BL)
        {
          displayedvalues.Add(ActionVelbus.VelbusBlindCommand.SwitchBlindOff);
          displayedvalues.Add(ActionVelbus.VelbusBlindCommand.SwitchBlindUp);
          displayedvalues.Add(ActionVelbus.VelbusBlindCommand.SwitchBlindDown);
        }
        else if (av.ModuleType == UcmVelbus.ModuleType.VMB1DM)
        {
          displayedvalues.Add(ActionVelbus.VelbusDimmerCommand.SetDimValue);
          displayedvalues.Add(ActionVelbus.VelbusDimmerCommand.StartDimmerTimer);
        }
        else if (av.ModuleType == UcmVelbus.ModuleType.VMB1RY || av.ModuleType == UcmVelbus.ModuleType.VMB4RY)
        {
          displayedvalues.Add(ActionVelbus.VelbusRelayCommand.SwitchRelayOff);
          displayedvalues.Add(ActionVelbus.VelbusRelayCommand.SwitchRelayOn);
          displayedvalues.Add(ActionVelbus.VelbusRelayCommand.StartRelayTimer);
          displayedvalues.Add(ActionVelbus.VelbusRelayCommand.StartRelayBlinkingTimer);
        }
        else if (av.ModuleType == UcmVelbus.ModuleType.VMB4PD || av.ModuleType == UcmVelbus.ModuleType.VMB6IN
                   || av.ModuleType == UcmVelbus.ModuleType.VMB8PB)
        {
          displayedvalues.Add(ActionVelbus.VelbusLedCommand.ClearLED);
          displayedvalues.Add(ActionVelbus.VelbusLedCommand.SetLED);
          displayedvalues.Add(ActionVelbus.VelbusLedCommand.SlowBlinkLED);
          displayedvalues.Add(ActionVelbus.VelbusLedCommand.FastBlinkLED);
          displayedvalues.Add(ActionVelbus.VelbusLedCommand.VFastBlinkLED);
        }
        else if (av.ModuleType == UcmVelbus.ModuleType.VMB1TS)
        {
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SetHeatingMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SetCoolingMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SwitchComfortMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SwitchDayMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SwitchNightMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SwitchSafeMode);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SetSensorZone);
          displayedvalues.Add(ActionVelbus.VelbusTempCommand.SetTemp);
        }

        e.DisplayedValues = displayedvalues.ToArray();
      }

    }
    /// <summary>
    /// Ctrl+Tab inside a grid editor returns focus to the action list and moves the selection to
    /// the next row, so the user can step through actions from the keyboard.
    /// </summary>
    private void propertyGridAction_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Tab)
      {
        this.propertyListViewActions.Focus();
        if (propertyListViewActions.SelectedIndices.Count>0 &&
            propertyListViewActions.SelectedIndices[0] < propertyListViewActions.Items.Count-1)
        {
          // MultiSelect is off, so selecting the next row drops the old one; SelectedIndices[0] on
          // the next line is therefore the new row, which then gets focus. On the last row only
          // the focus moves.
          propertyListViewActions.Items[propertyListViewActions.SelectedIndices[0] + 1].Selected = true;
          propertyListViewActions.Items[propertyListViewActions.SelectedIndices[0]].Focused = true;
        }
        // Marked handled so the grid does not also act on the Tab key.
        e.Handled = true;
      }
    }
    private void toolStripButtonAdd_Click(object sender, EventArgs e)
    {
      // Append mode: a new action chosen from the menu goes to the end of the list.
      insert = false;
      WizardContextMenu();
    }
    private void toolStripButtonInsert_Click(object sender, EventArgs e)
    {
      // Insert mode: a new action goes before the selected row; AdjustUI only enables this button
      // when a row is selected.
      insert = true;
      WizardContextMenu();
    }
    /// <summary>
    /// Deletes the selected row. Deleting an If or an Else also handles its whole block. An EndIf
    /// cannot be deleted on its own, and that early return skips the checkpoint and AdjustUI.
    /// </summary>
    private void toolStripButtonDelete_Click(object sender, EventArgs e)
    {
      if (propertyListViewActions.SelectedItems.Count > 0)
      {
        ListViewItem item = propertyListViewActions.SelectedItems[0];
        ResponseAction action = (ResponseAction)item.Tag;
        if (action is ResponseEndIf) return;

        int nIndex = item.Index;
        if (action is ResponseIf)
        {
          ResponseIf responseIf = (ResponseIf)action;
          ResponseEndIf endif = null;
          int iEndIf = 0;
          // Scans forward through the list view rows, which mirror UnpackedActions, for the EndIf
          // owned by this If. If there is none the delete is abandoned.
          for (int n2 = nIndex; n2 < propertyListViewActions.Items.Count; n2++)
          {
            endif = propertyListViewActions.Items[n2].Tag as ResponseEndIf;
            if (endif != null && endif.Owner == responseIf)
            {
              iEndIf = n2;
              break;
            }
            endif = null;
          }
          if (endif==null) return;

          bool retainChildren = false;
          // The user is asked only when at least one row lies between the If and its EndIf (that
          // row may be just an Else). Yes keeps the body rows; No deletes them.
          if (iEndIf - item.Index > 1)
          {
            retainChildren = MessageBox.Show(SR.GetString("ConfirmRetainChildActions"), SR.GetString("DeleteIf"), MessageBoxButtons.YesNo)
                            == DialogResult.Yes;
          }

          // The If's indent is saved before it is removed, so kept body rows can be raised to that
          // level.
          int indent = response.UnpackedActions[nIndex].Indent;
          response.UnpackedActions.RemoveAt(nIndex);

          // After the If is removed, nIndex points at the next row. Each step either removes the
          // row at nIndex or moves past it, so the loop ends at the EndIf. For example, [If, A,
          // Else, B, EndIf] with rows kept becomes [A, B], both at the If's indent. The Else owned
          // by this If is always removed.
          while (response.UnpackedActions[nIndex]!=endif)
          {
            if (response.UnpackedActions[nIndex] is ResponseElse 
                  && ((ResponseElse)response.UnpackedActions[nIndex]).Owner==responseIf)
            {
              response.UnpackedActions.RemoveAt(nIndex);
            }
            else if (retainChildren)
            {
              response.UnpackedActions[nIndex].Indent = indent;
              nIndex++;
            }
            else
            {
              response.UnpackedActions.RemoveAt(nIndex);
            }
          }

          // The loop stops on the owning EndIf, so this removes it and leaves nIndex on the row
          // that followed the block.
          response.UnpackedActions.RemoveAt(nIndex);
        }
        else if (action is ResponseElse)
        {
          // Deleting an Else looks up the EndIf of the If that owns it and removes only the Else
          // branch.
          ResponseIf responseIf = ((ResponseElse)action).Owner;
          ResponseEndIf endif = null;
          int iEndIf = 0;
          for (int n2 = nIndex; n2 < propertyListViewActions.Items.Count; n2++)
          {
            endif = propertyListViewActions.Items[n2].Tag as ResponseEndIf;
            if (endif != null && endif.Owner == responseIf)
            {
              iEndIf = n2;
              break;
            }
            endif = null;
          }
          if (endif == null) return;

          bool retainChildren = false;
          if (iEndIf - item.Index > 1)
          {
            retainChildren = MessageBox.Show(SR.GetString("ConfirmRetainElseChildActions"), SR.GetString("DeleteIf"), MessageBoxButtons.YesNo)
                            == DialogResult.Yes;
          }

          int indent = response.UnpackedActions[nIndex].Indent;
          response.UnpackedActions.RemoveAt(nIndex);

          // Kept rows after the Else keep their indent, so they join the If branch. The EndIf is
          // not removed.
          while (response.UnpackedActions[nIndex] != endif)
          {
            if (retainChildren)
            {
              nIndex++;
            }
            else
            {
              response.UnpackedActions.RemoveAt(nIndex);
            }
          }
        }
        else
        {
          response.UnpackedActions.RemoveAt(nIndex);
        }

        propertyListViewActions.UpdateList();
        // Selects the row now at the deleted position, or the last row if the delete removed the
        // tail. An empty list gives -1, so nothing is selected and the grid is cleared.
        if (nIndex >= propertyListViewActions.Items.Count) nIndex = propertyListViewActions.Items.Count - 1;
        if (nIndex>=0) propertyListViewActions.Items[nIndex].Selected = true;
        if (response.UnpackedActions.Count == 0) propertyGridAction.SelectedObject = null;
      }
      // A checkpoint is taken even when no row was selected.
      undoManager.CheckPoint(response);
      AdjustUI();
    }
    private void propertyListViewActions_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Delete:
          // The Delete key goes through the toolbar handler, so keyboard and button deletes follow
          // the same rules.
          toolStripButtonDelete_Click(sender, null);
          e.Handled = true;
          break;
        case Keys.Tab:
          if (e.Control)
          {
            this.propertyGridAction.Focus();
            // Ctrl+Tab in the list moves into the grid and selects the property after
            // FirstProperty.
            this.propertyGridAction.SelectAndFocusProperty(this.propertyGridAction.FirstProperty.MoveNext(), true);
          }
          break;
      }
    }
    /// <summary>
    /// Places the new-action menu just under the point where the new row will go. Showing the menu
    /// raises Opening, which rebuilds its items.
    /// </summary>
    private void WizardContextMenu()
    {
      Point screenLocation;
      ListViewItem item;
      if (insert && propertyListViewActions.SelectedItems.Count > 0)
      {
        item = propertyListViewActions.SelectedItems[0];
        // In insert mode the menu opens next to the selected row, 50 pixels right and 4 down from
        // its position.
        screenLocation = item.Position;
        screenLocation.Offset(50, 4);
      }
      else if (propertyListViewActions.Items.Count > 0)
      {
        item = propertyListViewActions.Items[propertyListViewActions.Items.Count - 1];
        screenLocation = item.Position;
        // Otherwise it opens one row height below the last row, and that row is scrolled into view
        // first.
        screenLocation.Offset(50, item.Bounds.Height+4);
        item.EnsureVisible();
      }
      else
      {
        // With an empty list it opens near the list's own Location.
        screenLocation = propertyListViewActions.Location;
        screenLocation.Offset(50, 4);
      }

      // Positions above are in list client coordinates; Show needs screen coordinates.
      screenLocation = propertyListViewActions.PointToScreen(screenLocation);
      contextMenuStripNewAction.Show(screenLocation);
    }
    /// <summary>
    /// Sets the toolbar buttons from the selection and the undo state. Move Up and Move Down are
    /// only enabled for an ordinary action that is not already at that end of the list. Delete is
    /// enabled for any selected row except an EndIf. Insert needs a selected row. The Add button is
    /// never changed here.
    /// </summary>
    private void AdjustUI()
    {
      bool bSelected = propertyListViewActions.SelectedItems.Count > 0;
      bool bAdd = bSelected;
      toolStripButtonMoveDown.Enabled = false;
      toolStripButtonMoveUp.Enabled = false;
      if (bSelected)
      {
        ResponseAction action = (ResponseAction)propertyListViewActions.SelectedItems[0].Tag;
        if (action is ResponseEndIf) bAdd = false;
        if (!(action is ResponseIf || action is ResponseElse || action is ResponseEndIf))
        {
          int nIndex = propertyListViewActions.SelectedIndices[0];
          if (nIndex > 0)
            toolStripButtonMoveUp.Enabled = true;
          if (nIndex < propertyListViewActions.Items.Count-1)
            toolStripButtonMoveDown.Enabled = true;
        }
      }
      toolStripButtonDelete.Enabled = bAdd;
      toolStripButtonInsert.Enabled = bSelected;
      toolStripButtonUndo.Enabled = undoManager.CanUndo();
      toolStripButtonRedo.Enabled = undoManager.CanRedo();
    }
    /// <summary>
    /// Right-clicking a row selects it and opens the menu in insert mode; right-clicking empty
    /// space does nothing.
    /// </summary>
    private void propertyListViewActions_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        ListViewItem item = propertyListViewActions.GetItemAt(e.X, e.Y);
        if (item != null)
        {
          item.Selected = true;
          insert = true;
          contextMenuStripNewAction.Show(propertyListViewActions, new Point(e.X, e.Y));
        }
      }
    }

    /// <summary>
    /// Rebuilds the whole menu on every opening. Each item's Tag holds a new action instance, and
    /// that exact instance is inserted when clicked, so rebuilding keeps one object from being
    /// inserted twice.
    /// </summary>
    private void contextMenuStripNewAction_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      contextMenuStripNewAction.Items.Clear();
      // Each ActionList key becomes a submenu, and each type name under it becomes an item. The
      // type is looked up by name and built through its public parameterless constructor, only to
      // get its description id and serve as the Tag.
      foreach (var pair in configuration.ActionList)
      {
        ToolStripMenuItem menuitem = new ToolStripMenuItem(pair.Key);
        contextMenuStripNewAction.Items.Add(menuitem);
        foreach (string text in pair.Value)
        {
          String s = text;
          Type t = ResponseAction.GetResponseActionType(s);
          System.Reflection.ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
          ResponseAction action = (ResponseAction)constructor.Invoke(new object[] { });

          String descriptionId = action.GetDescriptionId();
          ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
          item.Tag = action;
          item.ToolTipText = SR.GetString("_" + descriptionId, 80);
          menuitem.DropDownItems.Add(item);
        }
      }

      String cBusUcmName = null;
      String dynaliteUcmName = null;
      String eibUcmName = null;
      String hdlUcmName = null;
      String lutronUcmName = null;
      String rakoUcmName = null;
      String smartfitUcmName = null;
      String ultiUcmName = null;
      String zwaveUcmName = null;
      String enoceanUcmName = null;
      String velbusUcmName = null;
      // Only the first UCM of each family is used, and KNX and EIB UCMs share one slot. Each found
      // family adds one pre-filled action to a "UCM" submenu.
      foreach (UCM ucm in configuration.UCMs)
      {
        if (ucm.Type == UCM.UcmType.CBus && cBusUcmName == null) cBusUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Dynalite && dynaliteUcmName == null) dynaliteUcmName = ucm.Name;
        else if ((ucm.Type == UCM.UcmType.KNX || ucm.Type == UCM.UcmType.EIB) && eibUcmName == null) eibUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.HDL && hdlUcmName == null) hdlUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Lutron && lutronUcmName == null) lutronUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Rako && rakoUcmName == null) rakoUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Smartfit && smartfitUcmName == null) smartfitUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Ulti && ultiUcmName == null) ultiUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.ZWave && zwaveUcmName == null) zwaveUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.EnOcean && enoceanUcmName == null) enoceanUcmName = ucm.Name;
        else if (ucm.Type == UCM.UcmType.Velbus && velbusUcmName == null) velbusUcmName = ucm.Name;
      }
      ToolStripMenuItem mmenuitem = new ToolStripMenuItem("UCM");
      if (cBusUcmName != null)
      {
        ActionCbus action = new ActionCbus();
        // Configuration is set before GetDescriptionId and before UcmName is filled in, in the
        // same order for each UCM action below.
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = cBusUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Cbus", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (dynaliteUcmName != null)
      {
        ActionDynalite action = new ActionDynalite();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = dynaliteUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Dynalite", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (eibUcmName != null)
      {
        ActionEib action = new ActionEib();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = eibUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Eib", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (hdlUcmName != null)
      {
        ActionHdl action = new ActionHdl();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = hdlUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Hdl", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (lutronUcmName != null)
      {
        ActionLutron action = new ActionLutron();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = lutronUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Lutron", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (rakoUcmName != null)
      {
        ActionRako action = new ActionRako();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = rakoUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Rako", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (smartfitUcmName != null)
      {
        ActionSmartfit action = new ActionSmartfit();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = smartfitUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Smartfit", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (ultiUcmName != null)
      {
        ActionUlti action = new ActionUlti();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = ultiUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Ulti", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (velbusUcmName != null)
      {
        ActionVelbus action = new ActionVelbus();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = velbusUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Velbus", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (zwaveUcmName != null)
      {
        ActionZwave action = new ActionZwave();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = zwaveUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_Zwave", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      if (enoceanUcmName != null)
      {
        ActionEnOcean action = new ActionEnOcean();
        action.Configuration = configuration;
        String descriptionId = action.GetDescriptionId();
        action.UcmName = enoceanUcmName;
        ToolStripMenuItem item = new ToolStripMenuItem(SR.GetString(descriptionId), null, new EventHandler(this.contextMenuStripNewAction_Click));
        item.Tag = action;
        item.ToolTipText = SR.GetString("_EnOcean", 80);
        mmenuitem.DropDownItems.Add(item);
      }
      // The UCM submenu is added only if at least one family was found.
      if (mmenuitem.DropDownItems.Count>0)
        contextMenuStripNewAction.Items.Add(mmenuitem);

      contextMenuStripNewAction.Items.Add(new ToolStripSeparator());

      ResponseIf rif = new ResponseIf();
      ToolStripMenuItem ifitem = new ToolStripMenuItem(SR.GetString("If"), null, new EventHandler(this.contextMenuStripNewIf_Click));
      // If is tagged with a string rather than an action; its click handler builds the If and
      // EndIf pair itself.
      ifitem.Tag = "ResponseIf";
      ifitem.ToolTipText = SR.GetString("_If", 80);
      contextMenuStripNewAction.Items.Add(ifitem);

      // Else is offered only in insert mode, when the selected row is inside an If branch that has
      // no Else yet. The target indent is the enclosing If's: an EndIf row's own indent, otherwise
      // the selected row's indent minus IndentSize.
      int indent;
      if (insert && propertyListViewActions.SelectedItems.Count > 0)
      {
        ResponseAction action = (ResponseAction)propertyListViewActions.SelectedItems[0].Tag;
        if (action is ResponseEndIf) indent = action.Indent; else indent = action.Indent - Response.IndentSize;

        bool fElse = false;
        // Scanning back from the selected row: an Else at that indent means the branch is already
        // an Else branch; reaching the If first marks it as a candidate.
        for (int n = propertyListViewActions.SelectedIndices[0]; n >= 0; n--)
        {
          action = (ResponseAction)propertyListViewActions.Items[n].Tag;
          if (action is ResponseElse && action.Indent == indent) { fElse = false; break; }
          if (action is ResponseIf && action.Indent == indent) { fElse = true; break; }
        }
        if (fElse)
        {
          fElse = false;
          // Scanning forward: an Else at that indent means the If already has one; reaching the
          // EndIf first confirms the Else can be offered. For example, in [If, A, EndIf],
          // selecting A or the EndIf offers Else.
          for (int n = propertyListViewActions.SelectedIndices[0]; n < propertyListViewActions.Items.Count; n++)
          {
            action = (ResponseAction)propertyListViewActions.Items[n].Tag;
            if (action is ResponseElse && action.Indent == indent) { fElse = false; break; }
            if (action is ResponseEndIf && action.Indent == indent) { fElse = true; break; }
          }
        }

        if (fElse)
        {
          ToolStripMenuItem elseitem = new ToolStripMenuItem(SR.GetString("Else"), null, new EventHandler(this.contextMenuStripNewElse_Click));
          elseitem.Tag = "ResponseElse";
          elseitem.ToolTipText = SR.GetString("_Else", 80);
          contextMenuStripNewAction.Items.Add(elseitem);
        }
      }
    }
    /// <summary>
    /// Adds the action held in the clicked item's Tag to the list and makes it the current row.
    /// </summary>
    private void contextMenuStripNewAction_Click(Object sender, EventArgs e)
    {
      ResponseAction action = (ResponseAction)((ToolStripMenuItem)sender).Tag;
      action.Configuration = configuration;

      int nIndex;
      if (insert && propertyListViewActions.SelectedItems.Count > 0)
      {
        ResponseAction OldAction = (ResponseAction)propertyListViewActions.SelectedItems[0].Tag;
        action.Indent = OldAction.Indent;
        // Inserted before the selected row at that row's indent. Before an Else or an EndIf it
        // goes one level deeper, so it ends up inside the branch those rows close.
        if (OldAction is ResponseElse || OldAction is ResponseEndIf) action.Indent += Response.IndentSize;
        nIndex = propertyListViewActions.SelectedIndices[0];
        response.UnpackedActions.Insert(nIndex, action);
      }
      else
      {
        response.UnpackedActions.Add(action);
        // When appending, Items.Count read before UpdateList is the index of the new last row. The
        // indent is not changed on this path.
        nIndex = propertyListViewActions.Items.Count;
      }
      propertyListViewActions.UpdateList();
      // Selecting the row raises SelectedIndexChanged, which loads the new action into the grid;
      // focus then goes to the property after FirstProperty.
      propertyListViewActions.Items[nIndex].Selected = true;
      propertyGridAction.SelectProperty(propertyGridAction.FirstProperty.MoveNext());
      propertyGridAction.Focus();
      undoManager.CheckPoint(response);
      AdjustUI();
    }

    /// <summary>
    /// Asks for conditions first; cancelling, or confirming with no conditions, leaves the list
    /// unchanged.
    /// </summary>
    private void contextMenuStripNewIf_Click(Object sender, EventArgs e)
    {
      FormConditions f = new FormConditions(configuration);
      f.Conditions = new List<ResponseCondition>();
      if (f.ShowDialog() != DialogResult.OK) return;
      List<ResponseCondition> conditions = f.Conditions;
      if (conditions.Count == 0) return;
      ResponseIf rif = new ResponseIf();
      rif.Configuration = configuration;
      rif.Conditions.AddRange(conditions.ToArray());
      // The EndIf is created with this If as its owner. The delete and Else handlers find block
      // ends through that link.
      ResponseEndIf endif = new ResponseEndIf(rif);

      int n;
      if (insert && propertyListViewActions.SelectedItems.Count > 0)
      {
        ResponseAction action = (ResponseAction)propertyListViewActions.SelectedItems[0].Tag;
        rif.Indent = action.Indent;
        // Same indent rule as a plain action. The If and EndIf are inserted next to each other at
        // one indent, with an empty body.
        if (action is ResponseElse || action is ResponseEndIf) rif.Indent += Response.IndentSize;
        endif.Indent = rif.Indent;
        n = propertyListViewActions.SelectedIndices[0];
        response.UnpackedActions.Insert(n, rif);
        response.UnpackedActions.Insert(n + 1, endif);
      }
      else
      {
        response.UnpackedActions.Add(rif);
        response.UnpackedActions.Add(endif);
        n = propertyListViewActions.Items.Count;
      }
      propertyListViewActions.UpdateList();
      // Selects the new EndIf, so a following Insert goes before it, one level deeper, inside the
      // new block.
      propertyListViewActions.Items[n+1].Selected = true;
      propertyGridAction.SelectProperty(propertyGridAction.FirstProperty.MoveNext());
      propertyGridAction.Focus();
      undoManager.CheckPoint(response);
      AdjustUI();
    }

    /// <summary>
    /// Inserts an Else before the selected row, owned by the nearest If above it at the enclosing
    /// indent, as worked out when the menu was built.
    /// </summary>
    private void contextMenuStripNewElse_Click(Object sender, EventArgs e)
    {
      if (propertyListViewActions.SelectedItems.Count == 0) return;
      ResponseAction selected = (ResponseAction)propertyListViewActions.SelectedItems[0].Tag;
      int indent = (selected is ResponseEndIf) ? selected.Indent : selected.Indent - Response.IndentSize;
      for (int n = propertyListViewActions.SelectedIndices[0]; n >= 0; n--)
      {
        if (propertyListViewActions.Items[n].Tag is ResponseIf && ((ResponseAction)propertyListViewActions.Items[n].Tag).Indent == indent)
        {
          ResponseIf rif = (ResponseIf)propertyListViewActions.Items[n].Tag;
          ResponseElse elseAction = new ResponseElse(rif);
          elseAction.Indent = rif.Indent;
          int k = propertyListViewActions.SelectedIndices[0];
          response.UnpackedActions.Insert(k, elseAction);
          propertyListViewActions.UpdateList();
          // The Else takes index k, so k+1 is the row that was selected before, now one row lower.
          propertyListViewActions.Items[k+1].Selected = true;
          break;
        }
      }
      // A checkpoint is taken even when no matching If was found and nothing was inserted.
      undoManager.CheckPoint(response);
      AdjustUI();
    }
    /// <summary>
    /// Swaps the selected action with the one above it. AdjustUI disables this for If, Else and
    /// EndIf rows, but the method does not check that itself.
    /// </summary>
    private void toolStripButtonMoveUp_Click(object sender, EventArgs e)
    {
      if (propertyListViewActions.SelectedItems.Count == 0) return;
      ListViewItem item = propertyListViewActions.SelectedItems[0];
      int n = item.Index;
      int nDest = n - 1;
      if (nDest < 0) return;
      ResponseAction action = response.UnpackedActions[n];
      response.UnpackedActions.RemoveAt(n);
      response.UnpackedActions.Insert(nDest, action);

      // Indents are worked out again because the move may cross an If, Else or EndIf boundary.
      response.AdjustIndents();

      undoManager.CheckPoint(response);

      propertyListViewActions.UpdateList();
      propertyListViewActions.Items[nDest].Selected = true;
      AdjustUI();
    }
    /// <summary>
    /// Moves the selected action down one place. For example, in [A,B,C] moving B (1) removes it to
    /// give [A,C]; nDest is 2, beyond the last index 1, so B is appended, giving [A,C,B]. AdjustUI
    /// disables the button on the last row.
    /// </summary>
    private void toolStripButtonMoveDown_Click(object sender, EventArgs e)
    {
      if (propertyListViewActions.SelectedItems.Count == 0) return;
      ListViewItem item = propertyListViewActions.SelectedItems[0];
      int n = item.Index;
      int nDest = n + 1;
      ResponseAction action = response.UnpackedActions[n];
      response.UnpackedActions.RemoveAt(n);
      if (nDest > response.UnpackedActions.Count-1)
        response.UnpackedActions.Add(action);
      else
        response.UnpackedActions.Insert(nDest, action);

      response.AdjustIndents();

      undoManager.CheckPoint(response);
      propertyListViewActions.UpdateList();
      propertyListViewActions.Items[nDest].Selected = true;
      AdjustUI();
    }
    /// <summary>
    /// Swaps in the action list from the previous snapshot and binds it again; the selection
    /// returns to the first row. No checkpoint is taken here.
    /// </summary>
    private void toolStripButtonUndo_Click(object sender, EventArgs e)
    {
      response.UnpackedActions = undoManager.Undo().UnpackedActions;
      propertyListViewActions.ObjectList = response.UnpackedActions;
      if (propertyListViewActions.Items.Count > 0) propertyListViewActions.Items[0].Selected = true;
      AdjustUI();
    }

    /// <summary>
    /// Same as Undo, but moves forward one snapshot.
    /// </summary>
    private void toolStripButtonRedo_Click(object sender, EventArgs e)
    {
      response.UnpackedActions = undoManager.Redo().UnpackedActions;
      propertyListViewActions.ObjectList = response.UnpackedActions;
      if (propertyListViewActions.Items.Count > 0) propertyListViewActions.Items[0].Selected = true;
      AdjustUI();
    }

    /// <summary>
    /// Adjusts properties as the grid creates them. The first property gets the action's long
    /// description as its comment.
    /// </summary>
    private void propertyGridAction_PropertyCreated(object sender, PropertyCreatedEventArgs e)
    {
      if (e.PropertyEnum == propertyGridAction.FirstProperty)
      {
        ResponseAction action = (ResponseAction)propertyGridAction.SelectedObject;
        e.PropertyEnum.Property.Comment = SR.GetString("_" + action.GetDescriptionId());
      }
      else if (propertyGridAction.SelectedObject is ActionEnOcean && e.PropertyEnum.Property.Name == "Description")
      {
        // For an EnOcean action, a link to load values from an EnOcean configuration file is added
        // after the first displayed property.
        PropertyEnumerator en = propertyGridAction.AppendHyperLinkProperty(
                          propertyGridAction.FirstDisplayedProperty,
                          1000,
                          SR.GetString("LoadFromEnOceanConfiguration"),
                          SR.GetString("_LoadFromEnOceanConfiguration"));
      }
      else if (propertyGridAction.SelectedObject is ActionVelbus && e.PropertyEnum.Property.Name == "Channel")
      {
        // Limits Channel to 1 up to the module's channel count: 2 for VMB2BL, 4 for VMB4RY or
        // VMB4PD, 6 for VMB6IN, 8 for VMB8PB, and 1 for any other type.
        ActionVelbus action = (ActionVelbus)propertyGridAction.SelectedObject;
        Byte maxChannel = 1;
        if      (action.ModuleType == UcmVelbus.ModuleType.VMB2BL) maxChannel = 2;
        else if (action.ModuleType == UcmVelbus.ModuleType.VMB4RY || action.ModuleType == UcmVelbus.ModuleType.VMB4PD) maxChannel = 4;
        else if (action.ModuleType == UcmVelbus.ModuleType.VMB6IN) maxChannel = 6;
        else if (action.ModuleType == UcmVelbus.ModuleType.VMB8PB) maxChannel = 8;

        e.PropertyEnum.Property.Value.Validator = new PropertyValidatorMinMax((byte)1, (byte)maxChannel);
      }

    }

    private void propertyGridAction_HyperLinkPropertyClicked(object sender, PropertyHyperLinkClickedEventArgs e)
    {
      // The link is recognised by its display text, so it must match the text used when it was
      // added.
      if (e.PropertyEnum.Property.DisplayName == SR.GetString("LoadFromEnOceanConfiguration"))
      {
        LoadFromEnOceanConfiguration();
      }
    }

    /// <summary>
    /// Reads an EnOcean configuration file chosen by the user, lets the user pick a module and
    /// copies its index and type into the selected EnOcean action.
    /// </summary>
    private void LoadFromEnOceanConfiguration()
    {
      openFileDialog1.Title = SR.GetString("SelectEnOceanFile");
      openFileDialog1.Filter = SR.GetString("FilterEnocean");
      if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

      XmlDocument doc = new XmlDocument();
      // With no XmlResolver, external resources such as DTDs are not fetched while loading.
      doc.XmlResolver = null;
      try
      {
        doc.Load(openFileDialog1.FileName);
      }
      catch (Exception e2)
      {
        // A file that cannot be read or parsed is reported and nothing changes.
        Util.ReportException(String.Format("Failed to load {0}", openFileDialog1.FileName), e2);
        return;
      }
      try
      {
        XmlNode node = doc.DocumentElement;
        // The root must be Enoceanconfig and every child must be Config. Any other child, such as
        // a comment node, or a missing attribute or bad Index, fails the whole load with the
        // invalid-format message.
        if (node.Name != "Enoceanconfig") { throw new Exception("No Enoceanconfig node"); }
        Dictionary<String, EnOceanModule> modules = new Dictionary<String, EnOceanModule>();

        EnOceanModule module;
        String s;
        foreach (XmlNode node2 in node.ChildNodes)
        {
          if (node2.Name != "Config") throw new Exception("No Config node");
          module = new EnOceanModule();
          module.Index = int.Parse(node2.Attributes["Index"].Value);
          module.EnoceanID = node2.Attributes["EnoceanID"].Value;
          s = node2.Attributes["EnoceanRRT"].Value;
          // Only the four known types are kept; a module of any other type is skipped.
          if (s == "RPS") module.ModuleType = ActionEnOcean.EnOceanType.PTM;
          else if (s == "HRC") module.ModuleType = ActionEnOcean.EnOceanType.CTM;
          else if (s == "1BS") module.ModuleType = ActionEnOcean.EnOceanType.STM1;
          else if (s == "4BS") module.ModuleType = ActionEnOcean.EnOceanType.STM4;
          else continue;

          // Keyed by EnoceanID, so a later entry with the same ID replaces the earlier one.
          modules[module.EnoceanID] = module;
        }

        FormSelectEnOceanModule form = new FormSelectEnOceanModule(modules);
        if (form.ShowDialog() == DialogResult.OK)
        {
          module = form.GetModule();
          if (module != null)
          {
            // The link only exists for EnOcean actions, so the selected object is an
            // ActionEnOcean. In an unchecked context the byte cast keeps only the low 8 bits, so
            // 300 becomes 44.
            ActionEnOcean action = (ActionEnOcean)propertyGridAction.SelectedObject;
            action.ID = (byte)module.Index;
            action.IdType = module.ModuleType;
            propertyGridAction.RefreshProperties();
          }
        }
      }
      catch(Exception e2)
      {
        MessageBox.Show(String.Format("Invalid format in {0}", openFileDialog1.FileName));
      }
    }

    private void FormResponseWizard_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Layout is saved on every close, whether through OK or Cancel.
      SavePageLayout();
    }

    /// <summary>
    /// Saves four comma-separated numbers under the key "ResponseWizard": form height, form width,
    /// right panel width and comment-area height, for example "400,700,320,120". RestorePageLayout
    /// reads them back in the same order.
    /// </summary>
    private void SavePageLayout()
    {
      // save page layout in settings
      System.Text.StringBuilder pageLayout = new System.Text.StringBuilder();
      pageLayout.Append(this.Height.ToString());
      pageLayout.Append(",");
      pageLayout.Append(this.Width.ToString());
      pageLayout.Append(",");
      pageLayout.Append(splitContainer1.Panel2.Width.ToString());
      pageLayout.Append(",");
      pageLayout.Append(this.propertyGridAction.CommentsHeight.ToString());
      Settings settings = new Settings();
      // Settings with no PageLayouts dictionary yet get an empty one before the entry is written.
      if (settings.PageLayouts == null) settings.PageLayouts = new SerializableDictionary<String, String>();
      settings.PageLayouts["ResponseWizard"] = pageLayout.ToString();
      settings.Save();
    }

    /// <summary>
    /// Reads the saved layout back. The third value is the right panel's width, at least 150, and
    /// it sets the splitter from the container's current width. For example, with width 673 a
    /// stored 320 gives 353 and a stored 100 gives 523. Any failure, such as a missing entry, too
    /// few values or a bad number, is swallowed, and values already applied stay applied.
    /// </summary>
    private void RestorePageLayout()
    {
      // restore page layout from settings
      try
      {
        Settings settings = new Settings();
        String pageLayout = settings.PageLayouts["ResponseWizard"];
        string[] elements = pageLayout.Split(new char[1] { ',' });
        this.Height = int.Parse(elements[0]);
        this.Width = int.Parse(elements[1]);
        int commentsWidth = int.Parse(elements[2]);
        if (commentsWidth < 150) commentsWidth = 150;
        splitContainer1.SplitterDistance = splitContainer1.Width - commentsWidth;
        this.propertyGridAction.CommentsHeight = int.Parse(elements[3]);
      }
      catch { };
    }

  }
}
