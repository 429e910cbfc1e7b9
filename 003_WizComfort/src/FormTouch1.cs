/*
 * Declares the state of a Windows Forms form. It holds fields for the form's controls (tab pages,
 * list controls, keypad and X10 buttons, LEDs, status pictures, timers) and plain fields for
 * configuration, a background thread, full-screen state, event-log reading and audio muting. Two
 * user32 functions are imported so that a top-level window can be found by class or title and then
 * shown or hidden with the SW_ constants. Dispose releases the components container before the
 * base Form tears down its window handle and child controls. Until other parts of the class assign
 * them, reference fields are null, numbers are zero and flags are false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Comfort;

namespace WizComfort
{
    public partial class FormTouch1 : Form
    {        
        /// <summary>
        /// FindWindow searches top-level windows by class name and window title and returns a
        /// matching window's handle, or zero when none matches. Passing null for either string lets
        /// that part match any window. No CharSet is given, so the strings are marshalled as ANSI
        /// and the call binds to FindWindowA. The handle comes back as an int and can be handed
        /// unchanged to ShowWindow's int parameter.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int FindWindow(string lpszClassName, string lpszWindowName);
        /// <summary>
        /// ShowWindow applies an nCmdShow command to a window. Its return value is not a success
        /// flag: it is nonzero when the window was visible before the call and zero when it was
        /// hidden. A zero handle from FindWindow names no window, so check it before calling this.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int ShowWindow(int hWnd, int nCmdShow);
        /// <summary>
        /// SW_HIDE and SW_SHOWNORMAL are the Win32 nCmdShow values for ShowWindow. Other values such
        /// as maximize or minimize need their own constants.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Container for non-visual components. Dispose disposes the container, and
        /// Container.Dispose in turn disposes every component added to it. It may stay null when
        /// nothing was created into it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// listView1 goes with the three ColumnHeader fields that follow. A header shows only after
        /// it is added to a list view's Columns collection, and columns are indexed in the order
        /// they were added.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// The CustomButton fields are not in numeric order, so their order here says nothing about
        /// their order on screen or in tab order.
        /// </summary>
        private CustomButton customButton33;
        private CustomButton customButton34;
        private CustomButton customButton35;
        private CustomButton customButton28;
        private CustomButton customButton29;
        private CustomButton customButton30;
        private CustomButton customButton31;
        private CustomButton customButton32;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Timer is written with its full namespace on purpose. The file imports System.Threading,
        /// System.Timers and System.Windows.Forms, and all three declare a Timer type, so an
        /// unqualified Timer would not compile. The Forms timer raises Tick on the UI thread, so
        /// its handlers can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerBlink;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ComboBox comboBox10;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Timer timerDateTime;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Each TabPage field below is a separate page object. A page becomes visible only after it
        /// is added to some tab control's TabPages collection, and SelectedTab can switch only to
        /// pages in that collection.
        /// </summary>
        private Comfort.WizardPages tabControlMain;
        private System.Windows.Forms.TabPage tabPageHome;
        private XCtrls.BitmapButton buttonUpdate;
        private System.Windows.Forms.Label labelWizComfort;
        private System.Windows.Forms.PictureBox pictureBox1;
        private XCtrls.BitmapButton buttonTools;
        private XCtrls.BitmapButton buttonInterfaces;
        private XCtrls.BitmapButton buttonSchedule;
        private XCtrls.BitmapButton buttonCommunication;
        private XCtrls.BitmapButton buttonIdentification;
        private XCtrls.BitmapButton buttonInputsOutputs;
        private XCtrls.BitmapButton buttonControl;
        private XCtrls.BitmapButton buttonKeypad;
        private System.Windows.Forms.TabPage tabPageKeypad;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private XCtrls.BitmapButton button1;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private XCtrls.BitmapButton buttonMute;
        private System.Windows.Forms.Label label4;
        private LED ledMsg;
        private System.Windows.Forms.Label label3;
        private XCtrls.BitmapButton button4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private LED ledAC;
        private XCtrls.BitmapButton button7;
        private XCtrls.BitmapButton buttonAway;
        private LED ledArm;
        private XCtrls.BitmapButton buttonNight;
        private XCtrls.BitmapButton buttonDay;
        private XCtrls.BitmapButton buttonF;
        private LED ledOff;
        private XCtrls.BitmapButton buttonStar;
        private XCtrls.BitmapButton button0;
        private XCtrls.BitmapButton button8;
        private XCtrls.BitmapButton button5;
        private XCtrls.BitmapButton buttonHash;
        private XCtrls.BitmapButton button2;
        private XCtrls.BitmapButton button9;
        private XCtrls.BitmapButton button3;
        private XCtrls.BitmapButton button6;
        private System.Windows.Forms.TabPage tabPageControl;
        private FlatTabControl.FlatTabControl tabControlControl;        
        private System.Windows.Forms.TabPage tabPageHomeControl;
        /// <summary>
        /// GlacialList is used as the list control for most data tables on the pages below, in
        /// place of the standard ListView.
        /// </summary>
        private GlacialComponents.Controls.GlacialList listViewHomeControlMenu;
        private System.Windows.Forms.TabPage tabPageX10Tx;
        private System.Windows.Forms.ComboBox comboBoxSteps;
        private System.Windows.Forms.ComboBox comboBoxDimValue;
        private System.Windows.Forms.ComboBox comboBoxX10Name;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.Label labelHousecode;
        private System.Windows.Forms.ComboBox comboBoxHousecode;
        private XCtrls.BitmapButton buttonX10PresetDim;
        private XCtrls.BitmapButton buttonX10Dim;
        private XCtrls.BitmapButton buttonX10Bright;
        private XCtrls.BitmapButton buttonX10Off;
        private XCtrls.BitmapButton buttonX10On;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.Label labelX10Name;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.TabPage tabPageResponses;
        private GlacialComponents.Controls.GlacialList listViewResponses;
        private System.Windows.Forms.TabPage tabPageIrTx;
        private System.Windows.Forms.ComboBox comboBoxIrOutput;
        private System.Windows.Forms.Label label8;
        private GlacialComponents.Controls.GlacialList listViewIrTx;
        private System.Windows.Forms.TabPage tabPageInputsOutputs;
        private FlatTabControl.FlatTabControl tabControlSecurity;
        private System.Windows.Forms.TabPage tabPageZones;
        private GlacialComponents.Controls.GlacialList listViewZones;
        private System.Windows.Forms.TabPage tabPageOutputs;
        private GlacialComponents.Controls.GlacialList listViewOutputs;
        private System.Windows.Forms.TabPage tabPageScsRio;
        private GlacialComponents.Controls.GlacialList listViewScsRio;
        private System.Windows.Forms.TabPage tabPageSensors;
        private GlacialComponents.Controls.GlacialList listViewSensors;
        private System.Windows.Forms.TabPage tabPageCounters;
        private GlacialComponents.Controls.GlacialList listViewCounters;
        private System.Windows.Forms.TabPage tabPageIdentification;
        private FlatTabControl.FlatTabControl tabControlIdentification;
        private System.Windows.Forms.TabPage tabPageUsers;
        private GlacialComponents.Controls.GlacialList listViewUsers;
        private System.Windows.Forms.TabPage tabPagePhoneNumbers;
        private XCtrls.BitmapButton buttonDialTest;
        private GlacialComponents.Controls.GlacialList listViewPhoneNumbers;
        private System.Windows.Forms.TabPage tabPageCommunication;
        private FlatTabControl.FlatTabControl tabControlCommunication;
        private System.Windows.Forms.TabPage tabPageIntercom;
        private FlatTabControl.FlatTabControl tabControlCameras;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// WebBrowser has no namespace prefix here and is resolved through the using directives at
        /// the top of the file.
        /// </summary>
        private WebBrowser webBrowser1;
        private XCtrls.BitmapButton buttonTalk;
        private System.Windows.Forms.TabPage tabPageMessages;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private XCtrls.BitmapButton buttonPlayNewMessages;
        private XCtrls.BitmapButton buttonReminder1;
        private XCtrls.BitmapButton buttonPlayReminderMessage;
        private XCtrls.BitmapButton buttonRecordAlarmMessage;
        private XCtrls.BitmapButton buttonPlayAlarmMessage;
        private XCtrls.BitmapButton buttonRecordGreetingMessage;
        private XCtrls.BitmapButton buttonPlayGreetingMessage;
        private XCtrls.BitmapButton buttonRecordUserName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox comboBoxReminder;
        private XCtrls.BitmapButton buttonPlayUserName;
        private System.Windows.Forms.Label label19;
        private XCtrls.BitmapButton buttonEraseUserName;
        private XCtrls.BitmapButton buttonEraseGreetingMessage;
        private XCtrls.BitmapButton buttonEraseAlarmMessage;
        private XCtrls.BitmapButton buttonEraseSavedMessages;
        private XCtrls.BitmapButton buttonPlaySavedMessages;
        private System.Windows.Forms.TabPage tabPageSchedule;
        private FlatTabControl.FlatTabControl tabControlSchedule;
        private System.Windows.Forms.TabPage tabPageHolidays;
        private GlacialComponents.Controls.GlacialList listViewHolidays;
        private System.Windows.Forms.TabPage tabPageTimePrograms;
        private GlacialComponents.Controls.GlacialList listViewTimePrograms;
        private System.Windows.Forms.TabPage tabPageReminders;
        private GlacialComponents.Controls.GlacialList listViewReminders;
        private System.Windows.Forms.TabPage tabPageVacationPrograms;
        private GlacialComponents.Controls.GlacialList listViewVacationPrograms;
        private System.Windows.Forms.TabPage tabPageSunriseSunset;
        private GlacialComponents.Controls.GlacialList listViewSunriseSunsets;
        private System.Windows.Forms.TabPage tabPageInterfaces;
        private System.Windows.Forms.TabPage tabPageTools;
        private FlatTabControl.FlatTabControl tabControlTools;
        private System.Windows.Forms.TabPage tabPageUcmMonitor;
        private GlacialComponents.Controls.GlacialList listViewMonitor;
        private XCtrls.BitmapButton buttonCopyMonitor;
        private XCtrls.BitmapButton buttonClearMonitor;
        private System.Windows.Forms.TabPage tabPageEventLog;
        private XCtrls.BitmapButton buttonCancelReadEventLog;
        private System.Windows.Forms.Label labelReadingEventLog;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBar1;
        private XCtrls.BitmapButton buttonOpenEventLogFile;
        private XCtrls.BitmapButton buttonSaveEventLog;
        private XCtrls.BitmapButton buttonReadEventLog;
        private GlacialComponents.Controls.GlacialList listViewEventLog;
        private System.Windows.Forms.TabPage tabPageSettings;
        private XCtrls.BitmapButton bitmapButtonEditSettings;
        private Comfort.ComfortPropertyGrid comfortPropertyGridSettings;
        private System.Windows.Forms.TabPage tabPageUpdate;
        private System.Windows.Forms.Label labelDateTime;
        private XCtrls.BitmapButton buttonClose;
        private XCtrls.BitmapButton buttonLogin;
        private System.Windows.Forms.PictureBox pictureBoxSecurityMode;
        private XCtrls.BitmapButton buttonHome;
        private XCtrls.BitmapButton buttonBack;
        private XCtrls.BitmapButton buttonWriteToFile;
        private XCtrls.BitmapButton buttonWriteToComfort;
        private XCtrls.BitmapButton buttonX10AllLightsOn;
        private XCtrls.BitmapButton buttonX10AllLightsOff;
        private XCtrls.BitmapButton buttonX10AllUnitsOff;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label22;        
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label27;
        private XCtrls.BitmapButton buttonFullScreen;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelCameras;
        private XCtrls.BitmapButton buttonSystemInformation;
        private System.Windows.Forms.TabPage tabPageSystemInformation;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label5;
        private GlacialComponents.Controls.GlacialList listViewSystemInformation;
        private XCtrls.BitmapButton buttonScan;
        private System.Windows.Forms.PictureBox pictureBoxCommsFailure;
        private System.Windows.Forms.PictureBox pictureBoxPhoneTrouble;
        private System.Windows.Forms.PictureBox pictureBoxAlarmState;
        private System.Windows.Forms.Label labelCommsFailure;
        private System.Windows.Forms.PictureBox pictureBoxLowBattery;
        private System.Windows.Forms.Label labelLowBattery;
        private System.Windows.Forms.PictureBox pictureBoxACFailure;
        private System.Windows.Forms.PictureBox pictureBoxZoneTrouble;
        private System.Windows.Forms.Label labelZoneTrouble;        
        private System.Windows.Forms.TabPage tabPageFlags;
        private GlacialComponents.Controls.GlacialList listViewFlags;
        private System.Windows.Forms.ImageList imageListUserIcons;
        private System.Windows.Forms.Timer timerProgress;
        private System.Windows.Forms.Label labelEntryExitTime;
        private XCtrls.BitmapButton buttonSetDateTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelTamper;
        private System.Windows.Forms.PictureBox pictureBoxTamper;
        private System.Windows.Forms.Label labelGSMTrouble;
        private System.Windows.Forms.PictureBox pictureBoxGSMTrouble;
        private System.Windows.Forms.Label labelZoneNotReady;
        private System.Windows.Forms.PictureBox pictureBoxZoneNotReady;
        private System.Windows.Forms.Timer timerEntryExit;
        private System.Windows.Forms.Label labelAlarmType;
        private System.Windows.Forms.Panel panel4;
        private XCtrls.BitmapButton buttonReminder2;
        private System.Windows.Forms.Panel panel5;
        private XCtrls.BitmapButton buttonReminderHash;
        private XCtrls.BitmapButton buttonReminder3;
        /// <summary>
        /// Unlike the fields above, the fields from here on are not controls. They carry the form's
        /// working state.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxIntercom;

        /// <summary>
        /// Loaded configuration object. It is null until assigned, so any code that reads it before
        /// then has to cope with null.
        /// </summary>
        private Configuration configuration;

        /// <summary>
        /// Counter starting at zero. It is a plain int with no bounds, so callers decide what range
        /// it may take and when it is reset.
        /// </summary>
        int elapsedTime;

        /// <summary>
        /// Background thread handle from System.Threading. It is null until a Thread is created and
        /// started. Code that works with it from the form's UI must not touch controls directly
        /// from that thread; it has to marshal calls through Invoke or BeginInvoke.
        /// </summary>
        private Thread statusThread;

        // full screen
        private FormWindowState windowState;
        /// <summary>
        /// Point is a value type, so this field stores its own copy of the coordinates and starts
        /// at (0,0), not null.
        /// </summary>
        private Point windowLocation;
        /// <summary>
        /// Starts false, meaning the form begins in its normal windowed state.
        /// </summary>
        private bool fullScreen;
        /// <summary>
        /// ComfortPanel reference, separate from the Panel controls panel1 to panel5 despite the
        /// similar name. It is null until assigned.
        /// </summary>
        private ComfortPanel panel;

        /// <summary>
        /// The list object itself must be constructed before any range can be added. Until then the
        /// field is null, and calling Add would throw NullReferenceException.
        /// </summary>
        List<IoMapRange> ioRangeList;

        /// <summary>
        /// ProgressWorker instance. It is null until assigned.
        /// </summary>
        ProgressWorker progressWorker;

        /// <summary>
        /// Flag that starts false.
        /// </summary>
        private bool closing;
        
        /// <summary>
        /// readingEventLog and cancelReadingEventLog are separate flags, so a cancel request can be
        /// recorded while a read is still marked as running. Both start false.
        /// </summary>
        bool readingEventLog;
        bool cancelReadingEventLog;
        /// <summary>
        /// eventLogTotal and eventLogEntries start at 0. Any ratio built from them has to guard
        /// against a zero total. For example, 50 entries of 200 gives 50 * 100 / 200 = 25 with int
        /// arithmetic, while a total of 0 would throw DivideByZeroException.
        /// </summary>
        int eventLogTotal;
        int eventLogEntries;

        /// <summary>
        /// Flag that starts false.
        /// </summary>
        private bool goingBack;

        // MMDevice
        CoreAudioApi.MMDevice audioDevice;
        /// <summary>
        /// muted and savedVolume are kept side by side so one holds a state and the other a number.
        /// savedVolume starts at 0 until a value is stored in it.
        /// </summary>
        bool muted;
        int savedVolume;

        /// <summary>
        /// Flag that starts false.
        /// </summary>
        bool doorbellPressed;

        /// <summary>
        /// Overrides Form.Dispose(bool). The call comes with disposing true from Dispose() or
        /// Close(), and with false from the finalizer. Only one part of a partial class may declare
        /// this override, or the class will not compile.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. During finalization
            // other managed objects may already have been finalized, so touching them then is not
            // reliable.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases and comes after the components are released. It
            // lets Form destroy its window handle and dispose its child controls, so leaving it
            // out would leak the handle.
            base.Dispose(disposing);
        }
    }
}
