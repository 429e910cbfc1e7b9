/*
 * Lays out and styles the form's status icons, keypad, LEDs, volume slider and control tabs, and
 * wires their event handlers.
 */
namespace WizComfort
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;




    public partial class FormTouch1 : System.Windows.Forms.Form
    {

        #region initialize component

        /// <summary>
        /// The controls must already exist before this runs; every keypad key, Away to F, shares
        /// keypad_Click.
        /// </summary>
        private void InitializeComponentPart2()
        {
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();

            #region comms

            this.labelLowBattery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowBattery.Location = new System.Drawing.Point(57, 275);
            this.labelLowBattery.Name = "labelLowBattery";
            this.labelLowBattery.Size = new System.Drawing.Size(214, 16);
            this.labelLowBattery.TabIndex = 50;
            this.labelLowBattery.Text = "Comfort, SEM 2";
            // 
            // pictureBoxLowBattery
            // 
            this.pictureBoxLowBattery.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxLowBattery.Image = global::WizComfort.Properties.Resources.LowBattery40;
            this.pictureBoxLowBattery.Location = new System.Drawing.Point(5, 260);
            this.pictureBoxLowBattery.Name = "pictureBoxLowBattery";
            this.pictureBoxLowBattery.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxLowBattery.TabIndex = 49;
            this.pictureBoxLowBattery.TabStop = false;
            // 
            // labelCommsFailure
            // 
            this.labelCommsFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCommsFailure.Location = new System.Drawing.Point(57, 225);
            this.labelCommsFailure.Name = "labelCommsFailure";
            this.labelCommsFailure.Size = new System.Drawing.Size(214, 16);
            this.labelCommsFailure.TabIndex = 48;
            this.labelCommsFailure.Text = "Keypad1";
            // 
            // pictureBoxCommsFailure
            // 
            this.pictureBoxCommsFailure.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxCommsFailure.Image = global::WizComfort.Properties.Resources.CommsFailure40;
            this.pictureBoxCommsFailure.Location = new System.Drawing.Point(5, 210);
            this.pictureBoxCommsFailure.Name = "pictureBoxCommsFailure";
            this.pictureBoxCommsFailure.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxCommsFailure.TabIndex = 47;
            this.pictureBoxCommsFailure.TabStop = false;
            // 
            // pictureBoxPhoneTrouble
            // 
            this.pictureBoxPhoneTrouble.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxPhoneTrouble.Image = global::WizComfort.Properties.Resources.PhoneTrouble40;
            this.pictureBoxPhoneTrouble.Location = new System.Drawing.Point(5, 110);
            this.pictureBoxPhoneTrouble.Name = "pictureBoxPhoneTrouble";
            this.pictureBoxPhoneTrouble.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxPhoneTrouble.TabIndex = 46;
            this.pictureBoxPhoneTrouble.TabStop = false;
            // 
            // pictureBoxAlarmState
            // 
            this.pictureBoxAlarmState.BackColor = System.Drawing.Color.DarkGray;
            this.pictureBoxAlarmState.Image = global::WizComfort.Properties.Resources.AlarmStateIdle40;
            this.pictureBoxAlarmState.Location = new System.Drawing.Point(5, 10);
            this.pictureBoxAlarmState.Name = "pictureBoxAlarmState";
            this.pictureBoxAlarmState.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxAlarmState.TabIndex = 33;
            this.pictureBoxAlarmState.TabStop = false;

            #endregion comms

            #region keypad

            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.BorderColor = System.Drawing.Color.DarkBlue;
            this.button1.FocusRectangleEnabled = true;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button1.Location = new System.Drawing.Point(20, 20);
            this.button1.Name = "button1";
            this.button1.OffsetPressedContent = true;
            this.button1.Size = new System.Drawing.Size(88, 64);
            this.button1.StretchImage = false;
            this.button1.TabIndex = 24;
            this.button1.Text = "1";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextDropShadow = true;
            this.button1.Click += new System.EventHandler(this.keypad_Click);
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.trackBarVolume.AutoSize = false;
            this.trackBarVolume.BackColor = System.Drawing.Color.DimGray;
            this.trackBarVolume.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackBarVolume.Location = new System.Drawing.Point(190, 401);
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Size = new System.Drawing.Size(204, 42);
            this.trackBarVolume.TabIndex = 40;
            this.trackBarVolume.TickFrequency = 10;
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume.Value = 50;
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            // 
            // buttonMute
            // 
            this.buttonMute.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonMute.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMute.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonMute.FocusRectangleEnabled = true;
            this.buttonMute.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMute.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonMute.ImageBorderEnabled = false;
            this.buttonMute.ImageDropShadow = true;
            this.buttonMute.ImageFocused = null;
            this.buttonMute.ImageInactive = null;
            this.buttonMute.ImageMouseOver = null;
            this.buttonMute.ImageNormal = global::WizComfort.Properties.Resources.SoundOn;
            this.buttonMute.ImagePressed = null;
            this.buttonMute.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonMute.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonMute.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonMute.Location = new System.Drawing.Point(400, 401);
            this.buttonMute.Name = "buttonMute";
            this.buttonMute.OffsetPressedContent = true;
            this.buttonMute.Size = new System.Drawing.Size(40, 42);
            this.buttonMute.StretchImage = false;
            this.buttonMute.TabIndex = 41;
            this.buttonMute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMute.TextDropShadow = true;
            this.buttonMute.Click += new System.EventHandler(this.buttonMute_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(134, 388);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 22);
            this.label4.TabIndex = 22;
            this.label4.Text = "Msg";
            // 
            // ledMsg
            // 
            this.ledMsg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ledMsg.BackColor = System.Drawing.Color.Black;
            this.ledMsg.LEDColor = System.Drawing.Color.LimeGreen;
            this.ledMsg.LEDState = LED.State.Off;
            this.ledMsg.Location = new System.Drawing.Point(146, 415);
            this.ledMsg.Margin = new System.Windows.Forms.Padding(20);
            this.ledMsg.Name = "ledMsg";
            this.ledMsg.Size = new System.Drawing.Size(13, 31);
            this.ledMsg.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(97, 388);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 22);
            this.label3.TabIndex = 20;
            this.label3.Text = "AC";
            // 
            // button4
            // 
            this.button4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button4.BackColor = System.Drawing.SystemColors.Control;
            this.button4.BorderColor = System.Drawing.Color.DarkBlue;
            this.button4.FocusRectangleEnabled = true;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button4.Location = new System.Drawing.Point(20, 116);
            this.button4.Name = "button4";
            this.button4.OffsetPressedContent = true;
            this.button4.Size = new System.Drawing.Size(88, 64);
            this.button4.StretchImage = false;
            this.button4.TabIndex = 27;
            this.button4.Text = "4";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button4.TextDropShadow = true;
            this.button4.Click += new System.EventHandler(this.keypad_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(53, 388);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 22);
            this.label2.TabIndex = 18;
            this.label2.Text = "Arm";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 388);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 22);
            this.label1.TabIndex = 17;
            this.label1.Text = "Off";
            // 
            // ledAC
            // 
            this.ledAC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ledAC.BackColor = System.Drawing.Color.Black;
            this.ledAC.LEDColor = System.Drawing.Color.Red;
            this.ledAC.LEDState = LED.State.Off;
            this.ledAC.Location = new System.Drawing.Point(106, 415);
            this.ledAC.Margin = new System.Windows.Forms.Padding(37);
            this.ledAC.Name = "ledAC";
            this.ledAC.Size = new System.Drawing.Size(13, 31);
            this.ledAC.TabIndex = 21;
            // 
            // button7
            // 
            this.button7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button7.BackColor = System.Drawing.SystemColors.Control;
            this.button7.BorderColor = System.Drawing.Color.DarkBlue;
            this.button7.FocusRectangleEnabled = true;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button7.Location = new System.Drawing.Point(20, 212);
            this.button7.Name = "button7";
            this.button7.OffsetPressedContent = true;
            this.button7.Size = new System.Drawing.Size(88, 64);
            this.button7.StretchImage = false;
            this.button7.TabIndex = 30;
            this.button7.Text = "7";
            this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button7.TextDropShadow = true;
            this.button7.Click += new System.EventHandler(this.keypad_Click);
            // 
            // buttonAway
            // 
            this.buttonAway.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonAway.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAway.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonAway.FocusRectangleEnabled = true;
            this.buttonAway.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAway.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAway.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonAway.ImageBorderEnabled = false;
            this.buttonAway.ImageDropShadow = false;
            this.buttonAway.ImageFocused = null;
            this.buttonAway.ImageInactive = null;
            this.buttonAway.ImageMouseOver = null;
            this.buttonAway.ImageNormal = global::WizComfort.Properties.Resources.Away36;
            this.buttonAway.ImagePressed = null;
            this.buttonAway.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonAway.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonAway.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonAway.Location = new System.Drawing.Point(352, 20);
            this.buttonAway.Name = "buttonAway";
            this.buttonAway.OffsetPressedContent = true;
            this.buttonAway.Size = new System.Drawing.Size(88, 64);
            this.buttonAway.StretchImage = false;
            this.buttonAway.TabIndex = 36;
            this.buttonAway.Text = "Away";
            this.buttonAway.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAway.TextDropShadow = true;
            this.buttonAway.Click += new System.EventHandler(this.keypad_Click);
            // 
            // ledArm
            // 
            this.ledArm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ledArm.BackColor = System.Drawing.Color.Black;
            this.ledArm.LEDColor = System.Drawing.Color.Red;
            this.ledArm.LEDState = LED.State.Off;
            this.ledArm.Location = new System.Drawing.Point(66, 415);
            this.ledArm.Margin = new System.Windows.Forms.Padding(20);
            this.ledArm.Name = "ledArm";
            this.ledArm.Size = new System.Drawing.Size(13, 31);
            this.ledArm.TabIndex = 19;
            // 
            // buttonNight
            // 
            this.buttonNight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonNight.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNight.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonNight.FocusRectangleEnabled = true;
            this.buttonNight.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonNight.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonNight.ImageBorderEnabled = false;
            this.buttonNight.ImageDropShadow = false;
            this.buttonNight.ImageFocused = null;
            this.buttonNight.ImageInactive = null;
            this.buttonNight.ImageMouseOver = null;
            this.buttonNight.ImageNormal = global::WizComfort.Properties.Resources.Night36;
            this.buttonNight.ImagePressed = null;
            this.buttonNight.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonNight.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonNight.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonNight.Location = new System.Drawing.Point(352, 116);
            this.buttonNight.Name = "buttonNight";
            this.buttonNight.OffsetPressedContent = true;
            this.buttonNight.Size = new System.Drawing.Size(88, 64);
            this.buttonNight.StretchImage = false;
            this.buttonNight.TabIndex = 37;
            this.buttonNight.Text = "Night";
            this.buttonNight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNight.TextDropShadow = true;
            this.buttonNight.Click += new System.EventHandler(this.keypad_Click);
            // 
            // buttonDay
            // 
            this.buttonDay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonDay.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDay.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonDay.FocusRectangleEnabled = true;
            this.buttonDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonDay.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonDay.ImageBorderEnabled = false;
            this.buttonDay.ImageDropShadow = false;
            this.buttonDay.ImageFocused = null;
            this.buttonDay.ImageInactive = null;
            this.buttonDay.ImageMouseOver = null;
            this.buttonDay.ImageNormal = global::WizComfort.Properties.Resources.Day36;
            this.buttonDay.ImagePressed = null;
            this.buttonDay.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonDay.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonDay.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonDay.Location = new System.Drawing.Point(352, 212);
            this.buttonDay.Name = "buttonDay";
            this.buttonDay.OffsetPressedContent = true;
            this.buttonDay.Size = new System.Drawing.Size(88, 64);
            this.buttonDay.StretchImage = false;
            this.buttonDay.TabIndex = 38;
            this.buttonDay.Text = "Day";
            this.buttonDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDay.TextDropShadow = true;
            this.buttonDay.Click += new System.EventHandler(this.keypad_Click);
            // 
            // buttonF
            // 
            this.buttonF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonF.BackColor = System.Drawing.SystemColors.Control;
            this.buttonF.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonF.FocusRectangleEnabled = true;
            this.buttonF.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonF.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonF.ImageBorderEnabled = true;
            this.buttonF.ImageDropShadow = true;
            this.buttonF.ImageFocused = null;
            this.buttonF.ImageInactive = null;
            this.buttonF.ImageMouseOver = null;
            this.buttonF.ImageNormal = null;
            this.buttonF.ImagePressed = null;
            this.buttonF.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonF.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonF.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonF.Location = new System.Drawing.Point(352, 308);
            this.buttonF.Name = "buttonF";
            this.buttonF.OffsetPressedContent = true;
            this.buttonF.Size = new System.Drawing.Size(88, 64);
            this.buttonF.StretchImage = false;
            this.buttonF.TabIndex = 39;
            this.buttonF.Text = "F";
            this.buttonF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonF.TextDropShadow = true;
            this.buttonF.Click += new System.EventHandler(this.keypad_Click);
            // 
            // ledOff
            // 
            this.ledOff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ledOff.BackColor = System.Drawing.Color.Black;
            this.ledOff.LEDColor = System.Drawing.Color.LimeGreen;
            this.ledOff.LEDState = LED.State.Off;
            this.ledOff.Location = new System.Drawing.Point(26, 415);
            this.ledOff.Margin = new System.Windows.Forms.Padding(11);
            this.ledOff.Name = "ledOff";
            this.ledOff.Size = new System.Drawing.Size(13, 31);
            this.ledOff.TabIndex = 16;
            // 
            // buttonStar
            // 
            this.buttonStar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonStar.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStar.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonStar.FocusRectangleEnabled = true;
            this.buttonStar.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStar.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonStar.ImageBorderEnabled = true;
            this.buttonStar.ImageDropShadow = true;
            this.buttonStar.ImageFocused = null;
            this.buttonStar.ImageInactive = null;
            this.buttonStar.ImageMouseOver = null;
            this.buttonStar.ImageNormal = null;
            this.buttonStar.ImagePressed = null;
            this.buttonStar.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonStar.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonStar.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonStar.Location = new System.Drawing.Point(20, 308);
            this.buttonStar.Name = "buttonStar";
            this.buttonStar.OffsetPressedContent = true;
            this.buttonStar.Size = new System.Drawing.Size(88, 64);
            this.buttonStar.StretchImage = false;
            this.buttonStar.TabIndex = 33;
            this.buttonStar.Text = "*";
            this.buttonStar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStar.TextDropShadow = true;
            this.buttonStar.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button0
            // 
            this.button0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button0.BackColor = System.Drawing.SystemColors.Control;
            this.button0.BorderColor = System.Drawing.Color.DarkBlue;
            this.button0.FocusRectangleEnabled = true;
            this.button0.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button0.Location = new System.Drawing.Point(128, 308);
            this.button0.Name = "button0";
            this.button0.OffsetPressedContent = true;
            this.button0.Size = new System.Drawing.Size(88, 64);
            this.button0.StretchImage = false;
            this.button0.TabIndex = 34;
            this.button0.Text = "0";
            this.button0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button0.TextDropShadow = true;
            this.button0.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button8
            // 
            this.button8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button8.BackColor = System.Drawing.SystemColors.Control;
            this.button8.BorderColor = System.Drawing.Color.DarkBlue;
            this.button8.FocusRectangleEnabled = true;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button8.Location = new System.Drawing.Point(128, 212);
            this.button8.Name = "button8";
            this.button8.OffsetPressedContent = true;
            this.button8.Size = new System.Drawing.Size(88, 64);
            this.button8.StretchImage = false;
            this.button8.TabIndex = 31;
            this.button8.Text = "8";
            this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button8.TextDropShadow = true;
            this.button8.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button5.BackColor = System.Drawing.SystemColors.Control;
            this.button5.BorderColor = System.Drawing.Color.DarkBlue;
            this.button5.FocusRectangleEnabled = true;
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button5.Location = new System.Drawing.Point(128, 116);
            this.button5.Name = "button5";
            this.button5.OffsetPressedContent = true;
            this.button5.Size = new System.Drawing.Size(88, 64);
            this.button5.StretchImage = false;
            this.button5.TabIndex = 28;
            this.button5.Text = "5";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button5.TextDropShadow = true;
            this.button5.Click += new System.EventHandler(this.keypad_Click);
            // 
            // buttonHash
            // 
            this.buttonHash.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHash.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHash.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonHash.FocusRectangleEnabled = true;
            this.buttonHash.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHash.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonHash.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonHash.ImageBorderEnabled = true;
            this.buttonHash.ImageDropShadow = true;
            this.buttonHash.ImageFocused = null;
            this.buttonHash.ImageInactive = null;
            this.buttonHash.ImageMouseOver = null;
            this.buttonHash.ImageNormal = null;
            this.buttonHash.ImagePressed = null;
            this.buttonHash.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonHash.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonHash.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonHash.Location = new System.Drawing.Point(240, 308);
            this.buttonHash.Name = "buttonHash";
            this.buttonHash.OffsetPressedContent = true;
            this.buttonHash.Size = new System.Drawing.Size(88, 64);
            this.buttonHash.StretchImage = false;
            this.buttonHash.TabIndex = 35;
            this.buttonHash.Text = "#";
            this.buttonHash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonHash.TextDropShadow = true;
            this.buttonHash.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.BorderColor = System.Drawing.Color.DarkBlue;
            this.button2.FocusRectangleEnabled = true;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button2.Location = new System.Drawing.Point(128, 20);
            this.button2.Name = "button2";
            this.button2.OffsetPressedContent = true;
            this.button2.Size = new System.Drawing.Size(88, 64);
            this.button2.StretchImage = false;
            this.button2.TabIndex = 25;
            this.button2.Text = "2";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2.TextDropShadow = true;
            this.button2.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button9
            // 
            this.button9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button9.BackColor = System.Drawing.SystemColors.Control;
            this.button9.BorderColor = System.Drawing.Color.DarkBlue;
            this.button9.FocusRectangleEnabled = true;
            this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button9.Location = new System.Drawing.Point(240, 212);
            this.button9.Name = "button9";
            this.button9.OffsetPressedContent = true;
            this.button9.Size = new System.Drawing.Size(88, 64);
            this.button9.StretchImage = false;
            this.button9.TabIndex = 32;
            this.button9.Text = "9";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button9.TextDropShadow = true;
            this.button9.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.BorderColor = System.Drawing.Color.DarkBlue;
            this.button3.FocusRectangleEnabled = true;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button3.Location = new System.Drawing.Point(240, 20);
            this.button3.Name = "button3";
            this.button3.OffsetPressedContent = true;
            this.button3.Size = new System.Drawing.Size(88, 64);
            this.button3.StretchImage = false;
            this.button3.TabIndex = 26;
            this.button3.Text = "3";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextDropShadow = true;
            this.button3.Click += new System.EventHandler(this.keypad_Click);
            // 
            // button6
            // 
            this.button6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button6.BackColor = System.Drawing.SystemColors.Control;
            this.button6.BorderColor = System.Drawing.Color.DarkBlue;
            this.button6.FocusRectangleEnabled = true;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.button6.Location = new System.Drawing.Point(240, 116);
            this.button6.Name = "button6";
            this.button6.OffsetPressedContent = true;
            this.button6.Size = new System.Drawing.Size(88, 64);
            this.button6.StretchImage = false;
            this.button6.TabIndex = 29;
            this.button6.Text = "6";
            this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button6.TextDropShadow = true;
            this.button6.Click += new System.EventHandler(this.keypad_Click);

            #endregion keypad

            #region tab control

            // 
            // tabPageControl
            // 
            this.tabPageControl.Controls.Add(this.tabControlControl);
            this.tabPageControl.Location = new System.Drawing.Point(0, 0);
            this.tabPageControl.Name = "tabPageControl";
            this.tabPageControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageControl.Size = new System.Drawing.Size(772, 466);
            this.tabPageControl.TabIndex = 17;
            this.tabPageControl.Text = "tabPage1";
            this.tabPageControl.UseVisualStyleBackColor = true;
            // 
            // tabControlControl
            // 
            this.tabControlControl.Controls.Add(this.tabPageHomeControl);
            this.tabControlControl.Controls.Add(this.tabPageX10Tx);
            this.tabControlControl.Controls.Add(this.tabPageResponses);
            this.tabControlControl.Controls.Add(this.tabPageIrTx);
            this.tabControlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlControl.ItemSize = new System.Drawing.Size(120, 40);
            this.tabControlControl.Location = new System.Drawing.Point(3, 3);
            this.tabControlControl.myBackColor = System.Drawing.Color.Silver;
            this.tabControlControl.Name = "tabControlControl";
            this.tabControlControl.SelectedIndex = 0;
            this.tabControlControl.Size = new System.Drawing.Size(766, 460);
            this.tabControlControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlControl.TabIndex = 0;
            this.tabControlControl.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlControl_Deselected);
            // 
            // tabPageHomeControl
            // 
            this.tabPageHomeControl.BackColor = System.Drawing.Color.Silver;
            this.tabPageHomeControl.Controls.Add(this.listViewHomeControlMenu);
            this.tabPageHomeControl.ImageIndex = 0;
            this.tabPageHomeControl.Location = new System.Drawing.Point(4, 44);
            this.tabPageHomeControl.Name = "tabPageHomeControl";
            this.tabPageHomeControl.Size = new System.Drawing.Size(758, 412);
            this.tabPageHomeControl.TabIndex = 0;
            this.tabPageHomeControl.Text = "Home Control";
            // 
            // listViewHomeControlMenu
            // 
            this.listViewHomeControlMenu.AllowColumnResize = true;
            this.listViewHomeControlMenu.AllowMultiselect = false;
            this.listViewHomeControlMenu.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewHomeControlMenu.AlternatingColors = false;
            this.listViewHomeControlMenu.AutoHeight = false;
            this.listViewHomeControlMenu.BackColor = System.Drawing.Color.Silver;
            this.listViewHomeControlMenu.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "Column1";
            glColumn1.NumericSort = false;
            glColumn1.Text = "Column";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 300;
            glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "Column2";
            glColumn2.NumericSort = false;
            glColumn2.Text = "Column";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            glColumn2.Width = 100;
            glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "Column1x";
            glColumn3.NumericSort = false;
            glColumn3.Text = "Column";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Width = 270;
            this.listViewHomeControlMenu.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3});
            this.listViewHomeControlMenu.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
            this.listViewHomeControlMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHomeControlMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewHomeControlMenu.FullRowSelect = true;
            this.listViewHomeControlMenu.GridColor = System.Drawing.Color.DarkGray;
            this.listViewHomeControlMenu.GridLines = GlacialComponents.Controls.GLGridLines.None;
            this.listViewHomeControlMenu.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.Horizontal;
            this.listViewHomeControlMenu.GridTypes = GlacialComponents.Controls.GLGridTypes.OddRows;
            this.listViewHomeControlMenu.HeaderHeight = 0;
            this.listViewHomeControlMenu.HeaderVisible = false;
            this.listViewHomeControlMenu.HeaderWordWrap = false;
            this.listViewHomeControlMenu.HotColumnTracking = false;
            this.listViewHomeControlMenu.HotItemTracking = false;
            this.listViewHomeControlMenu.HotTrackingColor = System.Drawing.Color.LightGray;
            this.listViewHomeControlMenu.HoverEvents = false;
            this.listViewHomeControlMenu.HoverTime = 1;
            this.listViewHomeControlMenu.ImageList = this.imageListUserIcons;
            this.listViewHomeControlMenu.ItemHeight = 34;
            this.listViewHomeControlMenu.ItemWordWrap = false;
            this.listViewHomeControlMenu.Location = new System.Drawing.Point(0, 0);
            this.listViewHomeControlMenu.Name = "listViewHomeControlMenu";
            this.listViewHomeControlMenu.Selectable = true;
            this.listViewHomeControlMenu.SelectedTextColor = System.Drawing.Color.White;
            this.listViewHomeControlMenu.ShowBorder = true;
            this.listViewHomeControlMenu.ShowFocusRect = false;
            this.listViewHomeControlMenu.Size = new System.Drawing.Size(758, 412);
            this.listViewHomeControlMenu.SortType = GlacialComponents.Controls.SortTypes.SortAlphaDesign;
            this.listViewHomeControlMenu.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.listViewHomeControlMenu.TabIndex = 5;
            this.listViewHomeControlMenu.Text = "glacialList1";
            this.listViewHomeControlMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewHomeControlMenu_MouseDown);
            // 
            // tabPageX10Tx
            // 
            this.tabPageX10Tx.BackColor = System.Drawing.Color.Silver;
            this.tabPageX10Tx.Controls.Add(this.buttonX10AllLightsOff);
            this.tabPageX10Tx.Controls.Add(this.buttonX10AllUnitsOff);
            this.tabPageX10Tx.Controls.Add(this.buttonX10AllLightsOn);
            this.tabPageX10Tx.Controls.Add(this.comboBoxSteps);
            this.tabPageX10Tx.Controls.Add(this.comboBoxDimValue);
            this.tabPageX10Tx.Controls.Add(this.comboBoxX10Name);
            this.tabPageX10Tx.Controls.Add(this.comboBoxUnit);
            this.tabPageX10Tx.Controls.Add(this.labelHousecode);
            this.tabPageX10Tx.Controls.Add(this.comboBoxHousecode);
            this.tabPageX10Tx.Controls.Add(this.buttonX10PresetDim);
            this.tabPageX10Tx.Controls.Add(this.buttonX10Dim);
            this.tabPageX10Tx.Controls.Add(this.buttonX10Bright);
            this.tabPageX10Tx.Controls.Add(this.buttonX10Off);
            this.tabPageX10Tx.Controls.Add(this.buttonX10On);
            this.tabPageX10Tx.Controls.Add(this.labelValue);
            this.tabPageX10Tx.Controls.Add(this.labelSteps);
            this.tabPageX10Tx.Controls.Add(this.labelX10Name);
            this.tabPageX10Tx.Controls.Add(this.labelUnit);
            this.tabPageX10Tx.ImageIndex = 1;
            this.tabPageX10Tx.Location = new System.Drawing.Point(4, 44);
            this.tabPageX10Tx.Name = "tabPageX10Tx";
            this.tabPageX10Tx.Size = new System.Drawing.Size(758, 412);
            this.tabPageX10Tx.TabIndex = 1;
            this.tabPageX10Tx.Text = "X10";
            // 
            // buttonX10AllLightsOff
            // 
            this.buttonX10AllLightsOff.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10AllLightsOff.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10AllLightsOff.FocusRectangleEnabled = true;
            this.buttonX10AllLightsOff.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllLightsOff.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10AllLightsOff.ImageBorderEnabled = true;
            this.buttonX10AllLightsOff.ImageDropShadow = true;
            this.buttonX10AllLightsOff.ImageFocused = null;
            this.buttonX10AllLightsOff.ImageInactive = null;
            this.buttonX10AllLightsOff.ImageMouseOver = null;
            this.buttonX10AllLightsOff.ImageNormal = null;
            this.buttonX10AllLightsOff.ImagePressed = null;
            this.buttonX10AllLightsOff.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10AllLightsOff.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10AllLightsOff.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10AllLightsOff.Location = new System.Drawing.Point(572, 126);
            this.buttonX10AllLightsOff.Name = "buttonX10AllLightsOff";
            this.buttonX10AllLightsOff.OffsetPressedContent = true;
            this.buttonX10AllLightsOff.Size = new System.Drawing.Size(118, 48);
            this.buttonX10AllLightsOff.StretchImage = false;
            this.buttonX10AllLightsOff.TabIndex = 57;
            this.buttonX10AllLightsOff.Text = "All Lights Off";
            this.buttonX10AllLightsOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllLightsOff.TextDropShadow = true;
            this.buttonX10AllLightsOff.Click += new System.EventHandler(this.buttonX10AllLightsOff_Click);
            // 
            // buttonX10AllUnitsOff
            // 
            this.buttonX10AllUnitsOff.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10AllUnitsOff.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10AllUnitsOff.FocusRectangleEnabled = true;
            this.buttonX10AllUnitsOff.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllUnitsOff.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10AllUnitsOff.ImageBorderEnabled = true;
            this.buttonX10AllUnitsOff.ImageDropShadow = true;
            this.buttonX10AllUnitsOff.ImageFocused = null;
            this.buttonX10AllUnitsOff.ImageInactive = null;
            this.buttonX10AllUnitsOff.ImageMouseOver = null;
            this.buttonX10AllUnitsOff.ImageNormal = null;
            this.buttonX10AllUnitsOff.ImagePressed = null;
            this.buttonX10AllUnitsOff.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10AllUnitsOff.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10AllUnitsOff.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10AllUnitsOff.Location = new System.Drawing.Point(436, 126);
            this.buttonX10AllUnitsOff.Name = "buttonX10AllUnitsOff";
            this.buttonX10AllUnitsOff.OffsetPressedContent = true;
            this.buttonX10AllUnitsOff.Size = new System.Drawing.Size(118, 48);
            this.buttonX10AllUnitsOff.StretchImage = false;
            this.buttonX10AllUnitsOff.TabIndex = 56;
            this.buttonX10AllUnitsOff.Text = "All Units Off";
            this.buttonX10AllUnitsOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllUnitsOff.TextDropShadow = true;
            this.buttonX10AllUnitsOff.Click += new System.EventHandler(this.buttonX10AllUnitsOff_Click);
            // 
            // buttonX10AllLightsOn
            // 
            this.buttonX10AllLightsOn.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10AllLightsOn.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10AllLightsOn.FocusRectangleEnabled = true;
            this.buttonX10AllLightsOn.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllLightsOn.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10AllLightsOn.ImageBorderEnabled = true;
            this.buttonX10AllLightsOn.ImageDropShadow = true;
            this.buttonX10AllLightsOn.ImageFocused = null;
            this.buttonX10AllLightsOn.ImageInactive = null;
            this.buttonX10AllLightsOn.ImageMouseOver = null;
            this.buttonX10AllLightsOn.ImageNormal = null;
            this.buttonX10AllLightsOn.ImagePressed = null;
            this.buttonX10AllLightsOn.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10AllLightsOn.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10AllLightsOn.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10AllLightsOn.Location = new System.Drawing.Point(295, 126);
            this.buttonX10AllLightsOn.Name = "buttonX10AllLightsOn";
            this.buttonX10AllLightsOn.OffsetPressedContent = true;
            this.buttonX10AllLightsOn.Size = new System.Drawing.Size(118, 48);
            this.buttonX10AllLightsOn.StretchImage = false;
            this.buttonX10AllLightsOn.TabIndex = 55;
            this.buttonX10AllLightsOn.Text = "All Lights On";
            this.buttonX10AllLightsOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10AllLightsOn.TextDropShadow = true;
            this.buttonX10AllLightsOn.Click += new System.EventHandler(this.buttonX10AllLightsOn_Click);
            // 
            // comboBoxSteps
            // 
            this.comboBoxSteps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSteps.FormattingEnabled = true;
            this.comboBoxSteps.Location = new System.Drawing.Point(362, 206);
            this.comboBoxSteps.Name = "comboBoxSteps";
            this.comboBoxSteps.Size = new System.Drawing.Size(64, 28);
            this.comboBoxSteps.TabIndex = 53;
            // 
            // comboBoxDimValue
            // 
            this.comboBoxDimValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDimValue.FormattingEnabled = true;
            this.comboBoxDimValue.Location = new System.Drawing.Point(295, 297);
            this.comboBoxDimValue.Name = "comboBoxDimValue";
            this.comboBoxDimValue.Size = new System.Drawing.Size(72, 28);
            this.comboBoxDimValue.TabIndex = 54;
            // 
            // comboBoxX10Name
            // 
            this.comboBoxX10Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxX10Name.FormattingEnabled = true;
            this.comboBoxX10Name.Items.AddRange(new object[] {
            "WaterBoiler"});
            this.comboBoxX10Name.Location = new System.Drawing.Point(502, 59);
            this.comboBoxX10Name.Name = "comboBoxX10Name";
            this.comboBoxX10Name.Size = new System.Drawing.Size(176, 28);
            this.comboBoxX10Name.TabIndex = 52;
            this.comboBoxX10Name.SelectedIndexChanged += new System.EventHandler(this.comboBoxX10Name_SelectedIndexChanged);
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Location = new System.Drawing.Point(326, 59);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(64, 28);
            this.comboBoxUnit.TabIndex = 51;
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // labelHousecode
            // 
            this.labelHousecode.AutoSize = true;
            this.labelHousecode.Location = new System.Drawing.Point(32, 59);
            this.labelHousecode.Name = "labelHousecode";
            this.labelHousecode.Size = new System.Drawing.Size(101, 22);
            this.labelHousecode.TabIndex = 50;
            this.labelHousecode.Text = "Housecode";
            // 
            // comboBoxHousecode
            // 
            this.comboBoxHousecode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHousecode.FormattingEnabled = true;
            this.comboBoxHousecode.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P"});
            this.comboBoxHousecode.Location = new System.Drawing.Point(150, 59);
            this.comboBoxHousecode.Name = "comboBoxHousecode";
            this.comboBoxHousecode.Size = new System.Drawing.Size(84, 28);
            this.comboBoxHousecode.TabIndex = 0;
            this.comboBoxHousecode.SelectedIndexChanged += new System.EventHandler(this.comboBoxHousecode_SelectedIndexChanged);
            // 
            // buttonX10PresetDim
            // 
            this.buttonX10PresetDim.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10PresetDim.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10PresetDim.FocusRectangleEnabled = true;
            this.buttonX10PresetDim.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10PresetDim.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10PresetDim.ImageBorderEnabled = true;
            this.buttonX10PresetDim.ImageDropShadow = true;
            this.buttonX10PresetDim.ImageFocused = null;
            this.buttonX10PresetDim.ImageInactive = null;
            this.buttonX10PresetDim.ImageMouseOver = null;
            this.buttonX10PresetDim.ImageNormal = null;
            this.buttonX10PresetDim.ImagePressed = null;
            this.buttonX10PresetDim.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10PresetDim.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10PresetDim.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10PresetDim.Location = new System.Drawing.Point(87, 286);
            this.buttonX10PresetDim.Name = "buttonX10PresetDim";
            this.buttonX10PresetDim.OffsetPressedContent = true;
            this.buttonX10PresetDim.Size = new System.Drawing.Size(102, 48);
            this.buttonX10PresetDim.StretchImage = false;
            this.buttonX10PresetDim.TabIndex = 49;
            this.buttonX10PresetDim.Text = "Preset Dim";
            this.buttonX10PresetDim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10PresetDim.TextDropShadow = true;
            this.buttonX10PresetDim.Click += new System.EventHandler(this.buttonX10PresetDim_Click);
            // 
            // buttonX10Dim
            // 
            this.buttonX10Dim.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10Dim.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10Dim.FocusRectangleEnabled = true;
            this.buttonX10Dim.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Dim.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10Dim.ImageBorderEnabled = true;
            this.buttonX10Dim.ImageDropShadow = true;
            this.buttonX10Dim.ImageFocused = null;
            this.buttonX10Dim.ImageInactive = null;
            this.buttonX10Dim.ImageMouseOver = null;
            this.buttonX10Dim.ImageNormal = null;
            this.buttonX10Dim.ImagePressed = null;
            this.buttonX10Dim.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10Dim.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10Dim.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10Dim.Location = new System.Drawing.Point(159, 197);
            this.buttonX10Dim.Name = "buttonX10Dim";
            this.buttonX10Dim.OffsetPressedContent = true;
            this.buttonX10Dim.Size = new System.Drawing.Size(102, 48);
            this.buttonX10Dim.StretchImage = false;
            this.buttonX10Dim.TabIndex = 48;
            this.buttonX10Dim.Text = "Dim";
            this.buttonX10Dim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Dim.TextDropShadow = true;
            this.buttonX10Dim.Click += new System.EventHandler(this.buttonX10Dim_Click);
            // 
            // buttonX10Bright
            // 
            this.buttonX10Bright.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10Bright.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10Bright.FocusRectangleEnabled = true;
            this.buttonX10Bright.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Bright.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10Bright.ImageBorderEnabled = true;
            this.buttonX10Bright.ImageDropShadow = true;
            this.buttonX10Bright.ImageFocused = null;
            this.buttonX10Bright.ImageInactive = null;
            this.buttonX10Bright.ImageMouseOver = null;
            this.buttonX10Bright.ImageNormal = null;
            this.buttonX10Bright.ImagePressed = null;
            this.buttonX10Bright.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10Bright.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10Bright.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10Bright.Location = new System.Drawing.Point(36, 197);
            this.buttonX10Bright.Name = "buttonX10Bright";
            this.buttonX10Bright.OffsetPressedContent = true;
            this.buttonX10Bright.Size = new System.Drawing.Size(102, 48);
            this.buttonX10Bright.StretchImage = false;
            this.buttonX10Bright.TabIndex = 47;
            this.buttonX10Bright.Text = "Bright";
            this.buttonX10Bright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Bright.TextDropShadow = true;
            this.buttonX10Bright.Click += new System.EventHandler(this.buttonX10Bright_Click);
            // 
            // buttonX10Off
            // 
            this.buttonX10Off.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10Off.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10Off.FocusRectangleEnabled = true;
            this.buttonX10Off.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Off.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10Off.ImageBorderEnabled = true;
            this.buttonX10Off.ImageDropShadow = true;
            this.buttonX10Off.ImageFocused = null;
            this.buttonX10Off.ImageInactive = null;
            this.buttonX10Off.ImageMouseOver = null;
            this.buttonX10Off.ImageNormal = null;
            this.buttonX10Off.ImagePressed = null;
            this.buttonX10Off.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10Off.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10Off.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10Off.Location = new System.Drawing.Point(159, 126);
            this.buttonX10Off.Name = "buttonX10Off";
            this.buttonX10Off.OffsetPressedContent = true;
            this.buttonX10Off.Size = new System.Drawing.Size(102, 48);
            this.buttonX10Off.StretchImage = false;
            this.buttonX10Off.TabIndex = 46;
            this.buttonX10Off.Text = "Off";
            this.buttonX10Off.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10Off.TextDropShadow = true;
            this.buttonX10Off.Click += new System.EventHandler(this.buttonX10Off_Click);
            // 
            // buttonX10On
            // 
            this.buttonX10On.BackColor = System.Drawing.SystemColors.Control;
            this.buttonX10On.BorderColor = System.Drawing.Color.DarkBlue;
            this.buttonX10On.FocusRectangleEnabled = true;
            this.buttonX10On.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10On.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.buttonX10On.ImageBorderEnabled = true;
            this.buttonX10On.ImageDropShadow = true;
            this.buttonX10On.ImageFocused = null;
            this.buttonX10On.ImageInactive = null;
            this.buttonX10On.ImageMouseOver = null;
            this.buttonX10On.ImageNormal = null;
            this.buttonX10On.ImagePressed = null;
            this.buttonX10On.InnerBorderColor = System.Drawing.Color.LightGray;
            this.buttonX10On.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.buttonX10On.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.buttonX10On.Location = new System.Drawing.Point(36, 126);
            this.buttonX10On.Name = "buttonX10On";
            this.buttonX10On.OffsetPressedContent = true;
            this.buttonX10On.Size = new System.Drawing.Size(102, 48);
            this.buttonX10On.StretchImage = false;
            this.buttonX10On.TabIndex = 45;
            this.buttonX10On.Text = "On";
            this.buttonX10On.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonX10On.TextDropShadow = true;
            this.buttonX10On.Click += new System.EventHandler(this.buttonX10On_Click);
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(220, 297);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(56, 22);
            this.labelValue.TabIndex = 44;
            this.labelValue.Text = "Value";
            // 
            // labelSteps
            // 
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new System.Drawing.Point(287, 207);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(56, 22);
            this.labelSteps.TabIndex = 42;
            this.labelSteps.Text = "Steps";
            // 
            // labelX10Name
            // 
            this.labelX10Name.AutoSize = true;
            this.labelX10Name.Location = new System.Drawing.Point(432, 59);
            this.labelX10Name.Name = "labelX10Name";
            this.labelX10Name.Size = new System.Drawing.Size(57, 22);
            this.labelX10Name.TabIndex = 40;
            this.labelX10Name.Text = "Name";
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(272, 59);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(42, 22);
            this.labelUnit.TabIndex = 38;
            this.labelUnit.Text = "Unit";
            // 
            // tabPageResponses
            // 
            this.tabPageResponses.BackColor = System.Drawing.Color.Silver;
            this.tabPageResponses.Controls.Add(this.listViewResponses);
            this.tabPageResponses.ImageIndex = 2;
            this.tabPageResponses.Location = new System.Drawing.Point(4, 44);
            this.tabPageResponses.Name = "tabPageResponses";
            this.tabPageResponses.Size = new System.Drawing.Size(758, 412);
            this.tabPageResponses.TabIndex = 2;
            this.tabPageResponses.Text = "Responses";
            // 
            // listViewResponses
            // 
            this.listViewResponses.AllowColumnResize = true;
            this.listViewResponses.AllowMultiselect = false;
            this.listViewResponses.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.listViewResponses.AlternatingColors = false;
            this.listViewResponses.AutoHeight = false;
            this.listViewResponses.BackColor = System.Drawing.Color.Silver;
            this.listViewResponses.BackgroundStretchToFit = true;

            #endregion tab control

        }

        #endregion initialize component

    }//end class FormTouch1

}//end namespace WizComfort
