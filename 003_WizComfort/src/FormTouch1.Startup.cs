/*
 * Refreshes the touch-screen main form from the panel login state and the loaded configuration,
 * loads that configuration from the XML file named in the settings, turns module id numbers into
 * display names and loads user icon images. It also holds a rounded, bevelled button, a modal
 * progress dialog and the program entry point. OpenConfiguration replaces null module arrays with
 * empty ones before LoadControls runs, and AdjustUI rebuilds every status display from the
 * configuration each time it is called. ProgressForm is driven by ProgressWorker, which passes
 * ProgressInfo values to UpdateInfo and closes the dialog when its work ends.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using XCtrls;
using CoreAudioApi;
using Comfort;
using WizComfort.Properties;
using System.Xml.Serialization;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Schema;
using FTD2XX_NET;

namespace WizComfort
{
  public partial class FormTouch1 : Form
  {
    /// <summary>
    /// Recomputes the whole visible state from scratch on each call, so it can follow any login
    /// change or configuration update; when configuration is null only the login-dependent parts
    /// are refreshed.
    /// </summary>
    private void AdjustUI()
    {

      // Logged in means a panel object exists and its status is anything other than Logout.
      bool login = (panel != null) && (panel.Status != ComfortPanel.LoginStatus.Logout);
      // When logged out, only the Tools, Update and System Information pages stay reachable; from
      // any other page the user is sent Home and the back history is dropped, so Back cannot
      // return to a page that needs a login.
      if (!login && tabControlMain.SelectedTab != tabPageTools && tabControlMain.SelectedTab != tabPageUpdate && tabControlMain.SelectedTab != tabPageSystemInformation)
      {
        goBackStack.Clear();
        tabControlMain.SelectedTab = tabPageHome;
      }

      bool atHome = (tabControlMain.SelectedTab == tabPageHome);
      buttonHome.Visible = !atHome;
      // Back is shown only while the history stack has entries.
      buttonBack.Visible = goBackStack.Count > 0;

      buttonKeypad.Enabled = login;
      buttonControl.Enabled = login;
      buttonInputsOutputs.Enabled = login;
      buttonIdentification.Enabled = login;
      buttonCommunication.Enabled = login;
      buttonSchedule.Enabled = login;
      buttonInterfaces.Enabled = login;

      buttonLogin.Text = login ? "Logout" : "Login";
      // Ending the event log happens on every refresh while logged out, not only at the moment of
      // logout.
      if (!login)
      {
        EndEventLog();
      }

      pictureBoxSecurityMode.Visible = login;

      if (configuration != null)
      {

        // All three mode buttons are cleared first so that only the one matching the current mode
        // carries an image; Vacation or any other mode leaves all three blank.
        buttonAway.ImageNormal = null;
        buttonNight.ImageNormal = null;
        buttonDay.ImageNormal = null;
        if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.AwayMode)
        {
          buttonAway.ImageNormal = Resources.Away36;
        }
        else if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.NightMode)
        {
          buttonNight.ImageNormal = Resources.Night36;
        }
        else if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.DayMode)
        {
          buttonDay.ImageNormal = Resources.Day36;
        }
        // Invalidate makes the buttons repaint with their new images.
        buttonAway.Invalidate();
        buttonNight.Invalidate();
        buttonDay.Invalidate();

        // Unlike the buttons, the status picture has an image for every mode, with LockOff for any
        // mode not listed.
        if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.AwayMode)
        {
          pictureBoxSecurityMode.Image = Resources.LockOn;
        }
        else if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.NightMode)
        {
          pictureBoxSecurityMode.Image = Resources.Night;
        }
        else if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.DayMode)
        {
          pictureBoxSecurityMode.Image = Resources.Day;
        }
        else if (configuration.SecurityMode == ResponseAction.ActionSecurityMode.VacationMode)
        {
          pictureBoxSecurityMode.Image = Resources.Vacation;
        }
        else
        {
          pictureBoxSecurityMode.Image = Resources.LockOff;
        }

        // Each alarm state pairs an icon with a background colour; any state not named here shows
        // the idle icon on dark grey.
        if (configuration.AlarmState == AlarmType.AlarmState.Trouble)
        {
          pictureBoxAlarmState.Image = Resources.AlarmStateTrouble40;
          pictureBoxAlarmState.BackColor = Color.Orange;
        }
        else if (configuration.AlarmState == AlarmType.AlarmState.Alert)
        {
          pictureBoxAlarmState.Image = Resources.AlarmStateAlert40;
          pictureBoxAlarmState.BackColor = Color.DarkOrange;
        }
        else if (configuration.AlarmState == AlarmType.AlarmState.Alarm)
        {
          pictureBoxAlarmState.Image = Resources.AlarmStateAlarm40;
          pictureBoxAlarmState.BackColor = Color.Red;
        }
        else
        {
          pictureBoxAlarmState.Image = Resources.AlarmStateIdle40;
          pictureBoxAlarmState.BackColor = Color.DarkGray;
        }

        // An alarm type with no name in the list leaves the label empty instead of showing a bare
        // "Alarm Type: ".
        string alarmTypeName = ConfigListItem.GetListItemName(configuration.AlarmTypes, configuration.AlarmTypeNo);
        if (string.IsNullOrEmpty(alarmTypeName))
        {
          labelAlarmType.Text = "";
        }
        else
        {
          labelAlarmType.Text = string.Format("Alarm Type: {0}", alarmTypeName);
        }

        // ZoneNotReady holds a zone number, with 0 or less meaning none; for example 3 shows the
        // icon and the name of zone 3 from the zone list.
        pictureBoxZoneNotReady.Visible = (configuration.ZoneNotReady > 0);
        labelZoneNotReady.Text = (configuration.ZoneNotReady > 0) ? ConfigListItem.GetListItemName(configuration.Zones, configuration.ZoneNotReady) : "";
        pictureBoxPhoneTrouble.Visible = configuration.PhoneTrouble;
        pictureBoxACFailure.Visible = configuration.ACFailure;
        // Each fault below is a list of ids: its icon shows when the list has any entry, and its
        // label joins the names with ", "; for example CommsFailure {17, 33} gives "UCM 1 (name),
        // Slave 1 (name)".
        pictureBoxCommsFailure.Visible = configuration.CommsFailure.Count > 0;
        StringBuilder names = new StringBuilder();
        foreach (int id in configuration.CommsFailure)
        {
          if (names.Length > 0)
          {
            names.Append(", ");
          }
          names.Append(GetModuleName(id));
        }
        labelCommsFailure.Text = names.ToString();
        pictureBoxLowBattery.Visible = configuration.LowBattery.Count > 0;
        // Setting Length to 0 empties the single builder so it can be reused for the next list.
        names.Length = 0;
        foreach (int id in configuration.LowBattery)
        {
          if (names.Length > 0)
          {
            names.Append(", ");
          }
          names.Append(GetModuleName(id));
        }
        labelLowBattery.Text = names.ToString();
        pictureBoxZoneTrouble.Visible = configuration.ZoneTrouble.Count > 0;
        names.Length = 0;
        foreach (int id in configuration.ZoneTrouble)
        {
          if (names.Length > 0)
          {
            names.Append(", ");
          }
          // Zone troubles are zone numbers, so they are named from the zone list rather than
          // through GetModuleName.
          names.Append(ConfigListItem.GetListItemName(configuration.Zones, id));
        }
        labelZoneTrouble.Text = names.ToString();
        pictureBoxGSMTrouble.Visible = configuration.GSMTrouble.Count > 0;
        names.Length = 0;
        foreach (int id in configuration.GSMTrouble)
        {
          if (names.Length > 0)
          {
            names.Append(", ");
          }
          names.Append(GetModuleName(id));
        }
        labelGSMTrouble.Text = names.ToString();
        pictureBoxTamper.Visible = configuration.Tamper.Count > 0;
        names.Length = 0;
        foreach (int id in configuration.Tamper)
        {
          if (names.Length > 0)
          {
            names.Append(", ");
          }
          names.Append(GetModuleName(id));
        }
        labelTamper.Text = names.ToString();

        // A timer of 0 or less hides the label; otherwise EntryDelay picks the wording, for
        // example 30 with EntryDelay false shows "Exit Time = 30 seconds".
        if (configuration.EntryExitTimer <= 0)
        {
          labelEntryExitTime.Visible = false;
        }
        else
        {
          labelEntryExitTime.Visible = true;
          if (configuration.EntryDelay)
          {
            labelEntryExitTime.Text = string.Format("Entry Time = {0} seconds", configuration.EntryExitTimer);
          }
          else
          {
            labelEntryExitTime.Text = string.Format("Exit Time = {0} seconds", configuration.EntryExitTimer);
          }
        }

      }
      // Repaints the whole form once all state has been applied.
      this.Invalidate();
    }

    /// <summary>
    /// Throws an Exception with a readable message when no file is set, the file is missing or it
    /// fails to deserialize; the configuration field is replaced only when deserialization
    /// succeeds.
    /// </summary>
    private void OpenConfiguration()
    {

      string path = settings.CclxFile;
      // The path is recorded before it is checked, so configurationFile holds the attempted path
      // even when this method throws.
      configurationFile = path;
      if (string.IsNullOrEmpty(path))
      {
        throw new Exception("No configuration file specified yet");
      }
      if (!File.Exists(path))
      {
        throw new Exception(string.Format("File {0} not found", path));
      }

      try
      {
        configuration = Util.XmlDeserialize<Configuration>(path);
      }
      catch (Exception ex)
      {
        // The message carries the path and the first error's text; the inner exception object
        // itself is not attached.
        throw new Exception(string.Format("Error reading file {0} - {1}", path, ex.Message));
      }

      // Module arrays absent from the XML come back null; replacing them with empty arrays lets
      // the steps below and later code loop over them without null checks.
      if (configuration.Keypads == null)
      {
        configuration.Keypads = new Keypad[0];
      }
      if (configuration.DoorStations == null)
      {
        configuration.DoorStations = new DoorStation[0];
      }
      if (configuration.Slaves == null)
      {
        configuration.Slaves = new Slave[0];
      }
      if (configuration.ScsRios == null)
      {
        configuration.ScsRios = new ScsRio[0];
      }

      // Runs after the arrays are filled; values that are not stored in the file are then set from
      // systemSettings, before LoadControls builds the controls from the result.
      configuration.SetParent();
      configuration.SetNonSerializedValues(systemSettings);

      // The target is set in code on every load, whatever the file holds.
      configuration.ApplicationTarget = Configuration.ApplicationTargetType.WizComfort800x600;

      LoadControls();
    }

    /// <summary>
    /// Maps a module id to a display name by range, subtracting the range start to get the module
    /// number: 20 gives "UCM 4 (name)", 34 "Slave 2 (name)", 50 "DoorStation 2 (name)", 66 "Keypad
    /// 2 (name)", 85 "SCS 5" and 10 "Unknown". Ranges are tested in order and the first match wins.
    /// </summary>
    private string GetModuleName(int id)
    {
      // Every id of 1 or below, including 0 and negatives, is reported as "Comfort".
      if (id <= 1)
      {
        return "Comfort";
      }
      else if (id >= 17 && id <= 25)
      {
        int realUcmNo = id - 16;
        return string.Format("UCM {0} ({1})", realUcmNo, ConfigListItem.GetListItemName(configuration.UCMs, realUcmNo));
      }
      else if (id >= 33 && id <= 35)
      {
        int realSlaveNo = id - 32;
        return string.Format("Slave {0} ({1})", realSlaveNo, ConfigListItem.GetListItemName(configuration.Slaves, realSlaveNo));
      }
      else if (id >= 49 && id <= 51)
      {
        int realDoorStationNo = id - 48;
        return string.Format("DoorStation {0} ({1})", realDoorStationNo, ConfigListItem.GetListItemName(configuration.DoorStations, realDoorStationNo));
      }
      else if (id >= 65 && id <= 72)
      {
        int realKeypadsNo = id - 64;
        return string.Format("Keypad {0} ({1})", realKeypadsNo, ConfigListItem.GetListItemName(configuration.Keypads, realKeypadsNo));
      }
      else if (id >= 81 && id <= 95)
      {
        int realScsNo = id - 80;
        return string.Format("SCS {0}", realScsNo);
      }
      else if (id >= 1 && id <= 8)
      {
        // Since 1 was taken by the first test, only ids 2 to 8 arrive here; for example 5 gives
        // "RIO 5".
        return string.Format("RIO {0}", id);
      }
      else
      {
        // Gaps between the ranges, such as 9 to 16 or anything above 95, fall through to here.
        return "Unknown";
      }
    }

    /// <summary>
    /// Loads every file in the icons folder beside the executable into imageListUserIcons, keyed by
    /// the lower-case file name without extension, so "Door.PNG" becomes "door".
    /// </summary>
    private void LoadUserIcons()
    {
      // GetFiles sits outside the try, so a missing icons folder raises its exception to the
      // caller instead of being skipped.
      string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "icons"));
      foreach (string file in files)
      {
        try
        {
          // A file that Image.FromFile cannot read is skipped by the empty catch below and the
          // loop goes on with the next one.
          Image img = Image.FromFile(file);
          string key = Path.GetFileNameWithoutExtension(file).ToLower();
          // Removing an existing key first keeps one image per key, so of two files named alike
          // with different extensions the one read last is kept.
          if (imageListUserIcons.Images.IndexOfKey(key) >= 0)
          {
            imageListUserIcons.Images.RemoveByKey(key);
          }
          imageListUserIcons.Images.Add(key, img);
        }
        catch
        {
        }
      }
    }


  }

    /// <summary>
    /// Clips the button to a rounded rectangle on each paint and draws the top-left edge light and
    /// the bottom-right edge dark, swapping the two while the mouse is down so it looks pressed in.
    /// </summary>
    public class CustomButton : Button
    {
        /// <summary>
        /// Set on mouse down and cleared on mouse up; OnPaint reads it to choose which edge gets
        /// which pen.
        /// </summary>
        private bool pressed;
        private System.ComponentModel.IContainer components;

        public CustomButton()
        {
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            int width = Size.Width;
            int height = Size.Height;
            // Corner arc diameter in pixels; for a 100 by 40 button the corner circles sit at x 0
            // and 70, y 0 and 10, and the straight edges stop 15 pixels (diameter / 2) short of
            // each corner.
            int diameter = 30;
            // The four arcs go clockwise from the top-left at 180, 270, 360 and 90 degrees;
            // CloseFigure joins them with straight sides.
            path.AddArc(0, 0, diameter, diameter, 180, 90);
            path.AddArc(width - diameter, 0, diameter, diameter, 270, 90);
            path.AddArc(width - diameter, height - diameter, diameter, diameter, 360, 90);
            path.AddArc(0, height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            // Setting Region clips both drawing and mouse hits to the rounded shape.
            this.Region = new System.Drawing.Region(path);
            // Two open paths split the outline into halves so each half can get its own pen
            // colour.
            System.Drawing.Drawing2D.GraphicsPath topLeftEdge = new System.Drawing.Drawing2D.GraphicsPath();
            topLeftEdge.AddLine(0, height - diameter / 2, 0, diameter / 2);
            topLeftEdge.AddArc(0, 0, diameter, diameter, 180, 90);
            topLeftEdge.AddLine(diameter / 2, 0, width - diameter / 2, 0);
            topLeftEdge.AddArc(width - diameter, 0, diameter, diameter, 270, 90);
            System.Drawing.Drawing2D.GraphicsPath bottomRightEdge = new System.Drawing.Drawing2D.GraphicsPath();
            bottomRightEdge.AddLine(width, diameter / 2, width, height - diameter / 2);
            bottomRightEdge.AddArc(width - diameter, height - diameter, diameter, diameter, 360, 90);
            bottomRightEdge.AddLine(diameter / 2, height, width - diameter / 2, height);
            bottomRightEdge.AddArc(0, height - diameter, diameter, diameter, 90, 90);

            var lightPen = new System.Drawing.Pen(Color.White, 3);
            // Inset alignment keeps the 3-pixel stroke inside the path, so the region edge does
            // not cut it off.
            lightPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            var darkPen = new System.Drawing.Pen(Color.DarkSlateGray, 3);
            darkPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

            // Not pressed gives a white top-left and dark bottom-right (raised); pressed gives the
            // reverse (sunken).
            pevent.Graphics.DrawPath(pressed ? darkPen : lightPen, topLeftEdge);
            pevent.Graphics.DrawPath(pressed ? lightPen : darkPen, bottomRightEdge);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
        {
            pressed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
        {
            pressed = false;
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// Returning false hides the dotted focus rectangle on this button.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }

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
            this.SuspendLayout();
            // 
            // customButton
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// ProgressForm - displays a Cancel button and a progress bar
    /// </summary>
    public class ProgressForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Set once the form starts closing so MouseLeave no longer turns the wait cursor back on.
        /// </summary>
        private bool closing;

        /// <summary>
        /// ProgressForm constructor
        /// </summary>
        public ProgressForm()
        {
            InitializeComponent();
            // Force cursor. On some systems the hourglass would disappear within a few seconds
            // Use a negative Percent to use "Marquee" style
            Application.UseWaitCursor = true;
        }

        /// <summary>
        /// Gets or sets the cancel button text (defaults to "Cancel")
        /// </summary>
        public string CancelText
        {
            get { return buttonCancel.Text; }
            set { buttonCancel.Text = value; }
        }

        /// <summary>
        /// Updates the progress indicator
        /// </summary>
        public void UpdateInfo(ProgressInfo info)
        {
            // A negative Percent selects the marquee style, which shows activity without a value;
            // 0 or more selects continuous and sets Value, which must fit the bar's default 0 to
            // 100 range or the ProgressBar throws.
            if (info.Percent < 0)
            {
                // Style is only assigned when it changes, since updates can arrive often.
                if (progressBar1.Style != ProgressBarStyle.Marquee)
                {
                    progressBar1.Style = ProgressBarStyle.Marquee;
                }
            }
            else
            {
                if (progressBar1.Style != ProgressBarStyle.Continuous)
                {
                    progressBar1.Style = ProgressBarStyle.Continuous;
                }
                progressBar1.Value = info.Percent;
            }
            // Title becomes the window caption and Message the text beside the bar.
            Text = info.Title;
            labelDescription.Text = info.Message;
            // ensure at least one screen update (necessary in case functions to update the display are called often)
            Focus();
        }

        private void buttonCancel_MouseEnter(object sender, EventArgs e)
        {
            // Remove hourglass to that user can move to help
            Application.UseWaitCursor = false;
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            if (!closing)
            {
                // Restore hourglass
                Application.UseWaitCursor = true;
            }
        }

        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the application-wide wait cursor and blocks the Cancel button's MouseLeave
            // from restoring it after the form goes.
            Application.UseWaitCursor = false;
            closing = true;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 10);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(307, 32);
            this.labelDescription.TabIndex = 6;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(252, 45);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(98, 27);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.MouseEnter += new System.EventHandler(this.buttonCancel_MouseEnter);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 49);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(220, 19);
            this.progressBar1.TabIndex = 4;
            // 
            // ProgressForm
            // 
            this.AcceptButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 87);
            this.ControlBox = false;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormProgress1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }

  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Visual styles and text rendering are set before any window is created; FormTouch1 then
      // runs as the main form until it closes.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormTouch1());
    }
  }

}
