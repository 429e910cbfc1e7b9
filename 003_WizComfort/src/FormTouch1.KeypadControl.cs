/*
 * Runs the main touch-screen form, from startup through panel login to the keypad, control menu,
 * X10 and responses pages. The constructor restores user settings, reads the current volume,
 * decrypts the PIN from the last sign-in and loads the configuration. Login then creates the
 * panel, checks the PIN and starts the status thread. Button handlers turn user actions into text
 * commands sent through panel.RequestUcm, such as "KD" key codes and "X!" X10 commands, so they
 * expect Login to have created the panel. The control menu list grows and shrinks in place as rows
 * are clicked, and its feedback columns are rebuilt from the status held in configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;
using Comfort;
using CoreAudioApi;
using GlacialComponents.Controls;
using PC_VolumeControl;
using XCtrls;

namespace WizComfort
{
    public partial class FormTouch1 : Form
    {
        /// <summary>
        /// Read-only access to the configuration loaded at startup, which the control menu, X10 and
        /// responses code read from.
        /// </summary>
        public Comfort.Configuration Configuration             { get { return configuration; } }
        /// <summary>
        /// Milliseconds since the last login reset, added to by timerDateTime and compared against
        /// settings.Timeout to decide on automatic logout.
        /// </summary>
        public int                 ElapsedTime                     { get { return elapsedTime; } set { elapsedTime = value; }}
        public ComfortPanel        Panel                           { get { return panel; } }

        /// <summary>
        /// Product and publisher strings copied from application settings in the constructor;
        /// HardwareProductName is the caption of the login error boxes.
        /// </summary>
        public SystemSettings systemSettings = new SystemSettings();

        /// <summary>
        /// Per-user settings holding the encrypted last sign-in code, the idle timeout in seconds,
        /// the AudioOnKeypad switch and the upgrade flag.
        /// </summary>
        private WizSettings settings = new WizSettings();
        /// <summary>
        /// The PIN in plain text. It is decrypted from settings at startup and reused by Login. A
        /// failed login empties it so the next attempt prompts again.
        /// </summary>
        public  string      Pin                                 = "";

        private bool        timerGetStatusFirstTime             = true;
        private Stack<Comfort.Tuple<int, int>> goBackStack      = new Stack<Comfort.Tuple<int,int>>();
        private Queue<Object> progressQueue                     = new Queue<object>();
        //
        // Constructor.
        //
        public FormTouch1()
        {
            // Stays false when reading the flag fails, because in that case the process is
            // restarted before it is used.
            bool upgradeRequired = false;

            // Upgrade the user stored saved settings, this must be done before we call InitializeComponent()
            try
            {
                // Reading the first stored setting is where a damaged user settings file surfaces,
                // as a ConfigurationException.
                upgradeRequired = settings.UpgradeRequired;
            }
            catch (ConfigurationException ex)
            {
                // The inner exception carries the path of the damaged file; deleting it lets the
                // restarted process fall back to default settings.
                string filename = ((ConfigurationException)ex.InnerException).Filename;

                MessageBox.Show("Your user settings file has become corrupted. This may be due to a crash or improper exiting of the program. \n\nYour user settings will be reset to default values in order to continue.");      
                File.Delete(filename);

                // If we delete it we have to restart
                Application.Restart();
                // Application.Restart starts a new instance, and Kill then ends this one at once
                // so the constructor never carries on with the bad settings.
                Process.GetCurrentProcess().Kill();
            }

            // Upgrade user stored saved settings, do it here because InitializeComponent may nuke it, but ignore exceptions
            if (upgradeRequired)
            {
                try
                {
                    // Any failure during the upgrade is swallowed, and the flag is still cleared
                    // so the upgrade is not attempted again.
                    settings.Upgrade();
                }
                catch 
                { 
                }
                settings.UpgradeRequired = false;

            }

            // The product strings have to be in systemSettings before InitializeComponent and
            // before any message box that uses them as a caption.
            WizComfort.Properties.Settings set = new WizComfort.Properties.Settings();
            systemSettings.HardwareProductName = set.HardwareProductName;
            systemSettings.SoftwareProductName = set.SoftwareProductName;
            systemSettings.Company = set.Company;
            systemSettings.Publisher = set.Publisher;
            systemSettings.WebSiteUrl = set.WebSiteUrl;


            InitializeComponent();


            // Show the version number, without the revision, in the version label on the home page.
            String version   = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            int    lastPeriod = version.LastIndexOf('.');
            labelWizComfort.Text = String.Concat("WizComfort ", version.Substring(0, lastPeriod));


            // See if we can get the Master Volume via CoreAudioApi
            try
            {
                MMDeviceEnumerator DevEnum = new MMDeviceEnumerator();
                // Asks Core Audio for the default playback endpoint. If any step throws, the
                // exception is swallowed and the VolumeControl path below takes over while
                // audioDevice is null.
                audioDevice                = DevEnum.GetDefaultAudioEndpoint(EDataFlow.eRender,ERole.eMultimedia);

                // The scalar volume runs from 0.0 to 1.0 and the trackbar from 0 to 100, so 0.35
                // shows as 35.
                trackBarVolume.Value						= (int) (audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100);
                // Subscribing here keeps the trackbar in step when the Windows volume is changed
                // outside this program.
                audioDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification);
            }
            catch (Exception)
            {
            }

            // Get the master volume via VolumeControl
            if (audioDevice == null)
            {
                try
                {
                    int volume               = VolumeControl.GetVolume();
                    // Scales the VolumeControl level to the 0-100 trackbar: a level of 32768 gives
                    // 32768 * 100 / 65536 = 50.
                    trackBarVolume.Value = volume * 100 / 65536;
                }
                catch (Exception)
                {
                }
            }
            
            // Set the current directory to the program directory
            Directory.SetCurrentDirectory(Application.StartupPath);

            // Get the PIN from the last login
            StringBuilder pin = new StringBuilder();
            // Recovers the PIN that Login encrypted with the same key, so a returning user is not
            // prompted again.
            Authorisation.Decrypt(settings.LastSigninCode, Authorisation.SIGNIN_KEY, pin);
            Pin = pin.ToString();

            // Read the saved configuration file
            if (!LoadConfiguration() && !EditSettings())
            {
                // If we deleted the configuration file then we have to restart
                Application.Restart();
                // EditSettings runs only when LoadConfiguration fails. The process restarts only
                // when both return false.
                Process.GetCurrentProcess().Kill();
            }

            // Runs after the configuration is loaded, so the settings and user icons are applied
            // to a ready configuration.
            UpdateFromSettings();
            LoadUserIcons();


            // Add a global message filter
            Application.AddMessageFilter(new GlobalMessageFilter(this));
        }



        //
        // Form FormClosing event handler.  Clean up resources.
        //
        private void FormTouch1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaves full screen before closing, which shows the taskbar again if the form had
            // hidden it.
            if (fullScreen)
            {
                ToggleFullScreen();
            }
            // Set after the window state is restored, so ToggleFullScreen above still runs with
            // closing false.
            closing = true;
        }



        //
        // Full Screen button handler
        //
        private void buttonFullScreen_Click(object sender, EventArgs e)
        {
            ToggleFullScreen();
            // The icon shows the state a further click would switch to: the normal-screen image
            // while full screen, and the full-screen image otherwise.
            buttonFullScreen.ImageNormal = fullScreen ? Properties.Resources.NormalScreen : Properties.Resources.FullScreen;
        }



        //
        // Change between normal and full screen
        //
        private void ToggleFullScreen()
        {
            // Flips the flag first, so the branch below performs the new mode and not the old one.
            fullScreen      = !fullScreen;
            // Chooses the display from where the client area is now, so full screen fills the
            // monitor the form is on.
            Screen screen   = Screen.FromRectangle(RectangleToScreen(ClientRectangle));

            if (fullScreen)
            {
                // Do we really get the window state? I would have expected some palaver with get WINDOWPLACEMENT...SetWINDOWPLACEMENT
                windowState        = WindowState;
                // State and position are saved before going full screen and put back by the else
                // branch below.
                windowLocation     = Location;

                // Only hide the taskbar if this is the primary display
                if (screen.Primary)
                {
                    // Shell_TrayWnd is the window class of the Windows taskbar. Hiding it lets the
                    // maximized borderless form cover the whole primary screen.
                    int  taskbarHandle = FindWindow("Shell_TrayWnd", "");
                    ShowWindow(taskbarHandle, SW_HIDE);

                    FormBorderStyle    = FormBorderStyle.None;
                    Location           = new Point(0, 0);
                    WindowState        = FormWindowState.Maximized;
                }
                else
                {
                    FormBorderStyle    = FormBorderStyle.None;
                    // On a secondary display the form is moved to that screen's top-left corner
                    // before it is maximized, so it maximizes there.
                    Location           = new Point(screen.Bounds.X, screen.Bounds.Y);
                    WindowState        = FormWindowState.Maximized;
                }
            }
            else
            {
                // The border is restored before the saved state and location, so the window comes
                // back as a normal sizable frame.
                FormBorderStyle        = FormBorderStyle.Sizable;

                // Only show the taskbar again if this is the primary display
                if (screen.Primary)
                {
                    int taskbarHandle  = FindWindow("Shell_TrayWnd", "");
                    ShowWindow(taskbarHandle, SW_SHOWNORMAL);
                }

                // Puts back the state and position saved when full screen was entered.
                WindowState            = windowState;
                Location               = windowLocation;
            }
        }



        //
        // TabControl event handlers.
        //
        private void tabControlMain_Deselected(object sender, TabControlEventArgs e)
        {
            // Called while the old page is still selected, so SaveLast sees the page being left.
            SaveLast();
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes controls that depend on the page now shown.
            AdjustUI();
        }



        private void buttonKeypad_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageKeypad;
        }

        private void buttonControl_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageControl;
        }

        private void buttonInputsOutputs_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageInputsOutputs;
        }

        private void buttonIdentification_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageIdentification;
        }

        private void buttonCommunication_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageCommunication;
        }

        private void buttonSchedule_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageSchedule;
        }

        private void buttonInterfaces_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageInterfaces;
        }

        private void buttonTools_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageTools;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageUpdate;
        }

        private void buttonSystemInformation_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedTab = tabPageSystemInformation;
        }



        //
        // Navigation handling.
        //
        private void buttonBack_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void buttonHome_Click(object sender, EventArgs e)
        {
            // Saves the current page explicitly before jumping to the home page.
            SaveLast();
            tabControlMain.SelectedTab = tabPageHome;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: with no panel yet, or when logged out, it logs in with panel info;
            // otherwise it logs out. AdjustUI then shows the new state.
            if (panel == null || panel.Status == ComfortPanel.LoginStatus.Logout)
            {
                Login(true);
            }
            else
            {
                Logout();
            }

            AdjustUI();
        }

        /// <summary>
        /// Returns true once the panel accepts a PIN and false only when the user cancels the PIN
        /// dialog. With getInfo true it also reads the panel information.
        /// </summary>
        private bool Login(bool getInfo)
        {
            // Create the comfort panel if necessary
            CreatePanel(true);

            // Loop until we are logged in, or cancel
            while (true)
            {
                // Pin has to be entered if it's empty
                if (Pin.Length == 0)
                {
                    // Shown only when no PIN is held, which happens on the first attempt with no
                    // saved sign-in code or after a rejected attempt.
                    FormLogin formLogin = new FormLogin();
                    if (formLogin.ShowDialog(this) == DialogResult.Cancel)
                        return false;

                    Pin = formLogin.GetPin();
                }

                // Tries the current PIN on the panel; only Success leaves the loop.
                ComfortPanel.UcmError error = panel.Login(Pin, false);
                if (error == ComfortPanel.UcmError.Success)
                    break;

                // Each known error shows its own localized message. Any other error code shows
                // nothing, but the PIN is still cleared and the user is prompted again.
                switch (error)
                {
                    case ComfortPanel.UcmError.NoConnection:
                        MessageBox.Show(SR.GetString("LoginNoConnection"), systemSettings.HardwareProductName);
                        break;
                    case ComfortPanel.UcmError.WriteError:
                        MessageBox.Show(SR.GetString("LoginWriteError"),   systemSettings.HardwareProductName);
                        break;
                    case ComfortPanel.UcmError.NoResponse:
                        MessageBox.Show(SR.GetString("LoginNoResponse"),   systemSettings.HardwareProductName);
                        break;
                    case ComfortPanel.UcmError.NoAuth:
                        MessageBox.Show(SR.GetString("LoginNoAuth"),       systemSettings.HardwareProductName);
                        break;
                }

                // Ask for the PIN again.
                Pin = "";
            }

            // Get the panel information
            if (getInfo)
            {
                // The wait cursor is shown only while the panel info is read, since that call
                // blocks the UI thread.
                Cursor.Current = Cursors.WaitCursor;
                panel.GetPanelInfo();
                Cursor.Current = Cursors.Default;
            }

            // Save the PIN in settings
            StringBuilder pin = new StringBuilder();
            // Only a PIN that worked is encrypted and saved, and the constructor decrypts it at
            // the next start.
            Authorisation.Encrypt(Pin, Authorisation.SIGNIN_KEY, pin);
            settings.LastSigninCode = pin.ToString();
            settings.Save();

            // Display the system information
            LoadSystemInformation();

            // Start the status thread
            statusThread            = new Thread(new ThreadStart(StatusThreadProc));
            // As a background thread it does not keep the process alive once the form has closed.
            statusThread.IsBackground = true;
            statusThread.Name       = "StatusThread";
            statusThread.Start();

            // Reset the timeout
            elapsedTime = 0;

            // The idle timeout restarts from zero, so timerDateTime measures time since this
            // login.
            return true;
        }

        private void Logout()
        {
            // Logs out of the panel first so AdjustUI can show the logged-out state; the status
            // thread is stopped afterwards.
            panel.Logout();
            AdjustUI();

            // The check allows a logout when no status thread has been started.
            if (statusThread != null)
            {
                statusThread.Abort();
                statusThread = null;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }



        //
        // Handle the keypad buttons on the main form
        //
        private void keypad_Click(object sender, System.EventArgs e)
        {
            // Every keypad button shares this handler, and the button label decides which key code
            // is sent.
            BitmapButton button = (BitmapButton)sender;
            string    buttonText = button.Text;
            // 255 marks a label with no key code, and such a click sends nothing.
            byte    keyPosition=255;

            // Digit buttons
            if (String.CompareOrdinal(buttonText, "0") >= 0 && String.CompareOrdinal(buttonText, "9") <= 0)
            {
                // A single-digit label passes both ordinal comparisons. Its code is the low four
                // bits of the character: '7' is 0x37, giving 7, so "KD07" is sent.
                keyPosition = (byte)(buttonText[0] & 0x0F);
            }
            else if (buttonText == "F")
            {
                keyPosition = 0x0A;
            }
            else if (buttonText == "*")
            {
                keyPosition = 0x0B;
            }
            else if (buttonText == "#")
            {
                // The code sent for '#' depends on the AudioOnKeypad user setting.
                keyPosition = settings.AudioOnKeypad ? (byte)0x0C : (byte)0x1A;
            }
            else if (buttonText == "Away")
            {
                keyPosition = 0x0D;
            }
            else if (buttonText == "Night")
            {
                keyPosition = 0x0E;
            }
            else if (buttonText == "Day")
            {
                keyPosition = 0x0F;
            }

            if (keyPosition != 0xFF)
            {
                // Sends "KD" plus two hex digits, so "Night" (0x0E) becomes "KD0E". Null and 0 are
                // passed where KeypadEnter passes "OK" and 1000.
                panel.RequestUcm(string.Format("KD{0:X2}", keyPosition), null, 0);
            }
        }



        //
        // LED blink timer
        //
        private void timerBlink_Tick(object sender, System.EventArgs e)
        {
            // Each tick advances the blink state of all four LEDs together, so they blink in step.
            ledOff.Blink();
            ledArm.Blink();
            ledAC.Blink();
            ledMsg.Blink();
        }



        //
        // See if we have to log the user off after a timeout
        // Update date & time.
        //
        private void timerDateTime_Tick(object sender, System.EventArgs e)
        {
            // Rewritten on every tick, for example "05-Mar-2024 14:07:09".
            labelDateTime.Text = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");

            // Idle time is counted only when a timeout is set, a panel exists and the user is
            // logged in.
            if (settings.Timeout > 0 && panel != null && panel.Status != ComfortPanel.LoginStatus.Logout)
            {
                // Adds the timer interval in milliseconds per tick, whatever the interval is.
                elapsedTime += timerDateTime.Interval;

                // Integer division in seconds: with a 60 second timeout, logout happens once
                // elapsedTime reaches 61000 ms, because 60000 / 1000 is not greater than 60.
                if(elapsedTime/1000 > settings.Timeout)
                {
                    Logout();
                }
            }
        }



        //
        // Entry/Exit timer handling.
        //
        private void timerEntryExit_Tick(object sender, System.EventArgs e)
        {
            // Decrement the Entry/Exit timer and stop it when it has expired.
            configuration.EntryExitTimer--;
            // Stops once the count reaches zero or below, so later ticks do not drive it further
            // negative.
            if (configuration.EntryExitTimer <= 0)
            {
                timerEntryExit.Enabled = false;
            }
            // Called on every tick, so the display follows the countdown.
            AdjustUI();
        }



        #region Volume Control

        //
        // Called when the volume control is moved externally (windows level changes).
        //
        private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Core Audio can raise this notification on a thread other than the UI thread, so the
            // call is re-run on the form's thread and this call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification), data);
                return;
            }

            // Same 0-1 to 0-100 scaling as the startup read: 0.8 shows as 80.
            trackBarVolume.Value = (int)(data.MasterVolume * 100);
        }



        //
        // Called when the volume trackbar is scrolled.
        //
        private void trackBarVolume_Scroll(object sender, System.EventArgs e)
        {
            if (audioDevice != null)
            {
                // A trackbar value of 35 sets the scalar volume to 0.35.
                audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar = trackBarVolume.Value/100f;
            }
            else
            {
                try
                {
                    // Scales 0-100 back to the VolumeControl range: 50 gives 50 * 65535 / 100 =
                    // 32767. Any failure is ignored.
                    VolumeControl.SetVolume(trackBarVolume.Value*65535/100);
                }
                catch (Exception)
                {
                }
            }
        }



        #endregion

        #region Mute button

        private void buttonMute_Click(object sender, EventArgs e)
        {
            // With Core Audio the endpoint's own mute flag is toggled and read back, so the icon
            // follows the device state.
            if (audioDevice != null)
            {
                audioDevice.AudioEndpointVolume.Mute = !audioDevice.AudioEndpointVolume.Mute;
                buttonMute.ImageNormal               = audioDevice.AudioEndpointVolume.Mute ? Properties.Resources.SoundOff : Properties.Resources.SoundOn;
            }
            else
            {
                // Without Core Audio, mute is done by hand. The volume is saved and set to zero,
                // and unmuting restores the saved value.
                muted = !muted;
                try
                {
                    if (muted)
                    {
                        // The level is read just before muting, so unmuting restores the level at
                        // that moment.
                        savedVolume = VolumeControl.GetVolume();
                        VolumeControl.SetVolume(0);
                    }
                    else
                    {
                        VolumeControl.SetVolume(savedVolume);
                    }
                    buttonMute.ImageNormal = muted ? Properties.Resources.SoundOff : Properties.Resources.SoundOn;
                }
                catch (Exception)
                {
                }
            }
        }


        #endregion

        //
        // Enter a whole text string from the keypad, one key at a time.
        //
        private void KeypadEnter(string text)
        {
            // Each character is sent as its own "KD" request, in order, before the next one is
            // sent.
            for (int i = 0; i < text.Length; i++)
            {
                // Convert string char into panel character
                string key;
                char   c = text[i];
                if (c == 'F')
                {
                    // 'F' and '#' map to fixed codes here. Unlike keypad_Click, '#' does not
                    // depend on AudioOnKeypad.
                    key = "0A";
                }
                else if(c == '#')
                {
                    key = "0C";
                }
                else if (c == '/')
                {
                    key = "1B";
                }
                else
                {
                    // Any other character is sent with a leading zero, so '5' becomes "05" and the
                    // request is "KD05".
                    key = "0" + c;
                }

                // Send it and wait for the OK reply
                panel.RequestUcm(String.Format("KD{0}", key), "OK", 1000);
            }
        }

        #region Control tab

        //
        // Handle Deselected event for the control tab control
        //
        private void tabControlControl_Deselected(object sender, TabControlEventArgs e)
        {
            // Save the currently selected tab
            SaveLast();
        }

        //
        // Build the control menu tree, this will only have items in the front
        // if there is 1 one the first level group
        //
        void BuildControlMenuTree()
        {
            // The list is rebuilt from scratch, which collapses anything that was expanded.
            listViewHomeControlMenu.Items.Clear();
            if (configuration.ControlMenuGroups.Length == 1)
            {
                // With one group there is no group row; its items are listed from the top as if
                // the group were already expanded.
                ExpandControlMenuGroup(configuration.ControlMenuGroups[0], 0);
            }
            else
            {
                foreach (ControlMenuGroup group in configuration.ControlMenuGroups)
                {
                    GLItem item = new GLItem();
                    // A group row reads "number - phrase" and carries the group in Tag, which the
                    // MouseDown handler uses to expand it.
                    item.SubItems.Add(string.Format("{0} - {1}", group.Number, group.Phrase));
                    item.Tag = group;
                    listViewHomeControlMenu.Items.Add(item);
                }
            }
        }

        //
        // Handle MouseDown in the control menu homepage tree
        //  Expand the tree when a ControlMenuGroup item is clicked.
        //  Remove it when a ControlMenuGroup or ControlMenuItem are clicked.
        //
        private void listViewHomeControlMenu_MouseDown(object sender, MouseEventArgs e)
        {
            // The handler acts on the first selected row. A click that selects nothing does
            // nothing.
            if (listViewHomeControlMenu.SelectedItems.Count == 0)
                return;

            GLItem item = listViewHomeControlMenu.SelectedItems[0];

            if (item.Tag is ControlMenuGroup)
            {
                // A group counts as expanded when the row right after it holds a ControlMenuItem.
                ControlMenuGroup group = item.Tag as ControlMenuGroup;

                // Index of the next item after this one
                int nextItemIndex = item.Parent.Items.FindItemIndex(item) + 1;

                // if we expanded a group already, remove all its children 
                if (nextItemIndex < item.Parent.Items.Count &&
                    item.Parent.Items[nextItemIndex].Tag is ControlMenuItem)
                {
                    // This is a control menu group removal when the group is already expanded

                    // While the tag isn't a group, remove items
                    while (nextItemIndex < item.Parent.Items.Count &&
                           !(item.Parent.Items[nextItemIndex].Tag is ControlMenuGroup))
                    {
                        // Removes item and sub-item rows up to the next group row or the end of
                        // the list, which collapses this group.
                        listViewHomeControlMenu.Items.RemoveAt(nextItemIndex);
                    }

                }
                else
                {
                    // Remove children of this group that are already expanded before adding new ones
                    for (int i = 0; i < item.Parent.Items.Count;)
                    {
                        // Removes every row that is not a group, so any other expanded group and
                        // its sub-items collapse before this one opens.
                        if (!(item.Parent.Items[i].Tag is ControlMenuGroup))
                        {
                            listViewHomeControlMenu.Items.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }

                    // The removals above can move this row up, so its position is found again
                    // before inserting.
                    nextItemIndex = item.Parent.Items.FindItemIndex(item) + 1;
                    ExpandControlMenuGroup(group, nextItemIndex);
                }
            }
            else if (item.Tag is ControlMenuItem)
            {
                ControlMenuItem controlMenuItem = item.Tag as ControlMenuItem;
                // Items and their sub-items follow the same pattern one level down: the next row
                // shows whether this item is open.
                int index = item.Parent.Items.FindItemIndex(item);

                // Index of the next item after this one
                int nextItemIndex = index + 1;

                // If we already expanded this item before
                if(nextItemIndex < item.Parent.Items.Count &&
                   item.Parent.Items[nextItemIndex].Tag is ControlMenuSubItem)
                {
                    // Remove all sub item children
                    while(nextItemIndex < item.Parent.Items.Count &&
                          item.Parent.Items[nextItemIndex].Tag is ControlMenuSubItem)
                    {
                        // Removes only the run of sub-item rows after this item and leaves the
                        // next item or group row.
                        listViewHomeControlMenu.Items.RemoveAt(nextItemIndex);
                    }
                }
                else
                {
                    // Remove children that are already expanded before adding new ones
                    for (int i = 0; i < item.Parent.Items.Count;)
                    {
                        // Removes sub-item rows wherever they are, so only one item shows its
                        // sub-items at a time.
                        if (item.Parent.Items[i].Tag is ControlMenuSubItem)
                        {
                            listViewHomeControlMenu.Items.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }

                    // Reset after removal
                    index = item.Parent.Items.FindItemIndex(item);
                    // Inserting at index + 1 and counting up keeps the sub-items in their
                    // configured order right after the item.
                    nextItemIndex = index + 1;

                    // Add new items
                    foreach (ControlMenuSubItem sub in controlMenuItem.ControlMenuSubItems)
                    {
                        // A sub-item gets a row when it has a phrase or a named response, even if
                        // the phrase is empty.
                        if (!string.IsNullOrEmpty(sub.Phrase) || sub.ResponseNameSpecified)
                        {
                            GLItem newItem = new GLItem();
                            newItem.SubItems.Add("");

                            // The button carries the sub-item in Tag. ExecuteControlMenuSubItem
                            // reads it back to find the response to run.
                            BitmapButton b = new BitmapButton();
                            b.Text = sub.Phrase;
                            BitmapButton bb = b;
                            bb.Tag = sub;
                            bb.Click += new System.EventHandler(this.ExecuteControlMenuSubItem);
                            // An icon is added only when the user icon list has an image keyed by
                            // the exact phrase; otherwise the button shows text only.
                            if (imageListUserIcons.Images.IndexOfKey(sub.Phrase) >= 0)
                            {
                                bb.ImageNormal = imageListUserIcons.Images[sub.Phrase];
                                bb.ImageBorderEnabled = false;
                                bb.ImageDropShadow = false;
                                bb.ImageAlign = ContentAlignment.MiddleLeft;
                            }

                            GLSubItem subItem = new GLSubItem();
                            subItem.Control = bb;
                            subItem.ForceText = false;

                            newItem.SubItems.Add(subItem);
                            newItem.Tag = sub;

                            listViewHomeControlMenu.Items.Insert(nextItemIndex++, newItem);
                        }
                    }
                }
            }
            else if (item.Tag is ControlMenuSubItem)
            {
                // Update the 3rd item from the left in this row, this is the button, or the feedback.
                for (int i = 0; i < listViewHomeControlMenu.Items.Count; i++)
                {
                    // Each sub-item row is updated, not just the clicked one, so each row's
                    // ForceText follows that row's own selection state.
                    GLItem iter = listViewHomeControlMenu.Items[i];

                    if (iter.Tag is ControlMenuSubItem)
                    {
                         // Forcetext changes the state of the text when the item is selected or deselected
                        iter.SubItems[2].ForceText = !iter.Selected;
                    }
                }
            }
            // Repaints the list once after whichever change was made above.
            listViewHomeControlMenu.Invalidate();
        }

        void ExpandControlMenuGroup(ControlMenuGroup controlMenuGroup, int index)
        {
            // Inserts items from the given index on, counting up so the rows keep the group's
            // order.
            foreach (ControlMenuItem menuItem in controlMenuGroup.ControlMenuItems)
            {
                // Items with no phrase and no feedback are skipped, so they get no row.
                if (!String.IsNullOrEmpty(menuItem.Phrase) || menuItem.FeedbackType != ControlMenuItem.Feedback.None)
                {
                    GLItem row = new GLItem();
                    // Two leading spaces indent items under their group, for example "  3 -
                    // Lights".
                    row.SubItems.Add(string.Format("  {0} - {1}", menuItem.Number, menuItem.Phrase));
                    row.Tag = menuItem;

                    // Feedback columns are filled before the row is inserted, so a new row shows
                    // current status at once.
                    UpdateFeedback(row);
                    listViewHomeControlMenu.Items.Insert(index++, row);
                }
            }
        }

        //
        // Refresh the feedback columns of a control menu item from the status of its feedback source.
        //
        private void UpdateFeedback(GLItem gli)
        {
            // The row must carry a ControlMenuItem in Tag; the other row kinds are not handled
            // here.
            ControlMenuItem cmItemStatusUpdate = (ControlMenuItem)gli.Tag;

            // A fresh column set is built and compared with the row at the end, so the row is
            // replaced only when its text changes.
            GLSubItemCollection subItems = new GLSubItemCollection();
            // The first column keeps the row label unchanged.
            subItems.Add(gli.SubItems[0].Text);

            if (cmItemStatusUpdate.FeedbackType != ControlMenuItem.Feedback.None)
            {
                bool   isBitMapButton = false;
                string feedbackText   = "";

                bool   isTrackBar     = false;
                string trackBarText   = "";

                // Each feedback type looks up its source by FeedbackName. A null lookup adds no
                // columns, and the check below then leaves the row as it is.
                if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.AnalogInput)
                {
                    Zone zone = (Zone)ConfigListItem.GetListItem(configuration.Zones, cmItemStatusUpdate.FeedbackName);
                    if (zone != null)
                    {
                        // Fully off and fully on show as a state, anything in between as a value
                        if (zone.Status == "0")
                        {
                            // An analog input reading exactly "0" or "255" is shown as Off or On
                            // text. Any other reading, such as "128", gets a trackbar.
                            isBitMapButton = true;
                            feedbackText   = "Off";
                        }
                        else if (zone.Status == "255")
                        {
                            isBitMapButton = true;
                            feedbackText   = "On";
                        }
                        else
                        {
                            isTrackBar   = true;
                            trackBarText = zone.Status;
                        }
                    }
                }
                else if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.Counter)
                {
                    // Counters and sensor responses are always shown as a trackbar with the value
                    // as text.
                    Counter counter = (Counter)ConfigListItem.GetListItem(configuration.Counters, cmItemStatusUpdate.FeedbackName);
                    if (counter != null)
                    {
                        isTrackBar   = true;
                        trackBarText = counter.Status;
                    }
                }
                else if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.Flag)
                {
                    // Flags, outputs and zones show their status string as text, with an icon
                    // found by the same text.
                    Flag flag = (Flag)ConfigListItem.GetListItem(configuration.Flags, cmItemStatusUpdate.FeedbackName);
                    if (flag != null)
                    {
                        isBitMapButton = true;
                        feedbackText   = flag.Status;
                    }
                }
                else if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.Output)
                {
                    Output output = (Output)ConfigListItem.GetListItem(configuration.Outputs, cmItemStatusUpdate.FeedbackName);
                    if (output != null)
                    {
                        isBitMapButton = true;
                        feedbackText   = output.Status;
                    }
                }
                else if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.Sensor)
                {
                    SensorResponse sensorResponse = (SensorResponse)ConfigListItem.GetListItem(configuration.SensorResponses, cmItemStatusUpdate.FeedbackName);
                    if (sensorResponse != null)
                    {
                        isTrackBar   = true;
                        trackBarText = sensorResponse.Status;
                    }
                }
                else if (cmItemStatusUpdate.FeedbackType == ControlMenuItem.Feedback.Zone)
                {
                    Zone zone = (Zone)ConfigListItem.GetListItem(configuration.Zones, cmItemStatusUpdate.FeedbackName);
                    if (zone != null)
                    {
                        isBitMapButton = true;
                        feedbackText   = zone.Status;
                    }
                }

                // The text column holds the raw status, and the trackbar column next to it shows
                // the same value graphically.
                if (isTrackBar == true)
                {
                    int feedbackTrackValue = 0;
                    // A status that isn't a number leaves the value at 0, so the trackbar sits at
                    // the left end.
                    int.TryParse(trackBarText, out feedbackTrackValue);

                    GLSubItem centreItem = new GLSubItem();
                    centreItem.Text = trackBarText;
                    subItems.Add(centreItem);

                    TrackBar feedbackTrackBar = new TrackBar();
                    // The trackbar covers 0 to 255; a parsed value outside that range is shown at
                    // the nearer end.
                    feedbackTrackBar.Maximum = 255;
                    feedbackTrackBar.Value = Math.Max(0, Math.Min(255, feedbackTrackValue));
                    feedbackTrackBar.Height = 32;
                    feedbackTrackBar.BackColor = Color.Silver;
                    feedbackTrackBar.TickStyle = TickStyle.Both;
                    feedbackTrackBar.TickFrequency = 10;
                    feedbackTrackBar.AutoSize = false;
                    // Disabled so the bar only displays the value and can't be dragged.
                    feedbackTrackBar.Enabled = false;

                    GLSubItem feedbackItem = new GLSubItem();
                    feedbackItem.Control = feedbackTrackBar;
                    feedbackItem.ForceText = false;

                    subItems.Add(feedbackItem);
                }
                else if (isBitMapButton == true)
                {
                    GLSubItem feedbackItem = new GLSubItem();
                    feedbackItem.Text = feedbackText;
                    // Icons are keyed by lower-case status, so "On" uses the "on" image; with no
                    // match IndexOfKey returns -1.
                    feedbackItem.ImageIndex = imageListUserIcons.Images.IndexOfKey(feedbackText.ToLower());

                    subItems.Add(feedbackItem);

                    //Add an empty subitem or your column will be misaligned
                    feedbackItem = new GLSubItem();
                    feedbackItem.Text = "";
                    subItems.Add(feedbackItem);
                }


                // The row is replaced if the new set has more columns than the row has, or if any
                // of its texts differ from the row's.
                bool update = true;
                // Example: an On/Off row whose status changes from "Off" to "On" differs in the
                // second column and is rebuilt; an unchanged status leaves it as it is.
                if (subItems.Count <= gli.SubItems.Count)
                {
                    update = false;
                    for (int i = 0; i < subItems.Count; i++)
                    {
                        if (subItems[i].Text != gli.SubItems[i].Text)
                        {
                            update = true;
                            break;
                        }
                    }
                }

                // The columns are replaced together, so the row never mixes old and new feedback.
                if (update)
                {
                    gli.SubItems.Clear();
                    foreach (GLSubItem glsi in subItems)
                    {
                        gli.SubItems.Add(glsi);
                    }
                }
            }
        }

        private void ExecuteControlMenuSubItem(object sender, System.EventArgs e)
        {
            // Only a button whose Tag is a ControlMenuSubItem is acted on; any other sender is
            // ignored.
            BitmapButton bb = sender as BitmapButton;
            if (bb != null && bb.Tag is ControlMenuSubItem)
            {
                ControlMenuSubItem subItem = (ControlMenuSubItem)bb.Tag;

                // Finds the number of the response named by the sub-item; a result of zero or
                // below runs nothing.
                int nr = Comfort.ConfigListItem.GetListItemNumber(configuration.Responses, subItem.ResponseName);

                if (nr > 0) DoResponse(nr);
            }
        }

        private void UpdateFeedbackItems()
        {
            // Refreshes feedback only for item rows shown now. Group and sub-item rows are
            // skipped, and items in collapsed groups have no rows to update.
            foreach (GLItem gli in listViewHomeControlMenu.Items)
            {
                if (gli.Tag is ControlMenuItem)
                {
                    UpdateFeedback(gli);
                }
            }
        }

        #endregion Control tab

        #region X10

        //
        // Load the X10 controls
        //
        private void LoadX10()
        {
            // The receiver name list is refilled from the configuration each time the X10 page is
            // loaded.
            comboBoxX10Name.Items.Clear();

            foreach (X10Rx x10rx in configuration.X10Rxs)
            {
                comboBoxX10Name.Items.Add(x10rx.Name);
            }
            // The first X10 receiver is selected, if the configuration has one.
            if (comboBoxX10Name.Items.Count > 0)
                comboBoxX10Name.SelectedIndex = 0;

            // Housecode items aren't added here, so the first entry already in the combobox is
            // selected.
            comboBoxHousecode.SelectedIndex = 0;

            // Units 1 to 16, steps 1 to 10 and dim values 0 to 63.
            comboBoxUnit.Items.Clear();
            comboBoxSteps.Items.Clear();
            comboBoxDimValue.Items.Clear();
            // Fills units 1 to 16, steps 1 to 10 and dim values 0 to 63. The first entry of each
            // is selected.
            for (int i = 1; i <= 16; i++)
            {
                comboBoxUnit.Items.Add(i.ToString());
            }
            comboBoxUnit.SelectedIndex = 0;

            for (int i = 1; i <= 10; i++)
            {
                comboBoxSteps.Items.Add(i.ToString());
            }
            comboBoxSteps.SelectedIndex = 0;

            for (int i = 0; i < 64; i++)
            {
                comboBoxDimValue.Items.Add(i.ToString());
            }
            comboBoxDimValue.SelectedIndex = 0;
        }

        //
        // Housecode index changed, update Name combobox
        //
        private void comboBoxHousecode_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateX10NameCombobox();
        }
        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateX10NameCombobox();
        }

        private void UpdateX10NameCombobox()
        {   
            // Find the named X10 sensor and update the comboboxes to match
            comboBoxX10Name.Text = "";
            // The name box is blanked first and stays blank when no receiver matches both
            // housecode and unit.
            foreach (X10Rx x10Rx in configuration.X10Rxs)
            {
                // The match is on the combobox texts, so unit "3" must equal the receiver's Unit
                // string exactly.
                if(x10Rx.Housecode == comboBoxHousecode.Text && x10Rx.Unit == comboBoxUnit.Text)
                {
                    comboBoxX10Name.Text            = x10Rx.Name;
                    return;
                }
            }
        }



        //
        // X10 name index changed - update housecode and unit.
        //
        private void comboBoxX10Name_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Find the named X10 sensor and update the comboboxes to match
            foreach (X10Rx x10Rx in configuration.X10Rxs)
            {
                // The first receiver with a matching name sets the housecode and unit boxes, and
                // the loop stops there.
                if (x10Rx.Name == comboBoxX10Name.Text)
                {
                    comboBoxHousecode.Text         = x10Rx.Housecode;
                    comboBoxUnit.Text              = x10Rx.Unit;
                    return;
                }
            }
        }



        //
        // Send the X10 on/off commands.
        //
        private void buttonX10On_Click(object sender, EventArgs e)
        {
            int unit = 1;
            Int32.TryParse(comboBoxUnit.Text, out unit);

            // Housecode text, unit as two hex digits, then a fixed suffix: housecode "A", unit 12
            // gives "X!A0C05"; Off below gives "X!A0C07".
            string command = string.Format("X!{0}{1:X2}05", comboBoxHousecode.Text, unit);
            panel.RequestUcm(command, false);
        }

        private void buttonX10Off_Click(object sender, EventArgs e)
        {
            int unit = 1;
            Int32.TryParse(comboBoxUnit.Text, out unit);

            string command = string.Format("X!{0}{1:X2}07", comboBoxHousecode.Text, unit);
            panel.RequestUcm(command, false);
        }

        private void buttonX10AllLightsOn_Click(object sender, EventArgs e)
        {
            // House-wide commands put "00" where the unit goes, so housecode "B" gives "X!B0003".
            string command = string.Format("X!{0}0003", comboBoxHousecode.Text);
            panel.RequestUcm(command, false);
        }

        private void buttonX10AllUnitsOff_Click(object sender, EventArgs e)
        {
            string command = string.Format("X!{0}0001", comboBoxHousecode.Text);
            panel.RequestUcm(command, false);
        }

        private void buttonX10AllLightsOff_Click(object sender, EventArgs e)
        {
            string command = string.Format("X!{0}000D", comboBoxHousecode.Text);
            panel.RequestUcm(command, false);
        }



        //
        // Send the X10 bright/dim commands
        //
        private void buttonX10Bright_Click(object sender, EventArgs e)
        {
            int unit = 1;
            Int32.TryParse(comboBoxUnit.Text, out unit);

            int steps = 1;
            Int32.TryParse(comboBoxSteps.Text, out steps);

            // The step count is sent first as two hex digits, so 10 steps gives "DA6D0A", followed
            // by the X10 command for the unit.
            string command = string.Format("DA6D{0:X2}", steps);
            panel.RequestUcm(command, false);

            // Sent after the step request, for example "X!A030B" for housecode A, unit 3.
            command = string.Format("X!{0}{1:X2}0B", comboBoxHousecode.Text, unit);
            panel.RequestUcm(command, false);
        }

        private void buttonX10Dim_Click(object sender, EventArgs e)
        {
            int unit = 1;
            Int32.TryParse(comboBoxUnit.Text, out unit);

            int steps = 1;
            Int32.TryParse(comboBoxSteps.Text, out steps);

            string command = string.Format("DA6D{0:X2}", steps);
            panel.RequestUcm(command, false);

            command = string.Format("X!{0}{1:X2}09", comboBoxHousecode.Text, unit);
            panel.RequestUcm(command, false);
        }



        //
        // Send the X10 preset dim command
        //
        private void buttonX10PresetDim_Click(object sender, EventArgs e)
        {
            int unit = 1;
            Int32.TryParse(comboBoxUnit.Text, out unit);

            int value = 0;
            Int32.TryParse(comboBoxDimValue.Text, out value);

            // The dim value goes in as two hex digits, so 63 gives "DA8C3F31", sent before the X10
            // command for the unit.
            string command = string.Format("DA8C{0:X2}31", value);
            panel.RequestUcm(command, false);

            // Ends in "0F", for example "X!A030F" for housecode A, unit 3.
            command = string.Format("X!{0}{1:X2}0F", comboBoxHousecode.Text, unit);
            panel.RequestUcm(command, false);
        }

        #endregion X10

        #region Responses

        //
        // Load the responses tab with a list of possible responses
        //
        private void LoadResponses()
        {
            // Rebuilt from the configuration each time, so the list matches the responses now
            // loaded.
            listViewResponses.Items.Clear();
            foreach (Response response in configuration.Responses)
            {
                // Only hide responses that have no action source
                string[] actionSource = response.ActionSource;
                // A response with an empty ActionSource array is left out of the list.
                if (actionSource.Length != 0)
                {
                    GLItem gli = new GLItem();

                    gli.SubItems.Add(response.Number.ToString());
                    gli.SubItems.Add(response.Name);
                    gli.SubItems.Add(response.Description);
                    gli.Tag = response;

                    // button and button2 are the same object. Its Click runs ExecuteResponse, and
                    // the row's Tag holds the response.
                    BitmapButton button = new BitmapButton();
                    BitmapButton button2 = button;
                    button2.Text = "Execute";
                    button2.Click += new EventHandler(ExecuteResponse);

                    GLSubItem glsi = new GLSubItem();
                    glsi.Control = button;
                    // ForceText is set true for the Execute column, while control menu buttons are
                    // set false.
                    glsi.ForceText = true;

                    gli.SubItems.Add(glsi);
                    listViewResponses.Items.Add(gli);
                }
            }
        }
        #endregion Responses
    }
}
