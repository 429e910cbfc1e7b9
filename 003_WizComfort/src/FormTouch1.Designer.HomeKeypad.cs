/*
 * InitializeComponent runs six parts in order; part one creates controls and suspends their
 * layout.
 */
namespace WizComfort
{
    public partial class FormTouch1 : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.InitializeComponentPart1();
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        private void InitializeComponentPart1()
        {
            this.components = new System.ComponentModel.Container();
            this.customButton33 = new WizComfort.CustomButton();
            this.customButton34 = new WizComfort.CustomButton();
            this.customButton35 = new WizComfort.CustomButton();
            this.customButton28 = new WizComfort.CustomButton();
            this.customButton29 = new WizComfort.CustomButton();
            this.customButton30 = new WizComfort.CustomButton();
            this.customButton31 = new WizComfort.CustomButton();
            this.customButton32 = new WizComfort.CustomButton();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timerDateTime = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlMain = new Comfort.WizardPages();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.buttonUpdate = new XCtrls.BitmapButton();
            this.labelWizComfort = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonTools = new XCtrls.BitmapButton();
            this.buttonInterfaces = new XCtrls.BitmapButton();
            this.buttonSchedule = new XCtrls.BitmapButton();
            this.buttonCommunication = new XCtrls.BitmapButton();
            this.buttonIdentification = new XCtrls.BitmapButton();
            this.buttonInputsOutputs = new XCtrls.BitmapButton();
            this.buttonControl = new XCtrls.BitmapButton();
            this.buttonKeypad = new XCtrls.BitmapButton();
            this.tabPageKeypad = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new XCtrls.BitmapButton();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.buttonMute = new XCtrls.BitmapButton();
            this.label4 = new System.Windows.Forms.Label();
            this.ledMsg = new WizComfort.LED();
            this.label3 = new System.Windows.Forms.Label();
            this.button4 = new XCtrls.BitmapButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ledAC = new WizComfort.LED();
            this.button7 = new XCtrls.BitmapButton();
            this.buttonAway = new XCtrls.BitmapButton();
            this.ledArm = new WizComfort.LED();
            this.buttonNight = new XCtrls.BitmapButton();
            this.buttonDay = new XCtrls.BitmapButton();
            this.buttonF = new XCtrls.BitmapButton();
            this.ledOff = new WizComfort.LED();
            this.buttonStar = new XCtrls.BitmapButton();
            this.button0 = new XCtrls.BitmapButton();
            this.button8 = new XCtrls.BitmapButton();
            this.button5 = new XCtrls.BitmapButton();
            this.buttonHash = new XCtrls.BitmapButton();
            this.button2 = new XCtrls.BitmapButton();
            this.button9 = new XCtrls.BitmapButton();
            this.button3 = new XCtrls.BitmapButton();
            this.button6 = new XCtrls.BitmapButton();
            this.tabPageControl = new System.Windows.Forms.TabPage();
            this.tabControlControl = new FlatTabControl.FlatTabControl();
            this.tabPageHomeControl = new System.Windows.Forms.TabPage();
            this.listViewHomeControlMenu = new GlacialComponents.Controls.GlacialList();
            this.tabPageX10Tx = new System.Windows.Forms.TabPage();
            this.comboBoxSteps = new System.Windows.Forms.ComboBox();
            this.comboBoxDimValue = new System.Windows.Forms.ComboBox();
            this.comboBoxX10Name = new System.Windows.Forms.ComboBox();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.labelHousecode = new System.Windows.Forms.Label();
            this.comboBoxHousecode = new System.Windows.Forms.ComboBox();
            this.buttonX10PresetDim = new XCtrls.BitmapButton();
            this.buttonX10Dim = new XCtrls.BitmapButton();
            this.buttonX10Bright = new XCtrls.BitmapButton();
            this.buttonX10Off = new XCtrls.BitmapButton();
            this.buttonX10On = new XCtrls.BitmapButton();
            this.labelValue = new System.Windows.Forms.Label();
            this.labelSteps = new System.Windows.Forms.Label();
            this.labelX10Name = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.tabPageResponses = new System.Windows.Forms.TabPage();
            this.listViewResponses = new GlacialComponents.Controls.GlacialList();
            this.tabPageIrTx = new System.Windows.Forms.TabPage();
            this.comboBoxIrOutput = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.listViewIrTx = new GlacialComponents.Controls.GlacialList();
            this.tabPageInputsOutputs = new System.Windows.Forms.TabPage();
            this.tabControlSecurity = new FlatTabControl.FlatTabControl();
            this.tabPageZones = new System.Windows.Forms.TabPage();
            this.listViewZones = new GlacialComponents.Controls.GlacialList();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.listViewOutputs = new GlacialComponents.Controls.GlacialList();
            this.tabPageScsRio = new System.Windows.Forms.TabPage();
            this.listViewScsRio = new GlacialComponents.Controls.GlacialList();
            this.tabPageSensors = new System.Windows.Forms.TabPage();
            this.listViewSensors = new GlacialComponents.Controls.GlacialList();
            this.tabPageCounters = new System.Windows.Forms.TabPage();
            this.listViewCounters = new GlacialComponents.Controls.GlacialList();
            this.tabPageIdentification = new System.Windows.Forms.TabPage();
            this.tabControlIdentification = new FlatTabControl.FlatTabControl();
            this.tabPageUsers = new System.Windows.Forms.TabPage();
            this.listViewUsers = new GlacialComponents.Controls.GlacialList();
            this.tabPagePhoneNumbers = new System.Windows.Forms.TabPage();
            this.buttonDialTest = new XCtrls.BitmapButton();
            this.listViewPhoneNumbers = new GlacialComponents.Controls.GlacialList();
            this.tabPageCommunication = new System.Windows.Forms.TabPage();
            this.tabControlCommunication = new FlatTabControl.FlatTabControl();
            this.tabPageIntercom = new System.Windows.Forms.TabPage();
            this.tabControlCameras = new FlatTabControl.FlatTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.buttonTalk = new XCtrls.BitmapButton();
            this.tabPageMessages = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPlayNewMessages = new XCtrls.BitmapButton();
            this.buttonReminder1 = new XCtrls.BitmapButton();
            this.buttonPlayReminderMessage = new XCtrls.BitmapButton();
            this.buttonRecordAlarmMessage = new XCtrls.BitmapButton();
            this.buttonPlayAlarmMessage = new XCtrls.BitmapButton();
            this.buttonRecordGreetingMessage = new XCtrls.BitmapButton();
            this.buttonPlayGreetingMessage = new XCtrls.BitmapButton();
            this.buttonRecordUserName = new XCtrls.BitmapButton();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBoxReminder = new System.Windows.Forms.ComboBox();
            this.buttonPlayUserName = new XCtrls.BitmapButton();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonEraseUserName = new XCtrls.BitmapButton();
            this.buttonEraseGreetingMessage = new XCtrls.BitmapButton();
            this.buttonEraseAlarmMessage = new XCtrls.BitmapButton();
            this.buttonEraseSavedMessages = new XCtrls.BitmapButton();
            this.buttonPlaySavedMessages = new XCtrls.BitmapButton();
            this.tabPageSchedule = new System.Windows.Forms.TabPage();
            this.tabControlSchedule = new FlatTabControl.FlatTabControl();
            this.tabPageHolidays = new System.Windows.Forms.TabPage();
            this.listViewHolidays = new GlacialComponents.Controls.GlacialList();
            this.tabPageTimePrograms = new System.Windows.Forms.TabPage();
            this.listViewTimePrograms = new GlacialComponents.Controls.GlacialList();
            this.tabPageReminders = new System.Windows.Forms.TabPage();
            this.listViewReminders = new GlacialComponents.Controls.GlacialList();
            this.tabPageVacationPrograms = new System.Windows.Forms.TabPage();
            this.listViewVacationPrograms = new GlacialComponents.Controls.GlacialList();
            this.tabPageSunriseSunset = new System.Windows.Forms.TabPage();
            this.listViewSunriseSunsets = new GlacialComponents.Controls.GlacialList();
            this.tabPageInterfaces = new System.Windows.Forms.TabPage();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.tabControlTools = new FlatTabControl.FlatTabControl();
            this.tabPageUcmMonitor = new System.Windows.Forms.TabPage();
            this.listViewMonitor = new GlacialComponents.Controls.GlacialList();
            this.buttonCopyMonitor = new XCtrls.BitmapButton();
            this.buttonClearMonitor = new XCtrls.BitmapButton();
            this.tabPageEventLog = new System.Windows.Forms.TabPage();
            this.buttonCancelReadEventLog = new XCtrls.BitmapButton();
            this.labelReadingEventLog = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonOpenEventLogFile = new XCtrls.BitmapButton();
            this.buttonSaveEventLog = new XCtrls.BitmapButton();
            this.buttonReadEventLog = new XCtrls.BitmapButton();
            this.listViewEventLog = new GlacialComponents.Controls.GlacialList();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.bitmapButtonEditSettings = new XCtrls.BitmapButton();
            this.comfortPropertyGridSettings = new Comfort.ComfortPropertyGrid();
            this.tabPageUpdate = new System.Windows.Forms.TabPage();
            this.labelDateTime = new System.Windows.Forms.Label();
            this.buttonClose = new XCtrls.BitmapButton();
            this.buttonLogin = new XCtrls.BitmapButton();
            this.pictureBoxSecurityMode = new System.Windows.Forms.PictureBox();
            this.buttonHome = new XCtrls.BitmapButton();
            this.buttonBack = new XCtrls.BitmapButton();
            this.buttonWriteToFile = new XCtrls.BitmapButton();
            this.buttonWriteToComfort = new XCtrls.BitmapButton();
            this.buttonX10AllLightsOn = new XCtrls.BitmapButton();
            this.buttonX10AllLightsOff = new XCtrls.BitmapButton();
            this.buttonX10AllUnitsOff = new XCtrls.BitmapButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonFullScreen = new XCtrls.BitmapButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelCameras = new System.Windows.Forms.Label();
            this.buttonSystemInformation = new XCtrls.BitmapButton();
            this.tabPageSystemInformation = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.listViewSystemInformation = new GlacialComponents.Controls.GlacialList();
            this.buttonScan = new XCtrls.BitmapButton();
            this.pictureBoxCommsFailure = new System.Windows.Forms.PictureBox();
            this.pictureBoxPhoneTrouble = new System.Windows.Forms.PictureBox();
            this.pictureBoxAlarmState = new System.Windows.Forms.PictureBox();
            this.labelCommsFailure = new System.Windows.Forms.Label();
            this.pictureBoxLowBattery = new System.Windows.Forms.PictureBox();
            this.labelLowBattery = new System.Windows.Forms.Label();
            this.pictureBoxACFailure = new System.Windows.Forms.PictureBox();
            this.pictureBoxZoneTrouble = new System.Windows.Forms.PictureBox();
            this.labelZoneTrouble = new System.Windows.Forms.Label();
            this.tabPageFlags = new System.Windows.Forms.TabPage();
            this.listViewFlags = new GlacialComponents.Controls.GlacialList();
            this.imageListUserIcons = new System.Windows.Forms.ImageList(this.components);
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.labelEntryExitTime = new System.Windows.Forms.Label();
            this.buttonSetDateTime = new XCtrls.BitmapButton();
            this.label7 = new System.Windows.Forms.Label();
            this.labelTamper = new System.Windows.Forms.Label();
            this.pictureBoxTamper = new System.Windows.Forms.PictureBox();
            this.labelGSMTrouble = new System.Windows.Forms.Label();
            this.pictureBoxGSMTrouble = new System.Windows.Forms.PictureBox();
            this.labelZoneNotReady = new System.Windows.Forms.Label();
            this.pictureBoxZoneNotReady = new System.Windows.Forms.PictureBox();
            this.timerEntryExit = new System.Windows.Forms.Timer(this.components);
            this.labelAlarmType = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonReminder2 = new XCtrls.BitmapButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonReminderHash = new XCtrls.BitmapButton();
            this.buttonReminder3 = new XCtrls.BitmapButton();
            this.comboBoxIntercom = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSecurityMode)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageKeypad.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTamper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGSMTrouble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneNotReady)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneTrouble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxACFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLowBattery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCommsFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoneTrouble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlarmState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            this.tabPageControl.SuspendLayout();
            this.tabControlControl.SuspendLayout();
            this.tabPageHomeControl.SuspendLayout();
            this.tabPageX10Tx.SuspendLayout();
            this.tabPageResponses.SuspendLayout();
            this.tabPageIrTx.SuspendLayout();
            this.tabPageInputsOutputs.SuspendLayout();
            this.tabControlSecurity.SuspendLayout();
            this.tabPageZones.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.tabPageScsRio.SuspendLayout();
            this.tabPageSensors.SuspendLayout();
            this.tabPageCounters.SuspendLayout();
            this.tabPageFlags.SuspendLayout();
            this.tabPageIdentification.SuspendLayout();
            this.tabControlIdentification.SuspendLayout();
            this.tabPageUsers.SuspendLayout();
            this.tabPagePhoneNumbers.SuspendLayout();
            this.tabPageCommunication.SuspendLayout();
            this.tabControlCommunication.SuspendLayout();
            this.tabPageIntercom.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControlCameras.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPageMessages.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPageSchedule.SuspendLayout();
            this.tabControlSchedule.SuspendLayout();
            this.tabPageHolidays.SuspendLayout();
            this.tabPageTimePrograms.SuspendLayout();
            this.tabPageReminders.SuspendLayout();
            this.tabPageVacationPrograms.SuspendLayout();
            this.tabPageSunriseSunset.SuspendLayout();
            this.tabPageInterfaces.SuspendLayout();
            this.tabPageTools.SuspendLayout();
            this.tabControlTools.SuspendLayout();
            this.tabPageUcmMonitor.SuspendLayout();
            this.tabPageEventLog.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comfortPropertyGridSettings)).BeginInit();
            this.tabPageUpdate.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabPageSystemInformation.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.buttonBack);
            this.splitContainer1.Panel1.Controls.Add(this.buttonHome);
            this.splitContainer1.Panel1.Controls.Add(this.labelDateTime);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBoxSecurityMode);
            this.splitContainer1.Panel1.Controls.Add(this.buttonLogin);
            this.splitContainer1.Panel1.Controls.Add(this.buttonClose);
            this.splitContainer1.Panel1.Controls.Add(this.buttonFullScreen);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlMain);
            this.splitContainer1.Size = new System.Drawing.Size(772, 526);
            this.splitContainer1.SplitterDistance = 59;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // labelDateTime
            // 
            this.labelDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateTime.Location = new System.Drawing.Point(120, 18);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.Size = new System.Drawing.Size(300, 24);
            this.labelDateTime.TabIndex = 1;
            this.labelDateTime.Text = "";
            // 
            // pictureBoxSecurityMode
            // 
            this.pictureBoxSecurityMode.Image = global::WizComfort.Properties.Resources.LockOff;
            this.pictureBoxSecurityMode.Location = new System.Drawing.Point(480, 10);
            this.pictureBoxSecurityMode.Name = "pictureBoxSecurityMode";
            this.pictureBoxSecurityMode.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxSecurityMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSecurityMode.TabIndex = 2;
            this.pictureBoxSecurityMode.TabStop = false;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageHome);
            this.tabControlMain.Controls.Add(this.tabPageKeypad);
            this.tabControlMain.Controls.Add(this.tabPageControl);
            this.tabControlMain.Controls.Add(this.tabPageInputsOutputs);
            this.tabControlMain.Controls.Add(this.tabPageIdentification);
            this.tabControlMain.Controls.Add(this.tabPageCommunication);
            this.tabControlMain.Controls.Add(this.tabPageSchedule);
            this.tabControlMain.Controls.Add(this.tabPageInterfaces);
            this.tabControlMain.Controls.Add(this.tabPageTools);
            this.tabControlMain.Controls.Add(this.tabPageUpdate);
            this.tabControlMain.Controls.Add(this.tabPageSystemInformation);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(772, 466);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            this.tabControlMain.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Deselected);
            // 
            // tabPageHome
            // 
            this.tabPageHome.BackColor = System.Drawing.Color.Silver;
            this.tabPageHome.Controls.Add(this.labelWizComfort);
            this.tabPageHome.Controls.Add(this.pictureBox1);
            this.tabPageHome.Controls.Add(this.buttonKeypad);
            this.tabPageHome.Controls.Add(this.buttonControl);
            this.tabPageHome.Controls.Add(this.buttonInputsOutputs);
            this.tabPageHome.Controls.Add(this.buttonIdentification);
            this.tabPageHome.Controls.Add(this.buttonCommunication);
            this.tabPageHome.Controls.Add(this.buttonSchedule);
            this.tabPageHome.Controls.Add(this.buttonInterfaces);
            this.tabPageHome.Controls.Add(this.buttonTools);
            this.tabPageHome.Controls.Add(this.buttonUpdate);
            this.tabPageHome.Controls.Add(this.buttonSystemInformation);
            this.tabPageHome.Location = new System.Drawing.Point(0, 0);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Size = new System.Drawing.Size(772, 466);
            this.tabPageHome.TabIndex = 15;
            this.tabPageHome.Text = "Home";
            // 
            // labelWizComfort
            // 
            this.labelWizComfort.AutoSize = true;
            this.labelWizComfort.Location = new System.Drawing.Point(330, 40);
            this.labelWizComfort.Name = "labelWizComfort";
            this.labelWizComfort.Size = new System.Drawing.Size(120, 24);
            this.labelWizComfort.TabIndex = 1;
            this.labelWizComfort.Text = "WizComfort";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WizComfort.Properties.Resources.ComfortLogo;
            this.pictureBox1.Location = new System.Drawing.Point(14, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // buttonKeypad
            // 
            this.buttonKeypad.BackColor = System.Drawing.SystemColors.Control;
            this.buttonKeypad.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonKeypad.FocusRectangleEnabled = true;
            this.buttonKeypad.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonKeypad.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonKeypad.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonKeypad.ImageBorderEnabled = false;
            this.buttonKeypad.ImageDropShadow = true;
            this.buttonKeypad.ImageFocused = null;
            this.buttonKeypad.ImageInactive = null;
            this.buttonKeypad.ImageMouseOver = null;
            this.buttonKeypad.ImageNormal = global::WizComfort.Properties.Resources.Keypad;
            this.buttonKeypad.ImagePressed = null;
            this.buttonKeypad.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonKeypad.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonKeypad.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonKeypad.Location = new System.Drawing.Point(14, 90);
            this.buttonKeypad.Name = "buttonKeypad";
            this.buttonKeypad.OffsetPressedContent = true;
            this.buttonKeypad.Size = new System.Drawing.Size(140, 150);
            this.buttonKeypad.StretchImage = false;
            this.buttonKeypad.TabIndex = 2;
            this.buttonKeypad.Text = "Keypad";
            this.buttonKeypad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKeypad.TextDropShadow = true;
            this.buttonKeypad.Click += new System.EventHandler(this.buttonKeypad_Click);
            // 
            // buttonControl
            // 
            this.buttonControl.BackColor = System.Drawing.SystemColors.Control;
            this.buttonControl.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonControl.FocusRectangleEnabled = true;
            this.buttonControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonControl.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonControl.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonControl.ImageBorderEnabled = false;
            this.buttonControl.ImageDropShadow = true;
            this.buttonControl.ImageFocused = null;
            this.buttonControl.ImageInactive = null;
            this.buttonControl.ImageMouseOver = null;
            this.buttonControl.ImageNormal = global::WizComfort.Properties.Resources.Control;
            this.buttonControl.ImagePressed = null;
            this.buttonControl.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonControl.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonControl.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonControl.Location = new System.Drawing.Point(164, 90);
            this.buttonControl.Name = "buttonControl";
            this.buttonControl.OffsetPressedContent = true;
            this.buttonControl.Size = new System.Drawing.Size(140, 150);
            this.buttonControl.StretchImage = false;
            this.buttonControl.TabIndex = 3;
            this.buttonControl.Text = "Control";
            this.buttonControl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonControl.TextDropShadow = true;
            this.buttonControl.Click += new System.EventHandler(this.buttonControl_Click);
            // 
            // buttonInputsOutputs
            // 
            this.buttonInputsOutputs.BackColor = System.Drawing.SystemColors.Control;
            this.buttonInputsOutputs.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonInputsOutputs.FocusRectangleEnabled = true;
            this.buttonInputsOutputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInputsOutputs.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonInputsOutputs.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonInputsOutputs.ImageBorderEnabled = false;
            this.buttonInputsOutputs.ImageDropShadow = true;
            this.buttonInputsOutputs.ImageFocused = null;
            this.buttonInputsOutputs.ImageInactive = null;
            this.buttonInputsOutputs.ImageMouseOver = null;
            this.buttonInputsOutputs.ImageNormal = global::WizComfort.Properties.Resources.InputOutput;
            this.buttonInputsOutputs.ImagePressed = null;
            this.buttonInputsOutputs.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonInputsOutputs.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonInputsOutputs.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonInputsOutputs.Location = new System.Drawing.Point(314, 90);
            this.buttonInputsOutputs.Name = "buttonInputsOutputs";
            this.buttonInputsOutputs.OffsetPressedContent = true;
            this.buttonInputsOutputs.Size = new System.Drawing.Size(140, 150);
            this.buttonInputsOutputs.StretchImage = false;
            this.buttonInputsOutputs.TabIndex = 4;
            this.buttonInputsOutputs.Text = "Inputs/Outputs";
            this.buttonInputsOutputs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonInputsOutputs.TextDropShadow = true;
            this.buttonInputsOutputs.Click += new System.EventHandler(this.buttonInputsOutputs_Click);
            // 
            // buttonIdentification
            // 
            this.buttonIdentification.BackColor = System.Drawing.SystemColors.Control;
            this.buttonIdentification.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonIdentification.FocusRectangleEnabled = true;
            this.buttonIdentification.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIdentification.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonIdentification.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonIdentification.ImageBorderEnabled = false;
            this.buttonIdentification.ImageDropShadow = true;
            this.buttonIdentification.ImageFocused = null;
            this.buttonIdentification.ImageInactive = null;
            this.buttonIdentification.ImageMouseOver = null;
            this.buttonIdentification.ImageNormal = global::WizComfort.Properties.Resources.Identification;
            this.buttonIdentification.ImagePressed = null;
            this.buttonIdentification.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonIdentification.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonIdentification.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonIdentification.Location = new System.Drawing.Point(464, 90);
            this.buttonIdentification.Name = "buttonIdentification";
            this.buttonIdentification.OffsetPressedContent = true;
            this.buttonIdentification.Size = new System.Drawing.Size(140, 150);
            this.buttonIdentification.StretchImage = false;
            this.buttonIdentification.TabIndex = 5;
            this.buttonIdentification.Text = "Identification";
            this.buttonIdentification.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonIdentification.TextDropShadow = true;
            this.buttonIdentification.Click += new System.EventHandler(this.buttonIdentification_Click);
            // 
            // buttonCommunication
            // 
            this.buttonCommunication.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCommunication.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonCommunication.FocusRectangleEnabled = true;
            this.buttonCommunication.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCommunication.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCommunication.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonCommunication.ImageBorderEnabled = false;
            this.buttonCommunication.ImageDropShadow = true;
            this.buttonCommunication.ImageFocused = null;
            this.buttonCommunication.ImageInactive = null;
            this.buttonCommunication.ImageMouseOver = null;
            this.buttonCommunication.ImageNormal = global::WizComfort.Properties.Resources.Communication;
            this.buttonCommunication.ImagePressed = null;
            this.buttonCommunication.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonCommunication.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonCommunication.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonCommunication.Location = new System.Drawing.Point(614, 90);
            this.buttonCommunication.Name = "buttonCommunication";
            this.buttonCommunication.OffsetPressedContent = true;
            this.buttonCommunication.Size = new System.Drawing.Size(140, 150);
            this.buttonCommunication.StretchImage = false;
            this.buttonCommunication.TabIndex = 6;
            this.buttonCommunication.Text = "Communication";
            this.buttonCommunication.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCommunication.TextDropShadow = true;
            this.buttonCommunication.Click += new System.EventHandler(this.buttonCommunication_Click);
            // 
            // buttonSchedule
            // 
            this.buttonSchedule.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSchedule.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonSchedule.FocusRectangleEnabled = true;
            this.buttonSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSchedule.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSchedule.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonSchedule.ImageBorderEnabled = false;
            this.buttonSchedule.ImageDropShadow = true;
            this.buttonSchedule.ImageFocused = null;
            this.buttonSchedule.ImageInactive = null;
            this.buttonSchedule.ImageMouseOver = null;
            this.buttonSchedule.ImageNormal = global::WizComfort.Properties.Resources.Schedule;
            this.buttonSchedule.ImagePressed = null;
            this.buttonSchedule.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonSchedule.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonSchedule.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonSchedule.Location = new System.Drawing.Point(14, 250);
            this.buttonSchedule.Name = "buttonSchedule";
            this.buttonSchedule.OffsetPressedContent = true;
            this.buttonSchedule.Size = new System.Drawing.Size(140, 150);
            this.buttonSchedule.StretchImage = false;
            this.buttonSchedule.TabIndex = 7;
            this.buttonSchedule.Text = "Schedule";
            this.buttonSchedule.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSchedule.TextDropShadow = true;
            this.buttonSchedule.Click += new System.EventHandler(this.buttonSchedule_Click);
            // 
            // buttonInterfaces
            // 
            this.buttonInterfaces.BackColor = System.Drawing.SystemColors.Control;
            this.buttonInterfaces.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonInterfaces.FocusRectangleEnabled = true;
            this.buttonInterfaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInterfaces.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonInterfaces.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonInterfaces.ImageBorderEnabled = false;
            this.buttonInterfaces.ImageDropShadow = true;
            this.buttonInterfaces.ImageFocused = null;
            this.buttonInterfaces.ImageInactive = null;
            this.buttonInterfaces.ImageMouseOver = null;
            this.buttonInterfaces.ImageNormal = global::WizComfort.Properties.Resources.Interfaces;
            this.buttonInterfaces.ImagePressed = null;
            this.buttonInterfaces.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonInterfaces.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonInterfaces.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonInterfaces.Location = new System.Drawing.Point(164, 250);
            this.buttonInterfaces.Name = "buttonInterfaces";
            this.buttonInterfaces.OffsetPressedContent = true;
            this.buttonInterfaces.Size = new System.Drawing.Size(140, 150);
            this.buttonInterfaces.StretchImage = false;
            this.buttonInterfaces.TabIndex = 8;
            this.buttonInterfaces.Text = "Interfaces";
            this.buttonInterfaces.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonInterfaces.TextDropShadow = true;
            this.buttonInterfaces.Click += new System.EventHandler(this.buttonInterfaces_Click);
            // 
            // buttonTools
            // 
            this.buttonTools.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTools.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonTools.FocusRectangleEnabled = true;
            this.buttonTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTools.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonTools.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonTools.ImageBorderEnabled = false;
            this.buttonTools.ImageDropShadow = true;
            this.buttonTools.ImageFocused = null;
            this.buttonTools.ImageInactive = null;
            this.buttonTools.ImageMouseOver = null;
            this.buttonTools.ImageNormal = global::WizComfort.Properties.Resources.Tools;
            this.buttonTools.ImagePressed = null;
            this.buttonTools.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonTools.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonTools.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonTools.Location = new System.Drawing.Point(314, 250);
            this.buttonTools.Name = "buttonTools";
            this.buttonTools.OffsetPressedContent = true;
            this.buttonTools.Size = new System.Drawing.Size(140, 150);
            this.buttonTools.StretchImage = false;
            this.buttonTools.TabIndex = 9;
            this.buttonTools.Text = "Tools";
            this.buttonTools.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonTools.TextDropShadow = true;
            this.buttonTools.Click += new System.EventHandler(this.buttonTools_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonUpdate.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonUpdate.FocusRectangleEnabled = true;
            this.buttonUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpdate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonUpdate.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonUpdate.ImageBorderEnabled = false;
            this.buttonUpdate.ImageDropShadow = true;
            this.buttonUpdate.ImageFocused = null;
            this.buttonUpdate.ImageInactive = null;
            this.buttonUpdate.ImageMouseOver = null;
            this.buttonUpdate.ImageNormal = global::WizComfort.Properties.Resources.Comfort10;
            this.buttonUpdate.ImagePressed = null;
            this.buttonUpdate.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonUpdate.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonUpdate.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonUpdate.Location = new System.Drawing.Point(464, 250);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.OffsetPressedContent = true;
            this.buttonUpdate.Size = new System.Drawing.Size(140, 150);
            this.buttonUpdate.StretchImage = false;
            this.buttonUpdate.TabIndex = 10;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonUpdate.TextDropShadow = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonSystemInformation
            // 
            this.buttonSystemInformation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSystemInformation.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonSystemInformation.FocusRectangleEnabled = true;
            this.buttonSystemInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSystemInformation.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSystemInformation.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonSystemInformation.ImageBorderEnabled = false;
            this.buttonSystemInformation.ImageDropShadow = true;
            this.buttonSystemInformation.ImageFocused = null;
            this.buttonSystemInformation.ImageInactive = null;
            this.buttonSystemInformation.ImageMouseOver = null;
            this.buttonSystemInformation.ImageNormal = global::WizComfort.Properties.Resources.Info;
            this.buttonSystemInformation.ImagePressed = null;
            this.buttonSystemInformation.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonSystemInformation.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonSystemInformation.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonSystemInformation.Location = new System.Drawing.Point(614, 250);
            this.buttonSystemInformation.Name = "buttonSystemInformation";
            this.buttonSystemInformation.OffsetPressedContent = true;
            this.buttonSystemInformation.Size = new System.Drawing.Size(140, 150);
            this.buttonSystemInformation.StretchImage = false;
            this.buttonSystemInformation.TabIndex = 11;
            this.buttonSystemInformation.Text = "System Information";
            this.buttonSystemInformation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSystemInformation.TextDropShadow = true;
            this.buttonSystemInformation.Click += new System.EventHandler(this.buttonSystemInformation_Click);
            // 
            // tabPageKeypad
            // 
            this.tabPageKeypad.BackColor = System.Drawing.Color.Silver;
            this.tabPageKeypad.Controls.Add(this.panel2);
            this.tabPageKeypad.Controls.Add(this.panel1);
            this.tabPageKeypad.Location = new System.Drawing.Point(0, 0);
            this.tabPageKeypad.Name = "tabPageKeypad";
            this.tabPageKeypad.Size = new System.Drawing.Size(772, 466);
            this.tabPageKeypad.TabIndex = 16;
            this.tabPageKeypad.Text = "Keypad";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.button6);
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.button8);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Controls.Add(this.button0);
            this.panel1.Controls.Add(this.buttonStar);
            this.panel1.Controls.Add(this.buttonHash);
            this.panel1.Controls.Add(this.buttonF);
            this.panel1.Controls.Add(this.buttonAway);
            this.panel1.Controls.Add(this.buttonNight);
            this.panel1.Controls.Add(this.buttonDay);
            this.panel1.Controls.Add(this.trackBarVolume);
            this.panel1.Controls.Add(this.buttonMute);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ledOff);
            this.panel1.Controls.Add(this.ledArm);
            this.panel1.Controls.Add(this.ledAC);
            this.panel1.Controls.Add(this.ledMsg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 466);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBoxAlarmState);
            this.panel2.Controls.Add(this.labelAlarmType);
            this.panel2.Controls.Add(this.labelEntryExitTime);
            this.panel2.Controls.Add(this.pictureBoxACFailure);
            this.panel2.Controls.Add(this.pictureBoxPhoneTrouble);
            this.panel2.Controls.Add(this.pictureBoxZoneTrouble);
            this.panel2.Controls.Add(this.labelZoneTrouble);
            this.panel2.Controls.Add(this.pictureBoxCommsFailure);
            this.panel2.Controls.Add(this.labelCommsFailure);
            this.panel2.Controls.Add(this.pictureBoxLowBattery);
            this.panel2.Controls.Add(this.labelLowBattery);
            this.panel2.Controls.Add(this.pictureBoxGSMTrouble);
            this.panel2.Controls.Add(this.labelGSMTrouble);
            this.panel2.Controls.Add(this.pictureBoxTamper);
            this.panel2.Controls.Add(this.labelTamper);
            this.panel2.Controls.Add(this.pictureBoxZoneNotReady);
            this.panel2.Controls.Add(this.labelZoneNotReady);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(460, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(312, 466);
            this.panel2.TabIndex = 1;
            // 
            // labelAlarmType
            // 
            this.labelAlarmType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlarmType.Location = new System.Drawing.Point(57, 15);
            this.labelAlarmType.Name = "labelAlarmType";
            this.labelAlarmType.Size = new System.Drawing.Size(250, 16);
            this.labelAlarmType.TabIndex = 34;
            this.labelAlarmType.Text = "";
            // 
            // labelEntryExitTime
            // 
            this.labelEntryExitTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEntryExitTime.Location = new System.Drawing.Point(57, 31);
            this.labelEntryExitTime.Name = "labelEntryExitTime";
            this.labelEntryExitTime.Size = new System.Drawing.Size(250, 16);
            this.labelEntryExitTime.TabIndex = 35;
            this.labelEntryExitTime.Text = "";
            // 
            // pictureBoxACFailure
            // 
            this.pictureBoxACFailure.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxACFailure.Image = global::WizComfort.Properties.Resources.ACFailure40;
            this.pictureBoxACFailure.Location = new System.Drawing.Point(5, 60);
            this.pictureBoxACFailure.Name = "pictureBoxACFailure";
            this.pictureBoxACFailure.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxACFailure.TabIndex = 36;
            this.pictureBoxACFailure.TabStop = false;
            this.pictureBoxACFailure.Visible = false;
            // 
            // pictureBoxZoneTrouble
            // 
            this.pictureBoxZoneTrouble.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxZoneTrouble.Image = global::WizComfort.Properties.Resources.ZoneTrouble40;
            this.pictureBoxZoneTrouble.Location = new System.Drawing.Point(5, 160);
            this.pictureBoxZoneTrouble.Name = "pictureBoxZoneTrouble";
            this.pictureBoxZoneTrouble.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxZoneTrouble.TabIndex = 37;
            this.pictureBoxZoneTrouble.TabStop = false;
            this.pictureBoxZoneTrouble.Visible = false;
            // 
            // labelZoneTrouble
            // 
            this.labelZoneTrouble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneTrouble.Location = new System.Drawing.Point(57, 175);
            this.labelZoneTrouble.Name = "labelZoneTrouble";
            this.labelZoneTrouble.Size = new System.Drawing.Size(214, 16);
            this.labelZoneTrouble.TabIndex = 38;
            this.labelZoneTrouble.Text = "";
            // 
            // pictureBoxGSMTrouble
            // 
            this.pictureBoxGSMTrouble.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxGSMTrouble.Image = global::WizComfort.Properties.Resources.GsmTrouble40;
            this.pictureBoxGSMTrouble.Location = new System.Drawing.Point(5, 310);
            this.pictureBoxGSMTrouble.Name = "pictureBoxGSMTrouble";
            this.pictureBoxGSMTrouble.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxGSMTrouble.TabIndex = 51;
            this.pictureBoxGSMTrouble.TabStop = false;
            this.pictureBoxGSMTrouble.Visible = false;
            // 
            // labelGSMTrouble
            // 
            this.labelGSMTrouble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGSMTrouble.Location = new System.Drawing.Point(57, 325);
            this.labelGSMTrouble.Name = "labelGSMTrouble";
            this.labelGSMTrouble.Size = new System.Drawing.Size(214, 16);
            this.labelGSMTrouble.TabIndex = 52;
            this.labelGSMTrouble.Text = "";
            // 
            // pictureBoxTamper
            // 
            this.pictureBoxTamper.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxTamper.Image = global::WizComfort.Properties.Resources.Tamper40;
            this.pictureBoxTamper.Location = new System.Drawing.Point(5, 360);
            this.pictureBoxTamper.Name = "pictureBoxTamper";
            this.pictureBoxTamper.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxTamper.TabIndex = 53;
            this.pictureBoxTamper.TabStop = false;
            this.pictureBoxTamper.Visible = false;
            // 
            // labelTamper
            // 
            this.labelTamper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTamper.Location = new System.Drawing.Point(57, 375);
            this.labelTamper.Name = "labelTamper";
            this.labelTamper.Size = new System.Drawing.Size(214, 16);
            this.labelTamper.TabIndex = 54;
            this.labelTamper.Text = "";
            // 
            // pictureBoxZoneNotReady
            // 
            this.pictureBoxZoneNotReady.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxZoneNotReady.Image = global::WizComfort.Properties.Resources.ZoneTrouble40;
            this.pictureBoxZoneNotReady.Location = new System.Drawing.Point(5, 410);
            this.pictureBoxZoneNotReady.Name = "pictureBoxZoneNotReady";
            this.pictureBoxZoneNotReady.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxZoneNotReady.TabIndex = 55;
            this.pictureBoxZoneNotReady.TabStop = false;
            this.pictureBoxZoneNotReady.Visible = false;
            // 
            // labelZoneNotReady
            // 
            this.labelZoneNotReady.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneNotReady.Location = new System.Drawing.Point(57, 425);
            this.labelZoneNotReady.Name = "labelZoneNotReady";
            this.labelZoneNotReady.Size = new System.Drawing.Size(214, 16);
            this.labelZoneNotReady.TabIndex = 56;
            this.labelZoneNotReady.Text = "";
            // 
            // timerBlink
            // 
            this.timerBlink.Enabled = true;
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // timerDateTime
            // 
            this.timerDateTime.Enabled = true;
            this.timerDateTime.Interval = 1000;
            this.timerDateTime.Tick += new System.EventHandler(this.timerDateTime_Tick);
            // 
            // timerProgress
            // 
            this.timerProgress.Enabled = true;
            this.timerProgress.Interval = 100;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // timerEntryExit
            // 
            this.timerEntryExit.Interval = 1000;
            this.timerEntryExit.Tick += new System.EventHandler(this.timerEntryExit_Tick);
            // 
            // imageListUserIcons
            // 
            this.imageListUserIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListUserIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListUserIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
        }

        #endregion
    }
}
