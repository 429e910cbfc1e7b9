/*
 * Configures list columns, the intercom and message tabs, and wires their buttons to click
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using GlacialComponents.Controls;

namespace WizComfort
{
    public partial class FormTouch1 : System.Windows.Forms.Form
    {

/// <summary>
/// The fifteen columns are split six, five and four across the users, phone numbers and holidays
/// lists.
/// </summary>
private void InitializeComponentPart4()
		{
			GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn5 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn6 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn7 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn8 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn9 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn10 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn11 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn12 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn13 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn14 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn15 = new GlacialComponents.Controls.GLColumn();
			// 
			// listViewUsers
			// 
			glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = false;
			glColumn1.ImageIndex = -1;
			glColumn1.Name = "Column1";
			glColumn1.NumericSort = false;
			glColumn1.Text = "No";
			glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn1.Width = 50;
			glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Name = "Column2";
			glColumn2.NumericSort = false;
			glColumn2.Text = "Name";
			glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn2.Width = 160;
			glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn3.CheckBoxes = false;
			glColumn3.ImageIndex = -1;
			glColumn3.Name = "Column3";
			glColumn3.NumericSort = false;
			glColumn3.Text = "Sign-In Code";
			glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn3.Width = 130;
			glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn4.CheckBoxes = false;
			glColumn4.ImageIndex = -1;
			glColumn4.Name = "ColumnRecord";
			glColumn4.NumericSort = false;
			glColumn4.Text = "";
			glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn4.Width = 150;
			glColumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn5.CheckBoxes = false;
			glColumn5.ImageIndex = -1;
			glColumn5.Name = "ColumnEdit";
			glColumn5.NumericSort = false;
			glColumn5.Text = "";
			glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn5.Width = 100;
			glColumn6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn6.CheckBoxes = false;
			glColumn6.ImageIndex = -1;
			glColumn6.Name = "ColumnDelete";
			glColumn6.NumericSort = false;
			glColumn6.Text = "";
			glColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn6.Width = 100;
			this.listViewUsers.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																				glColumn1,
																				glColumn2,
																				glColumn3,
																				glColumn4,
																				glColumn5,
																				glColumn6});
			this.listViewUsers.ControlStyle = GlacialComponents.Controls.GLControlStyles.SingleBorder;		
			this.listViewUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewUsers.FullRowSelect = true;
			this.listViewUsers.GridColor = System.Drawing.Color.DarkGray;
			this.listViewUsers.GridLines = GlacialComponents.Controls.GLGridLines.None;
			this.listViewUsers.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.Solid;
			this.listViewUsers.GridTypes = GlacialComponents.Controls.GLGridTypes.Horizontal;
			this.listViewUsers.HeaderHeight = 32;
			this.listViewUsers.HeaderVisible = true;
			this.listViewUsers.HeaderWordWrap = false;
			this.listViewUsers.HotColumnTracking = false;
			this.listViewUsers.HotItemTracking = false;
			this.listViewUsers.HotTrackingColor = System.Drawing.Color.LightGray;
			this.listViewUsers.HoverEvents = false;
			this.listViewUsers.HoverTime = 1;
			this.listViewUsers.ImageList = null;
			this.listViewUsers.ItemHeight = 33;
			this.listViewUsers.ItemWordWrap = false;
			this.listViewUsers.Location = new System.Drawing.Point(0, 0);
			this.listViewUsers.Name = "listViewUsers";
			this.listViewUsers.Selectable = true;
			this.listViewUsers.SelectedTextColor = System.Drawing.Color.White;
			this.listViewUsers.ShowBorder = true;
			this.listViewUsers.ShowFocusRect = false;
			this.listViewUsers.Size = new System.Drawing.Size(764, 418);
			this.listViewUsers.SortType = GlacialComponents.Controls.SortTypes.None;
			this.listViewUsers.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
			this.listViewUsers.TabIndex = 0;
			this.listViewUsers.Text = "glacialList1";
			this.listViewUsers.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewUsers_SelectedIndexChanged);
			// 
			// tabPagePhoneNumbers
			// 
			this.tabPagePhoneNumbers.BackColor = System.Drawing.Color.Silver;
			this.tabPagePhoneNumbers.Controls.Add(this.buttonDialTest);
			this.tabPagePhoneNumbers.Controls.Add(this.listViewPhoneNumbers);
			this.tabPagePhoneNumbers.Location = new System.Drawing.Point(4, 44);
			this.tabPagePhoneNumbers.Name = "tabPagePhoneNumbers";
			this.tabPagePhoneNumbers.Size = new System.Drawing.Size(764, 418);
			this.tabPagePhoneNumbers.TabIndex = 1;
			this.tabPagePhoneNumbers.Text = "Phone Numbers";
			// 
			// buttonDialTest
			// 
			this.buttonDialTest.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDialTest.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonDialTest.FocusRectangleEnabled = true;
			this.buttonDialTest.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDialTest.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonDialTest.ImageBorderEnabled = true;
			this.buttonDialTest.ImageDropShadow = true;
			this.buttonDialTest.ImageFocused = null;
			this.buttonDialTest.ImageInactive = null;
			this.buttonDialTest.ImageMouseOver = null;
			this.buttonDialTest.ImageNormal = null;
			this.buttonDialTest.ImagePressed = null;
			this.buttonDialTest.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonDialTest.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonDialTest.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonDialTest.Location = new System.Drawing.Point(659, 367);
			this.buttonDialTest.Name = "buttonDialTest";
			this.buttonDialTest.OffsetPressedContent = true;
			this.buttonDialTest.Size = new System.Drawing.Size(97, 40);
			this.buttonDialTest.StretchImage = false;
			this.buttonDialTest.TabIndex = 2;
			this.buttonDialTest.Text = "Dial Test";
			this.buttonDialTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDialTest.TextDropShadow = true;
			this.buttonDialTest.Click += new System.EventHandler(this.buttonDialTest_Click);
			// 
			// listViewPhoneNumbers
			// 
			this.listViewPhoneNumbers.AllowColumnResize = true;
			this.listViewPhoneNumbers.AllowMultiselect = false;
			this.listViewPhoneNumbers.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.listViewPhoneNumbers.AlternatingColors = false;
			this.listViewPhoneNumbers.AutoHeight = false;
			this.listViewPhoneNumbers.BackColor = System.Drawing.Color.Silver;
			this.listViewPhoneNumbers.BackgroundStretchToFit = true;
			glColumn7.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn7.CheckBoxes = false;
			glColumn7.ImageIndex = -1;
			glColumn7.Name = "Column3";
			glColumn7.NumericSort = false;
			glColumn7.Text = "No";
			glColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn7.Width = 50;
			glColumn8.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn8.CheckBoxes = false;
			glColumn8.ImageIndex = -1;
			glColumn8.Name = "Column4";
			glColumn8.NumericSort = false;
			glColumn8.Text = "Name";
			glColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn8.Width = 200;
			glColumn9.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn9.CheckBoxes = false;
			glColumn9.ImageIndex = -1;
			glColumn9.Name = "Column5";
			glColumn9.NumericSort = false;
			glColumn9.Text = "Type";
			glColumn9.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn9.Width = 100;
			glColumn10.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn10.CheckBoxes = false;
			glColumn10.ImageIndex = -1;
			glColumn10.Name = "Column6";
			glColumn10.NumericSort = false;
			glColumn10.Text = "Phone Number";
			glColumn10.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn10.Width = 150;
			glColumn11.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn11.CheckBoxes = false;
			glColumn11.ImageIndex = -1;
			glColumn11.Name = "Column2";
			glColumn11.NumericSort = false;
			glColumn11.Text = "";
			glColumn11.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn11.Width = 100;
			this.listViewPhoneNumbers.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																				glColumn7,
																				glColumn8,
																				glColumn9,
																				glColumn10,
																				glColumn11});
			this.listViewPhoneNumbers.ControlStyle = GlacialComponents.Controls.GLControlStyles.SingleBorder;		
			this.listViewPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Left;
			this.listViewPhoneNumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewPhoneNumbers.FullRowSelect = true;
			this.listViewPhoneNumbers.GridColor = System.Drawing.Color.DarkGray;
			this.listViewPhoneNumbers.GridLines = GlacialComponents.Controls.GLGridLines.None;
			this.listViewPhoneNumbers.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.Solid;
			this.listViewPhoneNumbers.GridTypes = GlacialComponents.Controls.GLGridTypes.Horizontal;
			this.listViewPhoneNumbers.HeaderHeight = 32;
			this.listViewPhoneNumbers.HeaderVisible = true;
			this.listViewPhoneNumbers.HeaderWordWrap = false;
			this.listViewPhoneNumbers.HotColumnTracking = false;
			this.listViewPhoneNumbers.HotItemTracking = false;
			this.listViewPhoneNumbers.HotTrackingColor = System.Drawing.Color.LightGray;
			this.listViewPhoneNumbers.HoverEvents = false;
			this.listViewPhoneNumbers.HoverTime = 1;
			this.listViewPhoneNumbers.ImageList = null;
			this.listViewPhoneNumbers.ItemHeight = 33;
			this.listViewPhoneNumbers.ItemWordWrap = false;
			this.listViewPhoneNumbers.Location = new System.Drawing.Point(0, 0);
			this.listViewPhoneNumbers.Name = "listViewPhoneNumbers";
			this.listViewPhoneNumbers.Selectable = true;
			this.listViewPhoneNumbers.SelectedTextColor = System.Drawing.Color.White;
			this.listViewPhoneNumbers.ShowBorder = true;
			this.listViewPhoneNumbers.ShowFocusRect = false;
			this.listViewPhoneNumbers.Size = new System.Drawing.Size(650, 418);
			this.listViewPhoneNumbers.SortType = GlacialComponents.Controls.SortTypes.None;
			this.listViewPhoneNumbers.SuperFlatHeaderColor = System.Drawing.Color.DarkGray;
			this.listViewPhoneNumbers.TabIndex = 0;
			this.listViewPhoneNumbers.Text = "glacialList1";
			this.listViewPhoneNumbers.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.listViewPhoneNumbers_SelectedIndexChanged);
			// 
			// tabPageCommunication
			// 
			this.tabPageCommunication.Controls.Add(this.tabControlCommunication);
			this.tabPageCommunication.Location = new System.Drawing.Point(0,0); 
			this.tabPageCommunication.Name = "tabPageCommunication";
			this.tabPageCommunication.Size = new System.Drawing.Size(772, 466);
			this.tabPageCommunication.TabIndex = 11;
			this.tabPageCommunication.Text = "tabPage1";
			this.tabPageCommunication.UseVisualStyleBackColor = true;
			// 
			// tabControlCommunication
			// 
			this.tabControlCommunication.myBackColor = System.Drawing.SystemColors.Control;
			this.tabControlCommunication.Controls.Add(this.tabPageIntercom);
			this.tabControlCommunication.Controls.Add(this.tabPageMessages);
			this.tabControlCommunication.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlCommunication.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControlCommunication.ItemSize = new System.Drawing.Size(120, 40);
			this.tabControlCommunication.Location = new System.Drawing.Point(0, 0);
			this.tabControlCommunication.Name = "tabControlCommunication";
			this.tabControlCommunication.SelectedIndex = 0;
			this.tabControlCommunication.Size = new System.Drawing.Size(772, 466);
			this.tabControlCommunication.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControlCommunication.TabIndex = 0;
			// 
			// tabPageIntercom
			// 
			this.tabPageIntercom.BackColor = System.Drawing.Color.Silver;
			this.tabPageIntercom.Controls.Add(this.panel3);
			this.tabPageIntercom.Controls.Add(this.buttonTalk);
			this.tabPageIntercom.Controls.Add(this.comboBoxIntercom);
			this.tabPageIntercom.Location = new System.Drawing.Point(4, 44);
			this.tabPageIntercom.Name = "tabPageIntercom";
			this.tabPageIntercom.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIntercom.Size = new System.Drawing.Size(764, 418);
			this.tabPageIntercom.TabIndex = 1;
			this.tabPageIntercom.Text = "Intercom";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.labelCameras);
			this.panel3.Controls.Add(this.tabControlCameras);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(200, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(561, 412);
			this.panel3.TabIndex = 7;
			// 
			// labelCameras
			// 
			this.labelCameras.AutoSize = true;
			this.labelCameras.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCameras.Location = new System.Drawing.Point(61, 165);
			this.labelCameras.Name = "labelCameras";
			this.labelCameras.Size = new System.Drawing.Size(459, 36);
			this.labelCameras.TabIndex = 0;
			this.labelCameras.Text = "The output from up to 4 networked cameras may be displayed here.  \r\nSelect Tools>S" +
				"ettings to configure the URLs.\r\n";
			// 
			// tabControlCameras
			// 
			this.tabControlCameras.myBackColor = System.Drawing.SystemColors.Control;
			this.tabControlCameras.Controls.Add(this.tabPage1);
			this.tabControlCameras.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlCameras.ItemSize = new System.Drawing.Size(100, 40);
			this.tabControlCameras.Location = new System.Drawing.Point(0, 0);
			this.tabControlCameras.Name = "tabControlCameras";
			this.tabControlCameras.SelectedIndex = 0;
			this.tabControlCameras.Size = new System.Drawing.Size(561, 412);
			this.tabControlCameras.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControlCameras.TabIndex = 6;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.webBrowser1);
			this.tabPage1.Location = new System.Drawing.Point(4, 44);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(553, 364);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(3, 3);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(547, 358);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// buttonTalk
			// 
			this.buttonTalk.BackColor = System.Drawing.SystemColors.Control;
			this.buttonTalk.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonTalk.FocusRectangleEnabled = true;
			this.buttonTalk.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTalk.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonTalk.ImageBorderEnabled = true;
			this.buttonTalk.ImageDropShadow = true;
			this.buttonTalk.ImageFocused = null;
			this.buttonTalk.ImageInactive = null;
			this.buttonTalk.ImageMouseOver = null;
			this.buttonTalk.ImageNormal = null;
			this.buttonTalk.ImagePressed = null;
			this.buttonTalk.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonTalk.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonTalk.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonTalk.Location = new System.Drawing.Point(12, 91);
			this.buttonTalk.Name = "buttonTalk";
			this.buttonTalk.OffsetPressedContent = true;
			this.buttonTalk.Size = new System.Drawing.Size(172, 67);
			this.buttonTalk.StretchImage = false;
			this.buttonTalk.TabIndex = 5;
			this.buttonTalk.Text = "Talk to Door Station";
			this.buttonTalk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTalk.TextDropShadow = true;
			this.buttonTalk.Click += new System.EventHandler(this.buttonTalk_Click);
			// 
			// comboBoxIntercom
			// 
			this.comboBoxIntercom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxIntercom.FormattingEnabled = true;
			this.comboBoxIntercom.Location = new System.Drawing.Point(23, 42);
			this.comboBoxIntercom.Name = "comboBoxIntercom";
			this.comboBoxIntercom.Size = new System.Drawing.Size(148, 32);
			this.comboBoxIntercom.TabIndex = 4;
			this.comboBoxIntercom.SelectedIndexChanged += new System.EventHandler(this.comboBoxIntercom_SelectedIndexChanged);
			// 
			// tabPageMessages
			// 
			this.tabPageMessages.BackColor = System.Drawing.Color.Silver;
			this.tabPageMessages.Controls.Add(this.tableLayoutPanel1);
			this.tabPageMessages.Location = new System.Drawing.Point(4, 44);
			this.tabPageMessages.Name = "tabPageMessages";
			this.tabPageMessages.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMessages.Size = new System.Drawing.Size(764, 418);
			this.tabPageMessages.TabIndex = 0;
			this.tabPageMessages.Text = "Messages";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.Controls.Add(this.buttonPlayNewMessages, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonPlayReminderMessage, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.buttonRecordAlarmMessage, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonPlayAlarmMessage, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonRecordGreetingMessage, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonPlayGreetingMessage, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonRecordUserName, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.label14, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label15, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label16, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label17, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.comboBoxReminder, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.buttonPlayUserName, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.label19, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonEraseUserName, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.buttonEraseGreetingMessage, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonEraseAlarmMessage, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonEraseSavedMessages, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonPlaySavedMessages, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.panel5, 4, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(758, 412);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// buttonPlayNewMessages
			// 
			this.buttonPlayNewMessages.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlayNewMessages.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlayNewMessages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlayNewMessages.FocusRectangleEnabled = true;
			this.buttonPlayNewMessages.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayNewMessages.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlayNewMessages.ImageBorderEnabled = true;
			this.buttonPlayNewMessages.ImageDropShadow = true;
			this.buttonPlayNewMessages.ImageFocused = null;
			this.buttonPlayNewMessages.ImageInactive = null;
			this.buttonPlayNewMessages.ImageMouseOver = null;
			this.buttonPlayNewMessages.ImageNormal = null;
			this.buttonPlayNewMessages.ImagePressed = null;
			this.buttonPlayNewMessages.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlayNewMessages.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlayNewMessages.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlayNewMessages.Location = new System.Drawing.Point(461, 163);
			this.buttonPlayNewMessages.Name = "buttonPlayNewMessages";
			this.buttonPlayNewMessages.OffsetPressedContent = true;
			this.buttonPlayNewMessages.Size = new System.Drawing.Size(94, 34);
			this.buttonPlayNewMessages.StretchImage = false;
			this.buttonPlayNewMessages.TabIndex = 23;
			this.buttonPlayNewMessages.Text = "Play New";
			this.buttonPlayNewMessages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayNewMessages.TextDropShadow = true;
			this.buttonPlayNewMessages.Click += new System.EventHandler(this.buttonPlayNewMessages_Click);
			// 
			// buttonPlayReminderMessage
			// 
			this.buttonPlayReminderMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlayReminderMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlayReminderMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlayReminderMessage.FocusRectangleEnabled = true;
			this.buttonPlayReminderMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayReminderMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlayReminderMessage.ImageBorderEnabled = true;
			this.buttonPlayReminderMessage.ImageDropShadow = true;
			this.buttonPlayReminderMessage.ImageFocused = null;
			this.buttonPlayReminderMessage.ImageInactive = null;
			this.buttonPlayReminderMessage.ImageMouseOver = null;
			this.buttonPlayReminderMessage.ImageNormal = null;
			this.buttonPlayReminderMessage.ImagePressed = null;
			this.buttonPlayReminderMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlayReminderMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlayReminderMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlayReminderMessage.Location = new System.Drawing.Point(461, 123);
			this.buttonPlayReminderMessage.Name = "buttonPlayReminderMessage";
			this.buttonPlayReminderMessage.OffsetPressedContent = true;
			this.buttonPlayReminderMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonPlayReminderMessage.StretchImage = false;
			this.buttonPlayReminderMessage.TabIndex = 15;
			this.buttonPlayReminderMessage.Text = "Play";
			this.buttonPlayReminderMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayReminderMessage.TextDropShadow = true;
			this.buttonPlayReminderMessage.Click += new System.EventHandler(this.buttonReminderMessage_Click);
			// 
			// buttonRecordAlarmMessage
			// 
			this.buttonRecordAlarmMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRecordAlarmMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRecordAlarmMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRecordAlarmMessage.FocusRectangleEnabled = true;
			this.buttonRecordAlarmMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordAlarmMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRecordAlarmMessage.ImageBorderEnabled = true;
			this.buttonRecordAlarmMessage.ImageDropShadow = true;
			this.buttonRecordAlarmMessage.ImageFocused = null;
			this.buttonRecordAlarmMessage.ImageInactive = null;
			this.buttonRecordAlarmMessage.ImageMouseOver = null;
			this.buttonRecordAlarmMessage.ImageNormal = null;
			this.buttonRecordAlarmMessage.ImagePressed = null;
			this.buttonRecordAlarmMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRecordAlarmMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRecordAlarmMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRecordAlarmMessage.Location = new System.Drawing.Point(561, 83);
			this.buttonRecordAlarmMessage.Name = "buttonRecordAlarmMessage";
			this.buttonRecordAlarmMessage.OffsetPressedContent = true;
			this.buttonRecordAlarmMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonRecordAlarmMessage.StretchImage = false;
			this.buttonRecordAlarmMessage.TabIndex = 14;
			this.buttonRecordAlarmMessage.Text = "Record";
			this.buttonRecordAlarmMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordAlarmMessage.TextDropShadow = true;
			this.buttonRecordAlarmMessage.Click += new System.EventHandler(this.buttonRecordAlarmMessage_Click);
			// 
			// buttonPlayAlarmMessage
			// 
			this.buttonPlayAlarmMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlayAlarmMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlayAlarmMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlayAlarmMessage.FocusRectangleEnabled = true;
			this.buttonPlayAlarmMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayAlarmMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlayAlarmMessage.ImageBorderEnabled = true;
			this.buttonPlayAlarmMessage.ImageDropShadow = true;
			this.buttonPlayAlarmMessage.ImageFocused = null;
			this.buttonPlayAlarmMessage.ImageInactive = null;
			this.buttonPlayAlarmMessage.ImageMouseOver = null;
			this.buttonPlayAlarmMessage.ImageNormal = null;
			this.buttonPlayAlarmMessage.ImagePressed = null;
			this.buttonPlayAlarmMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlayAlarmMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlayAlarmMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlayAlarmMessage.Location = new System.Drawing.Point(461, 83);
			this.buttonPlayAlarmMessage.Name = "buttonPlayAlarmMessage";
			this.buttonPlayAlarmMessage.OffsetPressedContent = true;
			this.buttonPlayAlarmMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonPlayAlarmMessage.StretchImage = false;
			this.buttonPlayAlarmMessage.TabIndex = 13;
			this.buttonPlayAlarmMessage.Text = "Play";
			this.buttonPlayAlarmMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayAlarmMessage.TextDropShadow = true;
			this.buttonPlayAlarmMessage.Click += new System.EventHandler(this.buttonPlayAlarmMessage_Click);
			// 
			// buttonRecordGreetingMessage
			// 
			this.buttonRecordGreetingMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRecordGreetingMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRecordGreetingMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRecordGreetingMessage.FocusRectangleEnabled = true;
			this.buttonRecordGreetingMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordGreetingMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRecordGreetingMessage.ImageBorderEnabled = true;
			this.buttonRecordGreetingMessage.ImageDropShadow = true;
			this.buttonRecordGreetingMessage.ImageFocused = null;
			this.buttonRecordGreetingMessage.ImageInactive = null;
			this.buttonRecordGreetingMessage.ImageMouseOver = null;
			this.buttonRecordGreetingMessage.ImageNormal = null;
			this.buttonRecordGreetingMessage.ImagePressed = null;
			this.buttonRecordGreetingMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRecordGreetingMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRecordGreetingMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRecordGreetingMessage.Location = new System.Drawing.Point(561, 43);
			this.buttonRecordGreetingMessage.Name = "buttonRecordGreetingMessage";
			this.buttonRecordGreetingMessage.OffsetPressedContent = true;
			this.buttonRecordGreetingMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonRecordGreetingMessage.StretchImage = false;
			this.buttonRecordGreetingMessage.TabIndex = 10;
			this.buttonRecordGreetingMessage.Text = "Record";
			this.buttonRecordGreetingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordGreetingMessage.TextDropShadow = true;
			this.buttonRecordGreetingMessage.Click += new System.EventHandler(this.buttonRecordGreetingMessage_Click);
			// 
			// buttonPlayGreetingMessage
			// 
			this.buttonPlayGreetingMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlayGreetingMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlayGreetingMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlayGreetingMessage.FocusRectangleEnabled = true;
			this.buttonPlayGreetingMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayGreetingMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlayGreetingMessage.ImageBorderEnabled = true;
			this.buttonPlayGreetingMessage.ImageDropShadow = true;
			this.buttonPlayGreetingMessage.ImageFocused = null;
			this.buttonPlayGreetingMessage.ImageInactive = null;
			this.buttonPlayGreetingMessage.ImageMouseOver = null;
			this.buttonPlayGreetingMessage.ImageNormal = null;
			this.buttonPlayGreetingMessage.ImagePressed = null;
			this.buttonPlayGreetingMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlayGreetingMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlayGreetingMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlayGreetingMessage.Location = new System.Drawing.Point(461, 43);
			this.buttonPlayGreetingMessage.Name = "buttonPlayGreetingMessage";
			this.buttonPlayGreetingMessage.OffsetPressedContent = true;
			this.buttonPlayGreetingMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonPlayGreetingMessage.StretchImage = false;
			this.buttonPlayGreetingMessage.TabIndex = 9;
			this.buttonPlayGreetingMessage.Text = "Play";
			this.buttonPlayGreetingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayGreetingMessage.TextDropShadow = true;
			this.buttonPlayGreetingMessage.Click += new System.EventHandler(this.buttonPlayGreetingMessage_Click);
			// 
			// buttonRecordUserName
			// 
			this.buttonRecordUserName.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRecordUserName.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRecordUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRecordUserName.FocusRectangleEnabled = true;
			this.buttonRecordUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordUserName.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRecordUserName.ImageBorderEnabled = true;
			this.buttonRecordUserName.ImageDropShadow = true;
			this.buttonRecordUserName.ImageFocused = null;
			this.buttonRecordUserName.ImageInactive = null;
			this.buttonRecordUserName.ImageMouseOver = null;
			this.buttonRecordUserName.ImageNormal = null;
			this.buttonRecordUserName.ImagePressed = null;
			this.buttonRecordUserName.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRecordUserName.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRecordUserName.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRecordUserName.Location = new System.Drawing.Point(561, 3);
			this.buttonRecordUserName.Name = "buttonRecordUserName";
			this.buttonRecordUserName.OffsetPressedContent = true;
			this.buttonRecordUserName.Size = new System.Drawing.Size(94, 34);
			this.buttonRecordUserName.StretchImage = false;
			this.buttonRecordUserName.TabIndex = 7;
			this.buttonRecordUserName.Text = "Record";
			this.buttonRecordUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecordUserName.TextDropShadow = true;
			this.buttonRecordUserName.Click += new System.EventHandler(this.buttonRecordUserName_Click);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label14.Location = new System.Drawing.Point(3, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(252, 40);
			this.label14.TabIndex = 0;
			this.label14.Text = "User Names";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label15.Location = new System.Drawing.Point(3, 40);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(252, 40);
			this.label15.TabIndex = 1;
			this.label15.Text = "Greeting Message";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label16.Location = new System.Drawing.Point(3, 80);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(252, 40);
			this.label16.TabIndex = 2;
			this.label16.Text = "Alarm Message";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label17.Location = new System.Drawing.Point(3, 120);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(252, 40);
			this.label17.TabIndex = 3;
			this.label17.Text = "Reminder Messages";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxReminder
			// 
			this.comboBoxReminder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxReminder.FormattingEnabled = true;
			this.comboBoxReminder.Location = new System.Drawing.Point(261, 123);
			this.comboBoxReminder.Name = "comboBoxReminder";
			this.comboBoxReminder.Size = new System.Drawing.Size(194, 28);
			this.comboBoxReminder.TabIndex = 5;
			// 
			// buttonPlayUserName
			// 
			this.buttonPlayUserName.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlayUserName.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlayUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlayUserName.FocusRectangleEnabled = true;
			this.buttonPlayUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayUserName.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlayUserName.ImageBorderEnabled = true;
			this.buttonPlayUserName.ImageDropShadow = true;
			this.buttonPlayUserName.ImageFocused = null;
			this.buttonPlayUserName.ImageInactive = null;
			this.buttonPlayUserName.ImageMouseOver = null;
			this.buttonPlayUserName.ImageNormal = null;
			this.buttonPlayUserName.ImagePressed = null;
			this.buttonPlayUserName.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlayUserName.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlayUserName.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlayUserName.Location = new System.Drawing.Point(461, 3);
			this.buttonPlayUserName.Name = "buttonPlayUserName";
			this.buttonPlayUserName.OffsetPressedContent = true;
			this.buttonPlayUserName.Size = new System.Drawing.Size(94, 34);
			this.buttonPlayUserName.StretchImage = false;
			this.buttonPlayUserName.TabIndex = 6;
			this.buttonPlayUserName.Text = "Play";
			this.buttonPlayUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlayUserName.TextDropShadow = true;
			this.buttonPlayUserName.Click += new System.EventHandler(this.buttonPlayUserName_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label19.Location = new System.Drawing.Point(3, 160);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(252, 40);
			this.label19.TabIndex = 17;
			this.label19.Text = "Answering Machine Messages";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonEraseUserName
			// 
			this.buttonEraseUserName.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEraseUserName.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEraseUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEraseUserName.FocusRectangleEnabled = true;
			this.buttonEraseUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseUserName.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEraseUserName.ImageBorderEnabled = true;
			this.buttonEraseUserName.ImageDropShadow = true;
			this.buttonEraseUserName.ImageFocused = null;
			this.buttonEraseUserName.ImageInactive = null;
			this.buttonEraseUserName.ImageMouseOver = null;
			this.buttonEraseUserName.ImageNormal = null;
			this.buttonEraseUserName.ImagePressed = null;
			this.buttonEraseUserName.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEraseUserName.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEraseUserName.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEraseUserName.Location = new System.Drawing.Point(661, 3);
			this.buttonEraseUserName.Name = "buttonEraseUserName";
			this.buttonEraseUserName.OffsetPressedContent = true;
			this.buttonEraseUserName.Size = new System.Drawing.Size(94, 34);
			this.buttonEraseUserName.StretchImage = false;
			this.buttonEraseUserName.TabIndex = 24;
			this.buttonEraseUserName.Text = "Erase";
			this.buttonEraseUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseUserName.TextDropShadow = true;
			this.buttonEraseUserName.Click += new System.EventHandler(this.buttonEraseUserName_Click);
			// 
			// buttonEraseGreetingMessage
			// 
			this.buttonEraseGreetingMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEraseGreetingMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEraseGreetingMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEraseGreetingMessage.FocusRectangleEnabled = true;
			this.buttonEraseGreetingMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseGreetingMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEraseGreetingMessage.ImageBorderEnabled = true;
			this.buttonEraseGreetingMessage.ImageDropShadow = true;
			this.buttonEraseGreetingMessage.ImageFocused = null;
			this.buttonEraseGreetingMessage.ImageInactive = null;
			this.buttonEraseGreetingMessage.ImageMouseOver = null;
			this.buttonEraseGreetingMessage.ImageNormal = null;
			this.buttonEraseGreetingMessage.ImagePressed = null;
			this.buttonEraseGreetingMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEraseGreetingMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEraseGreetingMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEraseGreetingMessage.Location = new System.Drawing.Point(661, 43);
			this.buttonEraseGreetingMessage.Name = "buttonEraseGreetingMessage";
			this.buttonEraseGreetingMessage.OffsetPressedContent = true;
			this.buttonEraseGreetingMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonEraseGreetingMessage.StretchImage = false;
			this.buttonEraseGreetingMessage.TabIndex = 25;
			this.buttonEraseGreetingMessage.Text = "Erase";
			this.buttonEraseGreetingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseGreetingMessage.TextDropShadow = true;
			this.buttonEraseGreetingMessage.Click += new System.EventHandler(this.buttonEraseGreetingMessage_Click);
			// 
			// buttonEraseAlarmMessage
			// 
			this.buttonEraseAlarmMessage.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEraseAlarmMessage.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEraseAlarmMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEraseAlarmMessage.FocusRectangleEnabled = true;
			this.buttonEraseAlarmMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseAlarmMessage.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEraseAlarmMessage.ImageBorderEnabled = true;
			this.buttonEraseAlarmMessage.ImageDropShadow = true;
			this.buttonEraseAlarmMessage.ImageFocused = null;
			this.buttonEraseAlarmMessage.ImageInactive = null;
			this.buttonEraseAlarmMessage.ImageMouseOver = null;
			this.buttonEraseAlarmMessage.ImageNormal = null;
			this.buttonEraseAlarmMessage.ImagePressed = null;
			this.buttonEraseAlarmMessage.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEraseAlarmMessage.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEraseAlarmMessage.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEraseAlarmMessage.Location = new System.Drawing.Point(661, 83);
			this.buttonEraseAlarmMessage.Name = "buttonEraseAlarmMessage";
			this.buttonEraseAlarmMessage.OffsetPressedContent = true;
			this.buttonEraseAlarmMessage.Size = new System.Drawing.Size(94, 34);
			this.buttonEraseAlarmMessage.StretchImage = false;
			this.buttonEraseAlarmMessage.TabIndex = 26;
			this.buttonEraseAlarmMessage.Text = "Erase";
			this.buttonEraseAlarmMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseAlarmMessage.TextDropShadow = true;
			this.buttonEraseAlarmMessage.Click += new System.EventHandler(this.buttonEraseAlarmMessage_Click);
			// 
			// buttonEraseSavedMessages
			// 
			this.buttonEraseSavedMessages.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEraseSavedMessages.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEraseSavedMessages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEraseSavedMessages.FocusRectangleEnabled = true;
			this.buttonEraseSavedMessages.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseSavedMessages.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEraseSavedMessages.ImageBorderEnabled = true;
			this.buttonEraseSavedMessages.ImageDropShadow = true;
			this.buttonEraseSavedMessages.ImageFocused = null;
			this.buttonEraseSavedMessages.ImageInactive = null;
			this.buttonEraseSavedMessages.ImageMouseOver = null;
			this.buttonEraseSavedMessages.ImageNormal = null;
			this.buttonEraseSavedMessages.ImagePressed = null;
			this.buttonEraseSavedMessages.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEraseSavedMessages.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEraseSavedMessages.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEraseSavedMessages.Location = new System.Drawing.Point(661, 163);
			this.buttonEraseSavedMessages.Name = "buttonEraseSavedMessages";
			this.buttonEraseSavedMessages.OffsetPressedContent = true;
			this.buttonEraseSavedMessages.Size = new System.Drawing.Size(94, 34);
			this.buttonEraseSavedMessages.StretchImage = false;
			this.buttonEraseSavedMessages.TabIndex = 28;
			this.buttonEraseSavedMessages.Text = "Erase";
			this.buttonEraseSavedMessages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEraseSavedMessages.TextDropShadow = true;
			this.buttonEraseSavedMessages.Click += new System.EventHandler(this.buttonEraseSavedMessages_Click);
			// 
			// buttonPlaySavedMessages
			// 
			this.buttonPlaySavedMessages.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlaySavedMessages.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonPlaySavedMessages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlaySavedMessages.FocusRectangleEnabled = true;
			this.buttonPlaySavedMessages.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlaySavedMessages.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonPlaySavedMessages.ImageBorderEnabled = true;
			this.buttonPlaySavedMessages.ImageDropShadow = true;
			this.buttonPlaySavedMessages.ImageFocused = null;
			this.buttonPlaySavedMessages.ImageInactive = null;
			this.buttonPlaySavedMessages.ImageMouseOver = null;
			this.buttonPlaySavedMessages.ImageNormal = null;
			this.buttonPlaySavedMessages.ImagePressed = null;
			this.buttonPlaySavedMessages.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonPlaySavedMessages.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonPlaySavedMessages.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonPlaySavedMessages.Location = new System.Drawing.Point(561, 163);
			this.buttonPlaySavedMessages.Name = "buttonPlaySavedMessages";
			this.buttonPlaySavedMessages.OffsetPressedContent = true;
			this.buttonPlaySavedMessages.Size = new System.Drawing.Size(94, 34);
			this.buttonPlaySavedMessages.StretchImage = false;
			this.buttonPlaySavedMessages.TabIndex = 29;
			this.buttonPlaySavedMessages.Text = "Play Saved";
			this.buttonPlaySavedMessages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlaySavedMessages.TextDropShadow = true;
			this.buttonPlaySavedMessages.Click += new System.EventHandler(this.buttonPlaySavedMessages_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.buttonReminder1);
			this.panel4.Controls.Add(this.buttonReminder2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(561, 123);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(94, 34);
			this.panel4.TabIndex = 31;
			// 
			// buttonReminder1
			// 
			this.buttonReminder1.BackColor = System.Drawing.SystemColors.Control;
			this.buttonReminder1.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonReminder1.FocusRectangleEnabled = true;
			this.buttonReminder1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder1.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonReminder1.ImageBorderEnabled = true;
			this.buttonReminder1.ImageDropShadow = true;
			this.buttonReminder1.ImageFocused = null;
			this.buttonReminder1.ImageInactive = null;
			this.buttonReminder1.ImageMouseOver = null;
			this.buttonReminder1.ImageNormal = null;
			this.buttonReminder1.ImagePressed = null;
			this.buttonReminder1.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonReminder1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonReminder1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonReminder1.Location = new System.Drawing.Point(0, 0);
			this.buttonReminder1.Name = "buttonReminder1";
			this.buttonReminder1.OffsetPressedContent = true;
			this.buttonReminder1.Size = new System.Drawing.Size(44, 34);
			this.buttonReminder1.StretchImage = false;
			this.buttonReminder1.TabIndex = 16;
			this.buttonReminder1.Text = "1";
			this.buttonReminder1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder1.TextDropShadow = true;
			this.buttonReminder1.Click += new System.EventHandler(this.buttonReminder1_Click);
			// 
			// buttonReminder2
			// 
			this.buttonReminder2.BackColor = System.Drawing.SystemColors.Control;
			this.buttonReminder2.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonReminder2.FocusRectangleEnabled = true;
			this.buttonReminder2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder2.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonReminder2.ImageBorderEnabled = true;
			this.buttonReminder2.ImageDropShadow = true;
			this.buttonReminder2.ImageFocused = null;
			this.buttonReminder2.ImageInactive = null;
			this.buttonReminder2.ImageMouseOver = null;
			this.buttonReminder2.ImageNormal = null;
			this.buttonReminder2.ImagePressed = null;
			this.buttonReminder2.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonReminder2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonReminder2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonReminder2.Location = new System.Drawing.Point(50, 0);
			this.buttonReminder2.Name = "buttonReminder2";
			this.buttonReminder2.OffsetPressedContent = true;
			this.buttonReminder2.Size = new System.Drawing.Size(44, 34);
			this.buttonReminder2.StretchImage = false;
			this.buttonReminder2.TabIndex = 30;
			this.buttonReminder2.Text = "2";
			this.buttonReminder2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder2.TextDropShadow = true;
			this.buttonReminder2.Click += new System.EventHandler(this.buttonReminder2_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.buttonReminderHash);
			this.panel5.Controls.Add(this.buttonReminder3);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(661, 123);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(94, 34);
			this.panel5.TabIndex = 32;
			// 
			// buttonReminderHash
			// 
			this.buttonReminderHash.BackColor = System.Drawing.SystemColors.Control;
			this.buttonReminderHash.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonReminderHash.FocusRectangleEnabled = true;
			this.buttonReminderHash.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminderHash.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonReminderHash.ImageBorderEnabled = true;
			this.buttonReminderHash.ImageDropShadow = true;
			this.buttonReminderHash.ImageFocused = null;
			this.buttonReminderHash.ImageInactive = null;
			this.buttonReminderHash.ImageMouseOver = null;
			this.buttonReminderHash.ImageNormal = null;
			this.buttonReminderHash.ImagePressed = null;
			this.buttonReminderHash.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonReminderHash.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonReminderHash.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonReminderHash.Location = new System.Drawing.Point(50, 0);
			this.buttonReminderHash.Name = "buttonReminderHash";
			this.buttonReminderHash.OffsetPressedContent = true;
			this.buttonReminderHash.Size = new System.Drawing.Size(44, 34);
			this.buttonReminderHash.StretchImage = false;
			this.buttonReminderHash.TabIndex = 32;
			this.buttonReminderHash.Text = "#";
			this.buttonReminderHash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminderHash.TextDropShadow = true;
			this.buttonReminderHash.Click += new System.EventHandler(this.buttonReminderHash_Click);
			// 
			// buttonReminder3
			// 
			this.buttonReminder3.BackColor = System.Drawing.SystemColors.Control;
			this.buttonReminder3.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonReminder3.FocusRectangleEnabled = true;
			this.buttonReminder3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder3.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonReminder3.ImageBorderEnabled = true;
			this.buttonReminder3.ImageDropShadow = true;
			this.buttonReminder3.ImageFocused = null;
			this.buttonReminder3.ImageInactive = null;
			this.buttonReminder3.ImageMouseOver = null;
			this.buttonReminder3.ImageNormal = null;
			this.buttonReminder3.ImagePressed = null;
			this.buttonReminder3.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonReminder3.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonReminder3.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonReminder3.Location = new System.Drawing.Point(0, 0);
			this.buttonReminder3.Name = "buttonReminder3";
			this.buttonReminder3.OffsetPressedContent = true;
			this.buttonReminder3.Size = new System.Drawing.Size(44, 34);
			this.buttonReminder3.StretchImage = false;
			this.buttonReminder3.TabIndex = 31;
			this.buttonReminder3.Text = "3";
			this.buttonReminder3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReminder3.TextDropShadow = true;
			this.buttonReminder3.Click += new System.EventHandler(this.buttonReminder3_Click);
			// 
			// tabPageSchedule
			// 
			this.tabPageSchedule.Controls.Add(this.tabControlSchedule);
			this.tabPageSchedule.Location = new System.Drawing.Point(0,0); 
			this.tabPageSchedule.Name = "tabPageSchedule";
			this.tabPageSchedule.Size = new System.Drawing.Size(772, 466);
			this.tabPageSchedule.TabIndex = 12;
			this.tabPageSchedule.Text = "tabPage1";
			this.tabPageSchedule.UseVisualStyleBackColor = true;
			// 
			// tabControlSchedule
			// 
			this.tabControlSchedule.myBackColor = System.Drawing.Color.LightGray;
			this.tabControlSchedule.Controls.Add(this.tabPageHolidays);
			this.tabControlSchedule.Controls.Add(this.tabPageTimePrograms);
			this.tabControlSchedule.Controls.Add(this.tabPageReminders);
			this.tabControlSchedule.Controls.Add(this.tabPageVacationPrograms);
			this.tabControlSchedule.Controls.Add(this.tabPageSunriseSunset);
			this.tabControlSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControlSchedule.ItemSize = new System.Drawing.Size(140, 40);
			this.tabControlSchedule.Location = new System.Drawing.Point(0, 0);
			this.tabControlSchedule.Name = "tabControlSchedule";
			this.tabControlSchedule.SelectedIndex = 0;
			this.tabControlSchedule.Size = new System.Drawing.Size(772, 466);
			this.tabControlSchedule.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControlSchedule.TabIndex = 0;
			this.tabControlSchedule.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlSchedule_Deselected);
			// 
			// tabPageHolidays
			// 
			this.tabPageHolidays.BackColor = System.Drawing.Color.Silver;
			this.tabPageHolidays.Controls.Add(this.listViewHolidays);
			this.tabPageHolidays.Location = new System.Drawing.Point(4, 44);
			this.tabPageHolidays.Name = "tabPageHolidays";
			this.tabPageHolidays.Size = new System.Drawing.Size(764, 418);
			this.tabPageHolidays.TabIndex = 0;
			this.tabPageHolidays.Text = "Holidays";
			// 
			// listViewHolidays
			// 
			this.listViewHolidays.AllowColumnResize = true;
			this.listViewHolidays.AllowMultiselect = false;
			this.listViewHolidays.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.listViewHolidays.AlternatingColors = false;
			this.listViewHolidays.AutoHeight = false;
			this.listViewHolidays.BackColor = System.Drawing.Color.Silver;
			this.listViewHolidays.BackgroundStretchToFit = true;
			glColumn12.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn12.CheckBoxes = false;
			glColumn12.ImageIndex = -1;
			glColumn12.Name = "Column1";
			glColumn12.NumericSort = false;
			glColumn12.Text = "Name";
			glColumn12.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn12.Width = 200;
			glColumn13.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn13.CheckBoxes = false;
			glColumn13.ImageIndex = -1;
			glColumn13.Name = "Column2";
			glColumn13.NumericSort = false;
			glColumn13.Text = "Month";
			glColumn13.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn13.Width = 150;
			glColumn14.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn14.CheckBoxes = false;
			glColumn14.ImageIndex = -1;
			glColumn14.Name = "Column3";
			glColumn14.NumericSort = false;
			glColumn14.Text = "Day";
			glColumn14.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn14.Width = 100;
			glColumn15.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn15.CheckBoxes = false;
			glColumn15.ImageIndex = -1;
			glColumn15.Name = "Column1x";
			glColumn15.NumericSort = false;
			glColumn15.Text = "";
			glColumn15.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn15.Width = 100;
			this.listViewHolidays.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																				glColumn12,
																				glColumn13,
																				glColumn14,
																				glColumn15});
			this.listViewHolidays.ControlStyle = GlacialComponents.Controls.GLControlStyles.SingleBorder;		
			this.listViewHolidays.Dock = System.Windows.Forms.DockStyle.Fill;
		}
    }
}
