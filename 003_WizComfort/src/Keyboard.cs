/*
 * An on-screen keyboard control that types by sending keystrokes through SendKeys to whatever
 * currently has input focus. Each key button keeps its visible label in Text and its alternate
 * label in Tag. Shift and Caps Lock swap those pairs through SetKeyText, and the click handler
 * sends the visible label, so what is shown is what gets typed. The constructor builds the
 * designer layout first and may then relabel keys from an XML layout file chosen by a setting.
 * Shift lasts for one key only, while Caps Lock stays on until pressed again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace WizComfort
{
	/// <summary>
	/// All key buttons are children of panel1, and both the XML relabelling and SetKeyText find
	/// them only through panel1.Controls.
	/// </summary>
	public class Keyboard : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private XCtrls.BitmapButton button0;
		private XCtrls.BitmapButton button9;
		private XCtrls.BitmapButton button7;
		private XCtrls.BitmapButton button8;
		private XCtrls.BitmapButton button6;
		private XCtrls.BitmapButton button5;
		private XCtrls.BitmapButton button4;
		private XCtrls.BitmapButton button3;
		private XCtrls.BitmapButton button2;
		private XCtrls.BitmapButton button1;
		private XCtrls.BitmapButton buttonEquals;
		private XCtrls.BitmapButton buttonHyphen;
		private XCtrls.BitmapButton buttonRightSquareBracket;
		private XCtrls.BitmapButton buttonLeftSquareBracket;
		private XCtrls.BitmapButton buttonP;
		private XCtrls.BitmapButton buttonO;
		private XCtrls.BitmapButton buttonU;
		private XCtrls.BitmapButton buttonI;
		private XCtrls.BitmapButton buttonY;
		private XCtrls.BitmapButton buttonT;
		private XCtrls.BitmapButton buttonR;
		private XCtrls.BitmapButton buttonE;
		private XCtrls.BitmapButton buttonW;
		private XCtrls.BitmapButton buttonQ;
		private XCtrls.BitmapButton buttonTab;
		private XCtrls.BitmapButton buttonBackspace;
		private XCtrls.BitmapButton buttonEnter;
		private XCtrls.BitmapButton buttonSingleQuote;
		private XCtrls.BitmapButton buttonSemiColon;
		private XCtrls.BitmapButton buttonL;
		private XCtrls.BitmapButton buttonK;
		private XCtrls.BitmapButton buttonH;
		private XCtrls.BitmapButton buttonJ;
		private XCtrls.BitmapButton buttonG;
		private XCtrls.BitmapButton buttonF;
		private XCtrls.BitmapButton buttonD;
		private XCtrls.BitmapButton buttonS;
		private XCtrls.BitmapButton buttonA;
		private XCtrls.BitmapButton buttonCapsLock;
		private XCtrls.BitmapButton buttonDelete;
		private XCtrls.BitmapButton buttonSpace;
		private XCtrls.BitmapButton buttonClear;
		private XCtrls.BitmapButton buttonRightShift;
		private XCtrls.BitmapButton buttonSlash;
		private XCtrls.BitmapButton buttonStop;
		private XCtrls.BitmapButton buttonComma;
		private XCtrls.BitmapButton buttonN;
		private XCtrls.BitmapButton buttonM;
		private XCtrls.BitmapButton buttonB;
		private XCtrls.BitmapButton buttonV;
		private XCtrls.BitmapButton buttonC;
		private XCtrls.BitmapButton buttonX;
		private XCtrls.BitmapButton buttonZ;
		private XCtrls.BitmapButton buttonLeftShift;
		private XCtrls.BitmapButton buttonRight;
		private XCtrls.BitmapButton buttonLeft;
		private XCtrls.BitmapButton buttonHash;
		private XCtrls.BitmapButton buttonBackSlash;
		private XCtrls.BitmapButton buttonDown;
		private XCtrls.BitmapButton buttonUp;
		private XCtrls.BitmapButton buttonOpenQuote;
		/// <summary>
		/// True while the Shift labels are showing; it is cleared after the next non-modifier key.
		/// </summary>
		private bool shift;
		/// <summary>
		/// Tracks whether the letter keys currently show their swapped labels.
		/// </summary>
		private bool capsLock;
		private System.ComponentModel.IContainer components;
		public Keyboard()
		{
			// This must run first, because the layout loop below looks buttons up in
			// panel1.Controls.
			InitializeComponent();

			WizSettings ws = new WizSettings();
			string oskLayout = ws.OnScreenKeyboardLayout;

			// "UK" keeps the designer labels. Any other value loads labels from the relative
			// Keyboards folder, resolved against the current working directory, when it is there.
			if (oskLayout != "UK" && Directory.Exists("Keyboards"))
			{
				string[] keyboards = Directory.GetFiles("Keyboards", "*.xml");
				// Every XML file whose root name matches is applied in turn, so a later match
				// overwrites labels set by an earlier one.
				foreach (string keyboard in keyboards)
				{
					// Any failure, such as malformed XML, a missing name attribute, an unknown
					// button name or a label without a comma, abandons the rest of that file. Keys
					// already relabelled from it keep their new labels.
					try
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(keyboard);

						XmlNode rootNode = doc.DocumentElement;

						if (rootNode.Name == "keyboard" && rootNode.Attributes["name"].Value == oskLayout)
						{
							foreach (XmlNode node in rootNode.ChildNodes)
							{
								if (node.Name == "key")
								{
									// Only the first attribute of each key element is read. Its
									// name is a button's control Name and its value is
									// "normal,shifted"; for example buttonA="a,A" sets Text to "a"
									// and Tag to "A". Any parts after the second are ignored.
									string buttonName = node.Attributes[0].Name;
									string buttonData = node.Attributes[0].Value;
									string[] buttonLabel = buttonData.Split(',');

									// The string indexer matches on control Name and gives null
									// when nothing matches. The next line then throws, and the
									// catch handles it.
									XCtrls.BitmapButton button = panel1.Controls[buttonName] as XCtrls.BitmapButton;

									button.Text = buttonLabel[0];
									button.Tag = buttonLabel[1];
								}
							}
						}
					}
					catch
					{
					}
				}
			}
		}

		private void bitmapButton_Click(object sender, System.EventArgs e)
		{
			System.Console.WriteLine("Key");

			XCtrls.BitmapButton button = sender as XCtrls.BitmapButton;
			if (button == null)
				return;

            // Shift and Caps Lock return before sending anything, so they only change labels.
            if (button == buttonLeftShift || button == buttonRightShift)
            {
                // Shift keys
                shift = !shift;

                // Toggle Shift keys to show user what input will be
                buttonLeftShift.BackColor = shift ? Color.DarkGray : SystemColors.Control;
                buttonRightShift.BackColor = shift ? Color.DarkGray : SystemColors.Control;
                buttonLeftShift.Invalidate();
                buttonRightShift.Invalidate();

                SetKeyText(false);
                return;
            }
            else if (button == buttonCapsLock)
            {
                capsLock = !capsLock;

                // Toggle CapsLock key to show user what input will be
                buttonCapsLock.BackColor = capsLock ? Color.DarkGray : SystemColors.Control;

                // With lettersOnly set, only keys whose alternate label starts with a letter swap.
                // Digits and punctuation keep their labels, so "1" with Tag "!" is left alone.
                SetKeyText(true);
                return;
            }

            // Editing and navigation keys send SendKeys codes instead of their labels.
            if (button == buttonTab) SendKeys.Send("{TAB}");

            else if (button == buttonEnter) SendKeys.Send("{ENTER}");

            else if (button == buttonSpace) SendKeys.Send(" ");

            else if (button == buttonBackspace)
                SendKeys.Send("{BACKSPACE}");
            else if (button == buttonClear)
                SendKeys.Send("{HOME}{DELETE 256}");
            else if (button == buttonDelete)
                SendKeys.Send("{DELETE}");
            else if (button == buttonLeft)
                SendKeys.Send("{LEFT}");
            else if (button == buttonRight)
                SendKeys.Send("{RIGHT}");
            else if (button == buttonUp)
                SendKeys.Send("{UP}");
            else if (button == buttonDown)
                SendKeys.Send("{DOWN}");
            else
            {
                // For example, a shifted "=" key shows "+", which is sent as "{+}". A shifted "5"
                // shows "%", which is sent as "{%}".
                string keyToSend = button.Text;
                // Characters with a special meaning to SendKeys must be sent in braces
                keyToSend = Regex.Replace(keyToSend ?? string.Empty, @"[+^%~(){}\[\]]", "{$0}");
                SendKeys.Send(keyToSend);
            }

            // Shift is cleared after one character, but Caps Lock is not touched. With Caps Lock
            // on, Shift swaps the letters back, so "A" shows "a" for one press.
            if (shift)
            {
                shift = false;

                buttonLeftShift.BackColor = SystemColors.Control;
                buttonRightShift.BackColor = SystemColors.Control;
                buttonLeftShift.Invalidate();
                buttonRightShift.Invalidate();

                SetKeyText(false);
            }
		}

        /// <summary>
        /// Swaps Text and Tag on every panel button that has a Tag, and running it twice restores
        /// the labels. Keys with no Tag, such as Shift, Enter or the arrows, never change.
        /// </summary>
        private void SetKeyText(bool lettersOnly)
        {
            foreach (Control control in panel1.Controls)
            {
                XCtrls.BitmapButton button = control as XCtrls.BitmapButton;
                if (button != null && button.Tag != null)
                {
                    string text = (string)button.Tag;
                    if (!lettersOnly || Char.IsLetter(text[0]))
                    {
                        button.Tag = button.Text;
                        button.Text = text;
                        // The control is repainted so the new label shows at once.
                        button.Invalidate();
                    }
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are released only on an explicit Dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			panel1 = new System.Windows.Forms.Panel();
			buttonOpenQuote = new XCtrls.BitmapButton();
			buttonDown = new XCtrls.BitmapButton();
			buttonUp = new XCtrls.BitmapButton();
			buttonHash = new XCtrls.BitmapButton();
			buttonBackSlash = new XCtrls.BitmapButton();
			buttonRight = new XCtrls.BitmapButton();
			buttonLeft = new XCtrls.BitmapButton();
			buttonDelete = new XCtrls.BitmapButton();
			buttonSpace = new XCtrls.BitmapButton();
			buttonClear = new XCtrls.BitmapButton();
			buttonRightShift = new XCtrls.BitmapButton();
			buttonSlash = new XCtrls.BitmapButton();
			buttonStop = new XCtrls.BitmapButton();
			buttonComma = new XCtrls.BitmapButton();
			buttonN = new XCtrls.BitmapButton();
			buttonM = new XCtrls.BitmapButton();
			buttonB = new XCtrls.BitmapButton();
			buttonV = new XCtrls.BitmapButton();
			buttonC = new XCtrls.BitmapButton();
			buttonX = new XCtrls.BitmapButton();
			buttonZ = new XCtrls.BitmapButton();
			buttonLeftShift = new XCtrls.BitmapButton();
			buttonEnter = new XCtrls.BitmapButton();
			buttonSingleQuote = new XCtrls.BitmapButton();
			buttonSemiColon = new XCtrls.BitmapButton();
			buttonL = new XCtrls.BitmapButton();
			buttonK = new XCtrls.BitmapButton();
			buttonH = new XCtrls.BitmapButton();
			buttonJ = new XCtrls.BitmapButton();
			buttonG = new XCtrls.BitmapButton();
			buttonF = new XCtrls.BitmapButton();
			buttonD = new XCtrls.BitmapButton();
			buttonS = new XCtrls.BitmapButton();
			buttonA = new XCtrls.BitmapButton();
			buttonCapsLock = new XCtrls.BitmapButton();
			buttonRightSquareBracket = new XCtrls.BitmapButton();
			buttonLeftSquareBracket = new XCtrls.BitmapButton();
			buttonP = new XCtrls.BitmapButton();
			buttonO = new XCtrls.BitmapButton();
			buttonU = new XCtrls.BitmapButton();
			buttonI = new XCtrls.BitmapButton();
			buttonY = new XCtrls.BitmapButton();
			buttonT = new XCtrls.BitmapButton();
			buttonR = new XCtrls.BitmapButton();
			buttonE = new XCtrls.BitmapButton();
			buttonW = new XCtrls.BitmapButton();
			buttonQ = new XCtrls.BitmapButton();
			buttonTab = new XCtrls.BitmapButton();
			buttonBackspace = new XCtrls.BitmapButton();
			buttonEquals = new XCtrls.BitmapButton();
			buttonHyphen = new XCtrls.BitmapButton();
			button0 = new XCtrls.BitmapButton();
			button9 = new XCtrls.BitmapButton();
			button7 = new XCtrls.BitmapButton();
			button8 = new XCtrls.BitmapButton();
			button6 = new XCtrls.BitmapButton();
			button5 = new XCtrls.BitmapButton();
			button4 = new XCtrls.BitmapButton();
			button3 = new XCtrls.BitmapButton();
			button2 = new XCtrls.BitmapButton();
			button1 = new XCtrls.BitmapButton();
			panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = Color.Silver;
			panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel1.Controls.Add(this.buttonOpenQuote);
			panel1.Controls.Add(this.buttonDown);
			panel1.Controls.Add(this.buttonUp);
			panel1.Controls.Add(this.buttonHash);
			panel1.Controls.Add(this.buttonBackSlash);
			panel1.Controls.Add(this.buttonRight);
			panel1.Controls.Add(this.buttonLeft);
			panel1.Controls.Add(this.buttonDelete);
			panel1.Controls.Add(this.buttonSpace);
			panel1.Controls.Add(this.buttonClear);
			panel1.Controls.Add(this.buttonRightShift);
			panel1.Controls.Add(this.buttonSlash);
			panel1.Controls.Add(this.buttonStop);
			panel1.Controls.Add(this.buttonComma);
			panel1.Controls.Add(this.buttonN);
			panel1.Controls.Add(this.buttonM);
			panel1.Controls.Add(this.buttonB);
			panel1.Controls.Add(this.buttonV);
			panel1.Controls.Add(this.buttonC);
			panel1.Controls.Add(this.buttonX);
			panel1.Controls.Add(this.buttonZ);
			panel1.Controls.Add(this.buttonLeftShift);
			panel1.Controls.Add(this.buttonEnter);
			panel1.Controls.Add(this.buttonSingleQuote);
			panel1.Controls.Add(this.buttonSemiColon);
			panel1.Controls.Add(this.buttonL);
			panel1.Controls.Add(this.buttonK);
			panel1.Controls.Add(this.buttonH);
			panel1.Controls.Add(this.buttonJ);
			panel1.Controls.Add(this.buttonG);
			panel1.Controls.Add(this.buttonF);
			panel1.Controls.Add(this.buttonD);
			panel1.Controls.Add(this.buttonS);
			panel1.Controls.Add(this.buttonA);
			panel1.Controls.Add(this.buttonCapsLock);
			panel1.Controls.Add(this.buttonRightSquareBracket);
			panel1.Controls.Add(this.buttonLeftSquareBracket);
			panel1.Controls.Add(this.buttonP);
			panel1.Controls.Add(this.buttonO);
			panel1.Controls.Add(this.buttonU);
			panel1.Controls.Add(this.buttonI);
			panel1.Controls.Add(this.buttonY);
			panel1.Controls.Add(this.buttonT);
			panel1.Controls.Add(this.buttonR);
			panel1.Controls.Add(this.buttonE);
			panel1.Controls.Add(this.buttonW);
			panel1.Controls.Add(this.buttonQ);
			panel1.Controls.Add(this.buttonTab);
			panel1.Controls.Add(this.buttonBackspace);
			panel1.Controls.Add(this.buttonEquals);
			panel1.Controls.Add(this.buttonHyphen);
			panel1.Controls.Add(this.button0);
			panel1.Controls.Add(this.button9);
			panel1.Controls.Add(this.button7);
			panel1.Controls.Add(this.button8);
			panel1.Controls.Add(this.button6);
			panel1.Controls.Add(this.button5);
			panel1.Controls.Add(this.button4);
			panel1.Controls.Add(this.button3);
			panel1.Controls.Add(this.button2);
			panel1.Controls.Add(this.button1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(640, 210);
			panel1.TabIndex = 1;
			// 
			// buttonOpenQuote
			// 
			this.buttonOpenQuote.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOpenQuote.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonOpenQuote.FocusRectangleEnabled = true;
			this.buttonOpenQuote.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOpenQuote.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonOpenQuote.ImageBorderEnabled = true;
			this.buttonOpenQuote.ImageDropShadow = true;
			this.buttonOpenQuote.ImageFocused = null;
			this.buttonOpenQuote.ImageInactive = null;
			this.buttonOpenQuote.ImageMouseOver = null;
			this.buttonOpenQuote.ImageNormal = null;
			this.buttonOpenQuote.ImagePressed = null;
			this.buttonOpenQuote.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonOpenQuote.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonOpenQuote.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonOpenQuote.Location = new System.Drawing.Point(1, 1);
			this.buttonOpenQuote.Name = "buttonOpenQuote";
			this.buttonOpenQuote.OffsetPressedContent = true;
			this.buttonOpenQuote.Radius = 7;
			this.buttonOpenQuote.Size = new System.Drawing.Size(40, 40);
			this.buttonOpenQuote.StretchImage = false;
			this.buttonOpenQuote.TabIndex = 1;
			this.buttonOpenQuote.Tag = "¬";
			this.buttonOpenQuote.Text = "`";
			this.buttonOpenQuote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOpenQuote.TextDropShadow = true;
			this.buttonOpenQuote.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDown.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonDown.FocusRectangleEnabled = true;
			this.buttonDown.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDown.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonDown.ImageBorderEnabled = true;
			this.buttonDown.ImageDropShadow = true;
			this.buttonDown.ImageFocused = null;
			this.buttonDown.ImageInactive = null;
			this.buttonDown.ImageMouseOver = null;
			this.buttonDown.ImageNormal = null;
			this.buttonDown.ImagePressed = null;
			this.buttonDown.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonDown.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonDown.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonDown.Location = new System.Drawing.Point(554, 165);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.OffsetPressedContent = true;
			this.buttonDown.Radius = 7;
			this.buttonDown.Size = new System.Drawing.Size(40, 40);
			this.buttonDown.StretchImage = false;
			this.buttonDown.TabIndex = 59;
			this.buttonDown.Text = "↓";
			this.buttonDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDown.TextDropShadow = true;
			this.buttonDown.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonUp.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonUp.FocusRectangleEnabled = true;
			this.buttonUp.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUp.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonUp.ImageBorderEnabled = true;
			this.buttonUp.ImageDropShadow = true;
			this.buttonUp.ImageFocused = null;
			this.buttonUp.ImageInactive = null;
			this.buttonUp.ImageMouseOver = null;
			this.buttonUp.ImageNormal = null;
			this.buttonUp.ImagePressed = null;
			this.buttonUp.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonUp.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonUp.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonUp.Location = new System.Drawing.Point(554, 124);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.OffsetPressedContent = true;
			this.buttonUp.Radius = 7;
			this.buttonUp.Size = new System.Drawing.Size(40, 40);
			this.buttonUp.StretchImage = false;
			this.buttonUp.TabIndex = 54;
			this.buttonUp.Text = "↑";
			this.buttonUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUp.TextDropShadow = true;
			this.buttonUp.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonHash
			// 
			this.buttonHash.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHash.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonHash.FocusRectangleEnabled = true;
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
			this.buttonHash.Location = new System.Drawing.Point(525, 83);
			this.buttonHash.Name = "buttonHash";
			this.buttonHash.OffsetPressedContent = true;
			this.buttonHash.Radius = 7;
			this.buttonHash.Size = new System.Drawing.Size(40, 40);
			this.buttonHash.StretchImage = false;
			this.buttonHash.TabIndex = 39;
			this.buttonHash.Tag = "~";
			this.buttonHash.Text = "#";
			this.buttonHash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonHash.TextDropShadow = true;
			this.buttonHash.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonBackSlash
			// 
			this.buttonBackSlash.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBackSlash.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonBackSlash.FocusRectangleEnabled = true;
			this.buttonBackSlash.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBackSlash.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonBackSlash.ImageBorderEnabled = true;
			this.buttonBackSlash.ImageDropShadow = true;
			this.buttonBackSlash.ImageFocused = null;
			this.buttonBackSlash.ImageInactive = null;
			this.buttonBackSlash.ImageMouseOver = null;
			this.buttonBackSlash.ImageNormal = null;
			this.buttonBackSlash.ImagePressed = null;
			this.buttonBackSlash.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonBackSlash.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonBackSlash.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonBackSlash.Location = new System.Drawing.Point(62, 124);
			this.buttonBackSlash.Name = "buttonBackSlash";
			this.buttonBackSlash.OffsetPressedContent = true;
			this.buttonBackSlash.Radius = 7;
			this.buttonBackSlash.Size = new System.Drawing.Size(40, 40);
			this.buttonBackSlash.StretchImage = false;
			this.buttonBackSlash.TabIndex = 42;
			this.buttonBackSlash.Tag = "|";
			this.buttonBackSlash.Text = "\\";
			this.buttonBackSlash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBackSlash.TextDropShadow = true;
			this.buttonBackSlash.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonRight
			// 
			this.buttonRight.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRight.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRight.FocusRectangleEnabled = true;
			this.buttonRight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRight.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRight.ImageBorderEnabled = true;
			this.buttonRight.ImageDropShadow = true;
			this.buttonRight.ImageFocused = null;
			this.buttonRight.ImageInactive = null;
			this.buttonRight.ImageMouseOver = null;
			this.buttonRight.ImageNormal = null;
			this.buttonRight.ImagePressed = null;
			this.buttonRight.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRight.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRight.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRight.Location = new System.Drawing.Point(595, 165);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.OffsetPressedContent = true;
			this.buttonRight.Radius = 7;
			this.buttonRight.Size = new System.Drawing.Size(40, 40);
			this.buttonRight.StretchImage = false;
			this.buttonRight.TabIndex = 60;
			this.buttonRight.Text = "→";
			this.buttonRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRight.TextDropShadow = true;
			this.buttonRight.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonLeft
			// 
			this.buttonLeft.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLeft.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonLeft.FocusRectangleEnabled = true;
			this.buttonLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeft.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonLeft.ImageBorderEnabled = true;
			this.buttonLeft.ImageDropShadow = true;
			this.buttonLeft.ImageFocused = null;
			this.buttonLeft.ImageInactive = null;
			this.buttonLeft.ImageMouseOver = null;
			this.buttonLeft.ImageNormal = null;
			this.buttonLeft.ImagePressed = null;
			this.buttonLeft.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonLeft.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonLeft.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonLeft.Location = new System.Drawing.Point(513, 165);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.OffsetPressedContent = true;
			this.buttonLeft.Radius = 7;
			this.buttonLeft.Size = new System.Drawing.Size(40, 40);
			this.buttonLeft.StretchImage = false;
			this.buttonLeft.TabIndex = 58;
			this.buttonLeft.Text = "←";
			this.buttonLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeft.TextDropShadow = true;
			this.buttonLeft.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDelete.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonDelete.FocusRectangleEnabled = true;
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDelete.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonDelete.ImageBorderEnabled = true;
			this.buttonDelete.ImageDropShadow = true;
			this.buttonDelete.ImageFocused = null;
			this.buttonDelete.ImageInactive = null;
			this.buttonDelete.ImageMouseOver = null;
			this.buttonDelete.ImageNormal = null;
			this.buttonDelete.ImagePressed = null;
			this.buttonDelete.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonDelete.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonDelete.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonDelete.Location = new System.Drawing.Point(595, 124);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.OffsetPressedContent = true;
			this.buttonDelete.Radius = 7;
			this.buttonDelete.Size = new System.Drawing.Size(40, 40);
			this.buttonDelete.StretchImage = false;
			this.buttonDelete.TabIndex = 55;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDelete.TextDropShadow = true;
			this.buttonDelete.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonSpace
			// 
			this.buttonSpace.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSpace.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonSpace.FocusRectangleEnabled = true;
			this.buttonSpace.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSpace.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonSpace.ImageBorderEnabled = true;
			this.buttonSpace.ImageDropShadow = true;
			this.buttonSpace.ImageFocused = null;
			this.buttonSpace.ImageInactive = null;
			this.buttonSpace.ImageMouseOver = null;
			this.buttonSpace.ImageNormal = null;
			this.buttonSpace.ImagePressed = null;
			this.buttonSpace.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonSpace.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonSpace.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonSpace.Location = new System.Drawing.Point(144, 165);
			this.buttonSpace.Name = "buttonSpace";
			this.buttonSpace.OffsetPressedContent = true;
			this.buttonSpace.Radius = 7;
			this.buttonSpace.Size = new System.Drawing.Size(368, 40);
			this.buttonSpace.StretchImage = false;
			this.buttonSpace.TabIndex = 57;
			this.buttonSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSpace.TextDropShadow = true;
			this.buttonSpace.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.BackColor = System.Drawing.SystemColors.Control;
			this.buttonClear.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonClear.FocusRectangleEnabled = true;
			this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonClear.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonClear.ImageBorderEnabled = true;
			this.buttonClear.ImageDropShadow = true;
			this.buttonClear.ImageFocused = null;
			this.buttonClear.ImageInactive = null;
			this.buttonClear.ImageMouseOver = null;
			this.buttonClear.ImageNormal = null;
			this.buttonClear.ImagePressed = null;
			this.buttonClear.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonClear.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonClear.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonClear.Location = new System.Drawing.Point(1, 165);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.OffsetPressedContent = true;
			this.buttonClear.Radius = 7;
			this.buttonClear.Size = new System.Drawing.Size(142, 40);
			this.buttonClear.StretchImage = false;
			this.buttonClear.TabIndex = 56;
			this.buttonClear.Text = "Clear";
			this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonClear.TextDropShadow = true;
			this.buttonClear.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonRightShift
			// 
			this.buttonRightShift.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRightShift.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRightShift.FocusRectangleEnabled = true;
			this.buttonRightShift.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRightShift.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRightShift.ImageBorderEnabled = true;
			this.buttonRightShift.ImageDropShadow = true;
			this.buttonRightShift.ImageFocused = null;
			this.buttonRightShift.ImageInactive = null;
			this.buttonRightShift.ImageMouseOver = null;
			this.buttonRightShift.ImageNormal = null;
			this.buttonRightShift.ImagePressed = null;
			this.buttonRightShift.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRightShift.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRightShift.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRightShift.Location = new System.Drawing.Point(513, 124);
			this.buttonRightShift.Name = "buttonRightShift";
			this.buttonRightShift.OffsetPressedContent = true;
			this.buttonRightShift.Radius = 7;
			this.buttonRightShift.Size = new System.Drawing.Size(40, 40);
			this.buttonRightShift.StretchImage = false;
			this.buttonRightShift.TabIndex = 53;
			this.buttonRightShift.Text = "Shift";
			this.buttonRightShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRightShift.TextDropShadow = true;
			this.buttonRightShift.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonSlash
			// 
			this.buttonSlash.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSlash.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonSlash.FocusRectangleEnabled = true;
			this.buttonSlash.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSlash.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonSlash.ImageBorderEnabled = true;
			this.buttonSlash.ImageDropShadow = true;
			this.buttonSlash.ImageFocused = null;
			this.buttonSlash.ImageInactive = null;
			this.buttonSlash.ImageMouseOver = null;
			this.buttonSlash.ImageNormal = null;
			this.buttonSlash.ImagePressed = null;
			this.buttonSlash.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonSlash.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonSlash.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonSlash.Location = new System.Drawing.Point(472, 124);
			this.buttonSlash.Name = "buttonSlash";
			this.buttonSlash.OffsetPressedContent = true;
			this.buttonSlash.Radius = 7;
			this.buttonSlash.Size = new System.Drawing.Size(40, 40);
			this.buttonSlash.StretchImage = false;
			this.buttonSlash.TabIndex = 52;
			this.buttonSlash.Tag = "?";
			this.buttonSlash.Text = "/";
			this.buttonSlash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSlash.TextDropShadow = true;
			this.buttonSlash.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
			this.buttonStop.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonStop.FocusRectangleEnabled = true;
			this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonStop.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonStop.ImageBorderEnabled = true;
			this.buttonStop.ImageDropShadow = true;
			this.buttonStop.ImageFocused = null;
			this.buttonStop.ImageInactive = null;
			this.buttonStop.ImageMouseOver = null;
			this.buttonStop.ImageNormal = null;
			this.buttonStop.ImagePressed = null;
			this.buttonStop.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonStop.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonStop.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonStop.Location = new System.Drawing.Point(431, 124);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.OffsetPressedContent = true;
			this.buttonStop.Radius = 7;
			this.buttonStop.Size = new System.Drawing.Size(40, 40);
			this.buttonStop.StretchImage = false;
			this.buttonStop.TabIndex = 51;
			this.buttonStop.Tag = ">";
			this.buttonStop.Text = ".";
			this.buttonStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonStop.TextDropShadow = true;
			this.buttonStop.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonComma
			// 
			this.buttonComma.BackColor = System.Drawing.SystemColors.Control;
			this.buttonComma.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonComma.FocusRectangleEnabled = true;
			this.buttonComma.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonComma.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonComma.ImageBorderEnabled = true;
			this.buttonComma.ImageDropShadow = true;
			this.buttonComma.ImageFocused = null;
			this.buttonComma.ImageInactive = null;
			this.buttonComma.ImageMouseOver = null;
			this.buttonComma.ImageNormal = null;
			this.buttonComma.ImagePressed = null;
			this.buttonComma.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonComma.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonComma.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonComma.Location = new System.Drawing.Point(390, 124);
			this.buttonComma.Name = "buttonComma";
			this.buttonComma.OffsetPressedContent = true;
			this.buttonComma.Radius = 7;
			this.buttonComma.Size = new System.Drawing.Size(40, 40);
			this.buttonComma.StretchImage = false;
			this.buttonComma.TabIndex = 50;
			this.buttonComma.Tag = "<";
			this.buttonComma.Text = ",";
			this.buttonComma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonComma.TextDropShadow = true;
			this.buttonComma.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonN
			// 
			this.buttonN.BackColor = System.Drawing.SystemColors.Control;
			this.buttonN.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonN.FocusRectangleEnabled = true;
			this.buttonN.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonN.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonN.ImageBorderEnabled = true;
			this.buttonN.ImageDropShadow = true;
			this.buttonN.ImageFocused = null;
			this.buttonN.ImageInactive = null;
			this.buttonN.ImageMouseOver = null;
			this.buttonN.ImageNormal = null;
			this.buttonN.ImagePressed = null;
			this.buttonN.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonN.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonN.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonN.Location = new System.Drawing.Point(308, 124);
			this.buttonN.Name = "buttonN";
			this.buttonN.OffsetPressedContent = true;
			this.buttonN.Radius = 7;
			this.buttonN.Size = new System.Drawing.Size(40, 40);
			this.buttonN.StretchImage = false;
			this.buttonN.TabIndex = 48;
			this.buttonN.Tag = "N";
			this.buttonN.Text = "n";
			this.buttonN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonN.TextDropShadow = true;
			this.buttonN.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonM
			// 
			this.buttonM.BackColor = System.Drawing.SystemColors.Control;
			this.buttonM.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonM.FocusRectangleEnabled = true;
			this.buttonM.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonM.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonM.ImageBorderEnabled = true;
			this.buttonM.ImageDropShadow = true;
			this.buttonM.ImageFocused = null;
			this.buttonM.ImageInactive = null;
			this.buttonM.ImageMouseOver = null;
			this.buttonM.ImageNormal = null;
			this.buttonM.ImagePressed = null;
			this.buttonM.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonM.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonM.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonM.Location = new System.Drawing.Point(349, 124);
			this.buttonM.Name = "buttonM";
			this.buttonM.OffsetPressedContent = true;
			this.buttonM.Radius = 7;
			this.buttonM.Size = new System.Drawing.Size(40, 40);
			this.buttonM.StretchImage = false;
			this.buttonM.TabIndex = 49;
			this.buttonM.Tag = "M";
			this.buttonM.Text = "m";
			this.buttonM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonM.TextDropShadow = true;
			this.buttonM.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonB
			// 
			this.buttonB.BackColor = System.Drawing.SystemColors.Control;
			this.buttonB.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonB.FocusRectangleEnabled = true;
			this.buttonB.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonB.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonB.ImageBorderEnabled = true;
			this.buttonB.ImageDropShadow = true;
			this.buttonB.ImageFocused = null;
			this.buttonB.ImageInactive = null;
			this.buttonB.ImageMouseOver = null;
			this.buttonB.ImageNormal = null;
			this.buttonB.ImagePressed = null;
			this.buttonB.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonB.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonB.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonB.Location = new System.Drawing.Point(267, 124);
			this.buttonB.Name = "buttonB";
			this.buttonB.OffsetPressedContent = true;
			this.buttonB.Radius = 7;
			this.buttonB.Size = new System.Drawing.Size(40, 40);
			this.buttonB.StretchImage = false;
			this.buttonB.TabIndex = 47;
			this.buttonB.Tag = "B";
			this.buttonB.Text = "b";
			this.buttonB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonB.TextDropShadow = true;
			this.buttonB.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonV
			// 
			this.buttonV.BackColor = System.Drawing.SystemColors.Control;
			this.buttonV.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonV.FocusRectangleEnabled = true;
			this.buttonV.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonV.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonV.ImageBorderEnabled = true;
			this.buttonV.ImageDropShadow = true;
			this.buttonV.ImageFocused = null;
			this.buttonV.ImageInactive = null;
			this.buttonV.ImageMouseOver = null;
			this.buttonV.ImageNormal = null;
			this.buttonV.ImagePressed = null;
			this.buttonV.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonV.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonV.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonV.Location = new System.Drawing.Point(226, 124);
			this.buttonV.Name = "buttonV";
			this.buttonV.OffsetPressedContent = true;
			this.buttonV.Radius = 7;
			this.buttonV.Size = new System.Drawing.Size(40, 40);
			this.buttonV.StretchImage = false;
			this.buttonV.TabIndex = 46;
			this.buttonV.Tag = "V";
			this.buttonV.Text = "v";
			this.buttonV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonV.TextDropShadow = true;
			this.buttonV.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonC
			// 
			this.buttonC.BackColor = System.Drawing.SystemColors.Control;
			this.buttonC.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonC.FocusRectangleEnabled = true;
			this.buttonC.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonC.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonC.ImageBorderEnabled = true;
			this.buttonC.ImageDropShadow = true;
			this.buttonC.ImageFocused = null;
			this.buttonC.ImageInactive = null;
			this.buttonC.ImageMouseOver = null;
			this.buttonC.ImageNormal = null;
			this.buttonC.ImagePressed = null;
			this.buttonC.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonC.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonC.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonC.Location = new System.Drawing.Point(185, 124);
			this.buttonC.Name = "buttonC";
			this.buttonC.OffsetPressedContent = true;
			this.buttonC.Radius = 7;
			this.buttonC.Size = new System.Drawing.Size(40, 40);
			this.buttonC.StretchImage = false;
			this.buttonC.TabIndex = 45;
			this.buttonC.Tag = "C";
			this.buttonC.Text = "c";
			this.buttonC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonC.TextDropShadow = true;
			this.buttonC.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonX
			// 
			this.buttonX.BackColor = System.Drawing.SystemColors.Control;
			this.buttonX.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonX.FocusRectangleEnabled = true;
			this.buttonX.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonX.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonX.ImageBorderEnabled = true;
			this.buttonX.ImageDropShadow = true;
			this.buttonX.ImageFocused = null;
			this.buttonX.ImageInactive = null;
			this.buttonX.ImageMouseOver = null;
			this.buttonX.ImageNormal = null;
			this.buttonX.ImagePressed = null;
			this.buttonX.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonX.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonX.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonX.Location = new System.Drawing.Point(144, 124);
			this.buttonX.Name = "buttonX";
			this.buttonX.OffsetPressedContent = true;
			this.buttonX.Radius = 7;
			this.buttonX.Size = new System.Drawing.Size(40, 40);
			this.buttonX.StretchImage = false;
			this.buttonX.TabIndex = 44;
			this.buttonX.Tag = "X";
			this.buttonX.Text = "x";
			this.buttonX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonX.TextDropShadow = true;
			this.buttonX.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonZ
			// 
			this.buttonZ.BackColor = System.Drawing.SystemColors.Control;
			this.buttonZ.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonZ.FocusRectangleEnabled = true;
			this.buttonZ.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonZ.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonZ.ImageBorderEnabled = true;
			this.buttonZ.ImageDropShadow = true;
			this.buttonZ.ImageFocused = null;
			this.buttonZ.ImageInactive = null;
			this.buttonZ.ImageMouseOver = null;
			this.buttonZ.ImageNormal = null;
			this.buttonZ.ImagePressed = null;
			this.buttonZ.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonZ.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonZ.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonZ.Location = new System.Drawing.Point(103, 124);
			this.buttonZ.Name = "buttonZ";
			this.buttonZ.OffsetPressedContent = true;
			this.buttonZ.Radius = 7;
			this.buttonZ.Size = new System.Drawing.Size(40, 40);
			this.buttonZ.StretchImage = false;
			this.buttonZ.TabIndex = 43;
			this.buttonZ.Tag = "Z";
			this.buttonZ.Text = "z";
			this.buttonZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonZ.TextDropShadow = true;
			this.buttonZ.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonLeftShift
			// 
			this.buttonLeftShift.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLeftShift.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonLeftShift.FocusRectangleEnabled = true;
			this.buttonLeftShift.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeftShift.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonLeftShift.ImageBorderEnabled = true;
			this.buttonLeftShift.ImageDropShadow = true;
			this.buttonLeftShift.ImageFocused = null;
			this.buttonLeftShift.ImageInactive = null;
			this.buttonLeftShift.ImageMouseOver = null;
			this.buttonLeftShift.ImageNormal = null;
			this.buttonLeftShift.ImagePressed = null;
			this.buttonLeftShift.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonLeftShift.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonLeftShift.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonLeftShift.Location = new System.Drawing.Point(1, 124);
			this.buttonLeftShift.Name = "buttonLeftShift";
			this.buttonLeftShift.OffsetPressedContent = true;
			this.buttonLeftShift.Radius = 7;
			this.buttonLeftShift.Size = new System.Drawing.Size(60, 40);
			this.buttonLeftShift.StretchImage = false;
			this.buttonLeftShift.TabIndex = 41;
			this.buttonLeftShift.Text = "Shift";
			this.buttonLeftShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeftShift.TextDropShadow = true;
			this.buttonLeftShift.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonEnter
			// 
			this.buttonEnter.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEnter.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEnter.FocusRectangleEnabled = true;
			this.buttonEnter.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEnter.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEnter.ImageBorderEnabled = true;
			this.buttonEnter.ImageDropShadow = true;
			this.buttonEnter.ImageFocused = null;
			this.buttonEnter.ImageInactive = null;
			this.buttonEnter.ImageMouseOver = null;
			this.buttonEnter.ImageNormal = null;
			this.buttonEnter.ImagePressed = null;
			this.buttonEnter.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEnter.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEnter.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEnter.Location = new System.Drawing.Point(566, 42);
			this.buttonEnter.Name = "buttonEnter";
			this.buttonEnter.OffsetPressedContent = true;
			this.buttonEnter.Radius = 7;
			this.buttonEnter.Size = new System.Drawing.Size(69, 81);
			this.buttonEnter.StretchImage = false;
			this.buttonEnter.TabIndex = 40;
			this.buttonEnter.Text = "Enter";
			this.buttonEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEnter.TextDropShadow = true;
			this.buttonEnter.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonSingleQuote
			// 
			this.buttonSingleQuote.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSingleQuote.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonSingleQuote.FocusRectangleEnabled = true;
			this.buttonSingleQuote.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSingleQuote.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonSingleQuote.ImageBorderEnabled = true;
			this.buttonSingleQuote.ImageDropShadow = true;
			this.buttonSingleQuote.ImageFocused = null;
			this.buttonSingleQuote.ImageInactive = null;
			this.buttonSingleQuote.ImageMouseOver = null;
			this.buttonSingleQuote.ImageNormal = null;
			this.buttonSingleQuote.ImagePressed = null;
			this.buttonSingleQuote.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonSingleQuote.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonSingleQuote.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonSingleQuote.Location = new System.Drawing.Point(484, 83);
			this.buttonSingleQuote.Name = "buttonSingleQuote";
			this.buttonSingleQuote.OffsetPressedContent = true;
			this.buttonSingleQuote.Radius = 7;
			this.buttonSingleQuote.Size = new System.Drawing.Size(40, 40);
			this.buttonSingleQuote.StretchImage = false;
			this.buttonSingleQuote.TabIndex = 38;
			this.buttonSingleQuote.Tag = "@";
			this.buttonSingleQuote.Text = "'";
			this.buttonSingleQuote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSingleQuote.TextDropShadow = true;
			this.buttonSingleQuote.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonSemiColon
			// 
			this.buttonSemiColon.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSemiColon.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonSemiColon.FocusRectangleEnabled = true;
			this.buttonSemiColon.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSemiColon.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonSemiColon.ImageBorderEnabled = true;
			this.buttonSemiColon.ImageDropShadow = true;
			this.buttonSemiColon.ImageFocused = null;
			this.buttonSemiColon.ImageInactive = null;
			this.buttonSemiColon.ImageMouseOver = null;
			this.buttonSemiColon.ImageNormal = null;
			this.buttonSemiColon.ImagePressed = null;
			this.buttonSemiColon.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonSemiColon.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonSemiColon.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonSemiColon.Location = new System.Drawing.Point(443, 83);
			this.buttonSemiColon.Name = "buttonSemiColon";
			this.buttonSemiColon.OffsetPressedContent = true;
			this.buttonSemiColon.Radius = 7;
			this.buttonSemiColon.Size = new System.Drawing.Size(40, 40);
			this.buttonSemiColon.StretchImage = false;
			this.buttonSemiColon.TabIndex = 37;
			this.buttonSemiColon.Tag = ":";
			this.buttonSemiColon.Text = ";";
			this.buttonSemiColon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSemiColon.TextDropShadow = true;
			this.buttonSemiColon.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonL
			// 
			this.buttonL.BackColor = System.Drawing.SystemColors.Control;
			this.buttonL.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonL.FocusRectangleEnabled = true;
			this.buttonL.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonL.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonL.ImageBorderEnabled = true;
			this.buttonL.ImageDropShadow = true;
			this.buttonL.ImageFocused = null;
			this.buttonL.ImageInactive = null;
			this.buttonL.ImageMouseOver = null;
			this.buttonL.ImageNormal = null;
			this.buttonL.ImagePressed = null;
			this.buttonL.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonL.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonL.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonL.Location = new System.Drawing.Point(402, 83);
			this.buttonL.Name = "buttonL";
			this.buttonL.OffsetPressedContent = true;
			this.buttonL.Radius = 7;
			this.buttonL.Size = new System.Drawing.Size(40, 40);
			this.buttonL.StretchImage = false;
			this.buttonL.TabIndex = 36;
			this.buttonL.Tag = "L";
			this.buttonL.Text = "l";
			this.buttonL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonL.TextDropShadow = true;
			this.buttonL.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonK
			// 
			this.buttonK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonK.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonK.FocusRectangleEnabled = true;
			this.buttonK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonK.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonK.ImageBorderEnabled = true;
			this.buttonK.ImageDropShadow = true;
			this.buttonK.ImageFocused = null;
			this.buttonK.ImageInactive = null;
			this.buttonK.ImageMouseOver = null;
			this.buttonK.ImageNormal = null;
			this.buttonK.ImagePressed = null;
			this.buttonK.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonK.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonK.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonK.Location = new System.Drawing.Point(361, 83);
			this.buttonK.Name = "buttonK";
			this.buttonK.OffsetPressedContent = true;
			this.buttonK.Radius = 7;
			this.buttonK.Size = new System.Drawing.Size(40, 40);
			this.buttonK.StretchImage = false;
			this.buttonK.TabIndex = 35;
			this.buttonK.Tag = "K";
			this.buttonK.Text = "k";
			this.buttonK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonK.TextDropShadow = true;
			this.buttonK.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonH
			// 
			this.buttonH.BackColor = System.Drawing.SystemColors.Control;
			this.buttonH.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonH.FocusRectangleEnabled = true;
			this.buttonH.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonH.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonH.ImageBorderEnabled = true;
			this.buttonH.ImageDropShadow = true;
			this.buttonH.ImageFocused = null;
			this.buttonH.ImageInactive = null;
			this.buttonH.ImageMouseOver = null;
			this.buttonH.ImageNormal = null;
			this.buttonH.ImagePressed = null;
			this.buttonH.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonH.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonH.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonH.Location = new System.Drawing.Point(279, 83);
			this.buttonH.Name = "buttonH";
			this.buttonH.OffsetPressedContent = true;
			this.buttonH.Radius = 7;
			this.buttonH.Size = new System.Drawing.Size(40, 40);
			this.buttonH.StretchImage = false;
			this.buttonH.TabIndex = 33;
			this.buttonH.Tag = "H";
			this.buttonH.Text = "h";
			this.buttonH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonH.TextDropShadow = true;
			this.buttonH.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonJ
			// 
			this.buttonJ.BackColor = System.Drawing.SystemColors.Control;
			this.buttonJ.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonJ.FocusRectangleEnabled = true;
			this.buttonJ.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonJ.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonJ.ImageBorderEnabled = true;
			this.buttonJ.ImageDropShadow = true;
			this.buttonJ.ImageFocused = null;
			this.buttonJ.ImageInactive = null;
			this.buttonJ.ImageMouseOver = null;
			this.buttonJ.ImageNormal = null;
			this.buttonJ.ImagePressed = null;
			this.buttonJ.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonJ.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonJ.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonJ.Location = new System.Drawing.Point(320, 83);
			this.buttonJ.Name = "buttonJ";
			this.buttonJ.OffsetPressedContent = true;
			this.buttonJ.Radius = 7;
			this.buttonJ.Size = new System.Drawing.Size(40, 40);
			this.buttonJ.StretchImage = false;
			this.buttonJ.TabIndex = 34;
			this.buttonJ.Tag = "J";
			this.buttonJ.Text = "j";
			this.buttonJ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonJ.TextDropShadow = true;
			this.buttonJ.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonG
			// 
			this.buttonG.BackColor = System.Drawing.SystemColors.Control;
			this.buttonG.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonG.FocusRectangleEnabled = true;
			this.buttonG.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonG.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonG.ImageBorderEnabled = true;
			this.buttonG.ImageDropShadow = true;
			this.buttonG.ImageFocused = null;
			this.buttonG.ImageInactive = null;
			this.buttonG.ImageMouseOver = null;
			this.buttonG.ImageNormal = null;
			this.buttonG.ImagePressed = null;
			this.buttonG.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonG.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonG.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonG.Location = new System.Drawing.Point(238, 83);
			this.buttonG.Name = "buttonG";
			this.buttonG.OffsetPressedContent = true;
			this.buttonG.Radius = 7;
			this.buttonG.Size = new System.Drawing.Size(40, 40);
			this.buttonG.StretchImage = false;
			this.buttonG.TabIndex = 32;
			this.buttonG.Tag = "G";
			this.buttonG.Text = "g";
			this.buttonG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonG.TextDropShadow = true;
			this.buttonG.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonF
			// 
			this.buttonF.BackColor = System.Drawing.SystemColors.Control;
			this.buttonF.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonF.FocusRectangleEnabled = true;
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
			this.buttonF.Location = new System.Drawing.Point(197, 83);
			this.buttonF.Name = "buttonF";
			this.buttonF.OffsetPressedContent = true;
			this.buttonF.Radius = 7;
			this.buttonF.Size = new System.Drawing.Size(40, 40);
			this.buttonF.StretchImage = false;
			this.buttonF.TabIndex = 31;
			this.buttonF.Tag = "F";
			this.buttonF.Text = "f";
			this.buttonF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonF.TextDropShadow = true;
			this.buttonF.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonD
			// 
			this.buttonD.BackColor = System.Drawing.SystemColors.Control;
			this.buttonD.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonD.FocusRectangleEnabled = true;
			this.buttonD.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonD.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonD.ImageBorderEnabled = true;
			this.buttonD.ImageDropShadow = true;
			this.buttonD.ImageFocused = null;
			this.buttonD.ImageInactive = null;
			this.buttonD.ImageMouseOver = null;
			this.buttonD.ImageNormal = null;
			this.buttonD.ImagePressed = null;
			this.buttonD.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonD.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonD.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonD.Location = new System.Drawing.Point(156, 83);
			this.buttonD.Name = "buttonD";
			this.buttonD.OffsetPressedContent = true;
			this.buttonD.Radius = 7;
			this.buttonD.Size = new System.Drawing.Size(40, 40);
			this.buttonD.StretchImage = false;
			this.buttonD.TabIndex = 30;
			this.buttonD.Tag = "D";
			this.buttonD.Text = "d";
			this.buttonD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonD.TextDropShadow = true;
			this.buttonD.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonS
			// 
			this.buttonS.BackColor = System.Drawing.SystemColors.Control;
			this.buttonS.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonS.FocusRectangleEnabled = true;
			this.buttonS.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonS.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonS.ImageBorderEnabled = true;
			this.buttonS.ImageDropShadow = true;
			this.buttonS.ImageFocused = null;
			this.buttonS.ImageInactive = null;
			this.buttonS.ImageMouseOver = null;
			this.buttonS.ImageNormal = null;
			this.buttonS.ImagePressed = null;
			this.buttonS.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonS.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonS.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonS.Location = new System.Drawing.Point(115, 83);
			this.buttonS.Name = "buttonS";
			this.buttonS.OffsetPressedContent = true;
			this.buttonS.Radius = 7;
			this.buttonS.Size = new System.Drawing.Size(40, 40);
			this.buttonS.StretchImage = false;
			this.buttonS.TabIndex = 29;
			this.buttonS.Tag = "S";
			this.buttonS.Text = "s";
			this.buttonS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonS.TextDropShadow = true;
			this.buttonS.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonA
			// 
			this.buttonA.BackColor = System.Drawing.SystemColors.Control;
			this.buttonA.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonA.FocusRectangleEnabled = true;
			this.buttonA.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonA.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonA.ImageBorderEnabled = true;
			this.buttonA.ImageDropShadow = true;
			this.buttonA.ImageFocused = null;
			this.buttonA.ImageInactive = null;
			this.buttonA.ImageMouseOver = null;
			this.buttonA.ImageNormal = null;
			this.buttonA.ImagePressed = null;
			this.buttonA.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonA.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonA.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonA.Location = new System.Drawing.Point(74, 83);
			this.buttonA.Name = "buttonA";
			this.buttonA.OffsetPressedContent = true;
			this.buttonA.Radius = 7;
			this.buttonA.Size = new System.Drawing.Size(40, 40);
			this.buttonA.StretchImage = false;
			this.buttonA.TabIndex = 28;
			this.buttonA.Tag = "A";
			this.buttonA.Text = "a";
			this.buttonA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonA.TextDropShadow = true;
			this.buttonA.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonCapsLock
			// 
			this.buttonCapsLock.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCapsLock.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonCapsLock.FocusRectangleEnabled = true;
			this.buttonCapsLock.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCapsLock.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonCapsLock.ImageBorderEnabled = true;
			this.buttonCapsLock.ImageDropShadow = true;
			this.buttonCapsLock.ImageFocused = null;
			this.buttonCapsLock.ImageInactive = null;
			this.buttonCapsLock.ImageMouseOver = null;
			this.buttonCapsLock.ImageNormal = null;
			this.buttonCapsLock.ImagePressed = null;
			this.buttonCapsLock.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonCapsLock.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonCapsLock.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonCapsLock.Location = new System.Drawing.Point(1, 83);
			this.buttonCapsLock.Name = "buttonCapsLock";
			this.buttonCapsLock.OffsetPressedContent = true;
			this.buttonCapsLock.Radius = 7;
			this.buttonCapsLock.Size = new System.Drawing.Size(72, 40);
			this.buttonCapsLock.StretchImage = false;
			this.buttonCapsLock.TabIndex = 27;
			this.buttonCapsLock.Text = "Caps Lock";
			this.buttonCapsLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCapsLock.TextDropShadow = true;
			this.buttonCapsLock.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonRightSquareBracket
			// 
			this.buttonRightSquareBracket.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRightSquareBracket.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonRightSquareBracket.FocusRectangleEnabled = true;
			this.buttonRightSquareBracket.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRightSquareBracket.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonRightSquareBracket.ImageBorderEnabled = true;
			this.buttonRightSquareBracket.ImageDropShadow = true;
			this.buttonRightSquareBracket.ImageFocused = null;
			this.buttonRightSquareBracket.ImageInactive = null;
			this.buttonRightSquareBracket.ImageMouseOver = null;
			this.buttonRightSquareBracket.ImageNormal = null;
			this.buttonRightSquareBracket.ImagePressed = null;
			this.buttonRightSquareBracket.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonRightSquareBracket.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonRightSquareBracket.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonRightSquareBracket.Location = new System.Drawing.Point(513, 42);
			this.buttonRightSquareBracket.Name = "buttonRightSquareBracket";
			this.buttonRightSquareBracket.OffsetPressedContent = true;
			this.buttonRightSquareBracket.Radius = 7;
			this.buttonRightSquareBracket.Size = new System.Drawing.Size(40, 40);
			this.buttonRightSquareBracket.StretchImage = false;
			this.buttonRightSquareBracket.TabIndex = 26;
			this.buttonRightSquareBracket.Tag = "}";
			this.buttonRightSquareBracket.Text = "]";
			this.buttonRightSquareBracket.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRightSquareBracket.TextDropShadow = true;
			this.buttonRightSquareBracket.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonLeftSquareBracket
			// 
			this.buttonLeftSquareBracket.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLeftSquareBracket.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonLeftSquareBracket.FocusRectangleEnabled = true;
			this.buttonLeftSquareBracket.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeftSquareBracket.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonLeftSquareBracket.ImageBorderEnabled = true;
			this.buttonLeftSquareBracket.ImageDropShadow = true;
			this.buttonLeftSquareBracket.ImageFocused = null;
			this.buttonLeftSquareBracket.ImageInactive = null;
			this.buttonLeftSquareBracket.ImageMouseOver = null;
			this.buttonLeftSquareBracket.ImageNormal = null;
			this.buttonLeftSquareBracket.ImagePressed = null;
			this.buttonLeftSquareBracket.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonLeftSquareBracket.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonLeftSquareBracket.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonLeftSquareBracket.Location = new System.Drawing.Point(472, 42);
			this.buttonLeftSquareBracket.Name = "buttonLeftSquareBracket";
			this.buttonLeftSquareBracket.OffsetPressedContent = true;
			this.buttonLeftSquareBracket.Radius = 7;
			this.buttonLeftSquareBracket.Size = new System.Drawing.Size(40, 40);
			this.buttonLeftSquareBracket.StretchImage = false;
			this.buttonLeftSquareBracket.TabIndex = 25;
			this.buttonLeftSquareBracket.Tag = "{";
			this.buttonLeftSquareBracket.Text = "[";
			this.buttonLeftSquareBracket.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonLeftSquareBracket.TextDropShadow = true;
			this.buttonLeftSquareBracket.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonP
			// 
			this.buttonP.BackColor = System.Drawing.SystemColors.Control;
			this.buttonP.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonP.FocusRectangleEnabled = true;
			this.buttonP.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonP.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonP.ImageBorderEnabled = true;
			this.buttonP.ImageDropShadow = true;
			this.buttonP.ImageFocused = null;
			this.buttonP.ImageInactive = null;
			this.buttonP.ImageMouseOver = null;
			this.buttonP.ImageNormal = null;
			this.buttonP.ImagePressed = null;
			this.buttonP.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonP.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonP.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonP.Location = new System.Drawing.Point(431, 42);
			this.buttonP.Name = "buttonP";
			this.buttonP.OffsetPressedContent = true;
			this.buttonP.Radius = 7;
			this.buttonP.Size = new System.Drawing.Size(40, 40);
			this.buttonP.StretchImage = false;
			this.buttonP.TabIndex = 24;
			this.buttonP.Tag = "P";
			this.buttonP.Text = "p";
			this.buttonP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonP.TextDropShadow = true;
			this.buttonP.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonO
			// 
			this.buttonO.BackColor = System.Drawing.SystemColors.Control;
			this.buttonO.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonO.FocusRectangleEnabled = true;
			this.buttonO.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonO.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonO.ImageBorderEnabled = true;
			this.buttonO.ImageDropShadow = true;
			this.buttonO.ImageFocused = null;
			this.buttonO.ImageInactive = null;
			this.buttonO.ImageMouseOver = null;
			this.buttonO.ImageNormal = null;
			this.buttonO.ImagePressed = null;
			this.buttonO.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonO.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonO.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonO.Location = new System.Drawing.Point(390, 42);
			this.buttonO.Name = "buttonO";
			this.buttonO.OffsetPressedContent = true;
			this.buttonO.Radius = 7;
			this.buttonO.Size = new System.Drawing.Size(40, 40);
			this.buttonO.StretchImage = false;
			this.buttonO.TabIndex = 23;
			this.buttonO.Tag = "O";
			this.buttonO.Text = "o";
			this.buttonO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonO.TextDropShadow = true;
			this.buttonO.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonU
			// 
			this.buttonU.BackColor = System.Drawing.SystemColors.Control;
			this.buttonU.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonU.FocusRectangleEnabled = true;
			this.buttonU.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonU.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonU.ImageBorderEnabled = true;
			this.buttonU.ImageDropShadow = true;
			this.buttonU.ImageFocused = null;
			this.buttonU.ImageInactive = null;
			this.buttonU.ImageMouseOver = null;
			this.buttonU.ImageNormal = null;
			this.buttonU.ImagePressed = null;
			this.buttonU.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonU.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonU.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonU.Location = new System.Drawing.Point(308, 42);
			this.buttonU.Name = "buttonU";
			this.buttonU.OffsetPressedContent = true;
			this.buttonU.Radius = 7;
			this.buttonU.Size = new System.Drawing.Size(40, 40);
			this.buttonU.StretchImage = false;
			this.buttonU.TabIndex = 21;
			this.buttonU.Tag = "U";
			this.buttonU.Text = "u";
			this.buttonU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonU.TextDropShadow = true;
			this.buttonU.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonI
			// 
			this.buttonI.BackColor = System.Drawing.SystemColors.Control;
			this.buttonI.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonI.FocusRectangleEnabled = true;
			this.buttonI.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonI.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonI.ImageBorderEnabled = true;
			this.buttonI.ImageDropShadow = true;
			this.buttonI.ImageFocused = null;
			this.buttonI.ImageInactive = null;
			this.buttonI.ImageMouseOver = null;
			this.buttonI.ImageNormal = null;
			this.buttonI.ImagePressed = null;
			this.buttonI.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonI.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonI.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonI.Location = new System.Drawing.Point(349, 42);
			this.buttonI.Name = "buttonI";
			this.buttonI.OffsetPressedContent = true;
			this.buttonI.Radius = 7;
			this.buttonI.Size = new System.Drawing.Size(40, 40);
			this.buttonI.StretchImage = false;
			this.buttonI.TabIndex = 22;
			this.buttonI.Tag = "I";
			this.buttonI.Text = "i";
			this.buttonI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonI.TextDropShadow = true;
			this.buttonI.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonY
			// 
			this.buttonY.BackColor = System.Drawing.SystemColors.Control;
			this.buttonY.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonY.FocusRectangleEnabled = true;
			this.buttonY.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonY.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonY.ImageBorderEnabled = true;
			this.buttonY.ImageDropShadow = true;
			this.buttonY.ImageFocused = null;
			this.buttonY.ImageInactive = null;
			this.buttonY.ImageMouseOver = null;
			this.buttonY.ImageNormal = null;
			this.buttonY.ImagePressed = null;
			this.buttonY.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonY.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonY.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonY.Location = new System.Drawing.Point(267, 42);
			this.buttonY.Name = "buttonY";
			this.buttonY.OffsetPressedContent = true;
			this.buttonY.Radius = 7;
			this.buttonY.Size = new System.Drawing.Size(40, 40);
			this.buttonY.StretchImage = false;
			this.buttonY.TabIndex = 20;
			this.buttonY.Tag = "Y";
			this.buttonY.Text = "y";
			this.buttonY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonY.TextDropShadow = true;
			this.buttonY.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonT
			// 
			this.buttonT.BackColor = System.Drawing.SystemColors.Control;
			this.buttonT.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonT.FocusRectangleEnabled = true;
			this.buttonT.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonT.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonT.ImageBorderEnabled = true;
			this.buttonT.ImageDropShadow = true;
			this.buttonT.ImageFocused = null;
			this.buttonT.ImageInactive = null;
			this.buttonT.ImageMouseOver = null;
			this.buttonT.ImageNormal = null;
			this.buttonT.ImagePressed = null;
			this.buttonT.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonT.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonT.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonT.Location = new System.Drawing.Point(226, 42);
			this.buttonT.Name = "buttonT";
			this.buttonT.OffsetPressedContent = true;
			this.buttonT.Radius = 7;
			this.buttonT.Size = new System.Drawing.Size(40, 40);
			this.buttonT.StretchImage = false;
			this.buttonT.TabIndex = 19;
			this.buttonT.Tag = "T";
			this.buttonT.Text = "t";
			this.buttonT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonT.TextDropShadow = true;
			this.buttonT.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonR
			// 
			this.buttonR.BackColor = System.Drawing.SystemColors.Control;
			this.buttonR.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonR.FocusRectangleEnabled = true;
			this.buttonR.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonR.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonR.ImageBorderEnabled = true;
			this.buttonR.ImageDropShadow = true;
			this.buttonR.ImageFocused = null;
			this.buttonR.ImageInactive = null;
			this.buttonR.ImageMouseOver = null;
			this.buttonR.ImageNormal = null;
			this.buttonR.ImagePressed = null;
			this.buttonR.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonR.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonR.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonR.Location = new System.Drawing.Point(185, 42);
			this.buttonR.Name = "buttonR";
			this.buttonR.OffsetPressedContent = true;
			this.buttonR.Radius = 7;
			this.buttonR.Size = new System.Drawing.Size(40, 40);
			this.buttonR.StretchImage = false;
			this.buttonR.TabIndex = 18;
			this.buttonR.Tag = "R";
			this.buttonR.Text = "r";
			this.buttonR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonR.TextDropShadow = true;
			this.buttonR.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonE
			// 
			this.buttonE.BackColor = System.Drawing.SystemColors.Control;
			this.buttonE.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonE.FocusRectangleEnabled = true;
			this.buttonE.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonE.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonE.ImageBorderEnabled = true;
			this.buttonE.ImageDropShadow = true;
			this.buttonE.ImageFocused = null;
			this.buttonE.ImageInactive = null;
			this.buttonE.ImageMouseOver = null;
			this.buttonE.ImageNormal = null;
			this.buttonE.ImagePressed = null;
			this.buttonE.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonE.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonE.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonE.Location = new System.Drawing.Point(144, 42);
			this.buttonE.Name = "buttonE";
			this.buttonE.OffsetPressedContent = true;
			this.buttonE.Radius = 7;
			this.buttonE.Size = new System.Drawing.Size(40, 40);
			this.buttonE.StretchImage = false;
			this.buttonE.TabIndex = 17;
			this.buttonE.Tag = "E";
			this.buttonE.Text = "e";
			this.buttonE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonE.TextDropShadow = true;
			this.buttonE.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonW
			// 
			this.buttonW.BackColor = System.Drawing.SystemColors.Control;
			this.buttonW.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonW.FocusRectangleEnabled = true;
			this.buttonW.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonW.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonW.ImageBorderEnabled = true;
			this.buttonW.ImageDropShadow = true;
			this.buttonW.ImageFocused = null;
			this.buttonW.ImageInactive = null;
			this.buttonW.ImageMouseOver = null;
			this.buttonW.ImageNormal = null;
			this.buttonW.ImagePressed = null;
			this.buttonW.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonW.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonW.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonW.Location = new System.Drawing.Point(103, 42);
			this.buttonW.Name = "buttonW";
			this.buttonW.OffsetPressedContent = true;
			this.buttonW.Radius = 7;
			this.buttonW.Size = new System.Drawing.Size(40, 40);
			this.buttonW.StretchImage = false;
			this.buttonW.TabIndex = 16;
			this.buttonW.Tag = "W";
			this.buttonW.Text = "w";
			this.buttonW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonW.TextDropShadow = true;
			this.buttonW.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonQ
			// 
			this.buttonQ.BackColor = System.Drawing.SystemColors.Control;
			this.buttonQ.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonQ.FocusRectangleEnabled = true;
			this.buttonQ.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonQ.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonQ.ImageBorderEnabled = true;
			this.buttonQ.ImageDropShadow = true;
			this.buttonQ.ImageFocused = null;
			this.buttonQ.ImageInactive = null;
			this.buttonQ.ImageMouseOver = null;
			this.buttonQ.ImageNormal = null;
			this.buttonQ.ImagePressed = null;
			this.buttonQ.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonQ.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonQ.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonQ.Location = new System.Drawing.Point(62, 42);
			this.buttonQ.Name = "buttonQ";
			this.buttonQ.OffsetPressedContent = true;
			this.buttonQ.Radius = 7;
			this.buttonQ.Size = new System.Drawing.Size(40, 40);
			this.buttonQ.StretchImage = false;
			this.buttonQ.TabIndex = 15;
			this.buttonQ.Tag = "Q";
			this.buttonQ.Text = "q";
			this.buttonQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonQ.TextDropShadow = true;
			this.buttonQ.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonTab
			// 
			this.buttonTab.BackColor = System.Drawing.SystemColors.Control;
			this.buttonTab.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonTab.FocusRectangleEnabled = true;
			this.buttonTab.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTab.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonTab.ImageBorderEnabled = true;
			this.buttonTab.ImageDropShadow = true;
			this.buttonTab.ImageFocused = null;
			this.buttonTab.ImageInactive = null;
			this.buttonTab.ImageMouseOver = null;
			this.buttonTab.ImageNormal = null;
			this.buttonTab.ImagePressed = null;
			this.buttonTab.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonTab.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonTab.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonTab.Location = new System.Drawing.Point(1, 42);
			this.buttonTab.Name = "buttonTab";
			this.buttonTab.OffsetPressedContent = true;
			this.buttonTab.Radius = 7;
			this.buttonTab.Size = new System.Drawing.Size(60, 40);
			this.buttonTab.StretchImage = false;
			this.buttonTab.TabIndex = 14;
			this.buttonTab.Text = "Tab";
			this.buttonTab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTab.TextDropShadow = true;
			this.buttonTab.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonBackspace
			// 
			this.buttonBackspace.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBackspace.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonBackspace.FocusRectangleEnabled = true;
			this.buttonBackspace.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBackspace.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonBackspace.ImageBorderEnabled = true;
			this.buttonBackspace.ImageDropShadow = true;
			this.buttonBackspace.ImageFocused = null;
			this.buttonBackspace.ImageInactive = null;
			this.buttonBackspace.ImageMouseOver = null;
			this.buttonBackspace.ImageNormal = null;
			this.buttonBackspace.ImagePressed = null;
			this.buttonBackspace.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonBackspace.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonBackspace.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonBackspace.Location = new System.Drawing.Point(534, 1);
			this.buttonBackspace.Name = "buttonBackspace";
			this.buttonBackspace.OffsetPressedContent = true;
			this.buttonBackspace.Radius = 7;
			this.buttonBackspace.Size = new System.Drawing.Size(101, 40);
			this.buttonBackspace.StretchImage = false;
			this.buttonBackspace.TabIndex = 13;
			this.buttonBackspace.Text = "Backspace";
			this.buttonBackspace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBackspace.TextDropShadow = true;
			this.buttonBackspace.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonEquals
			// 
			this.buttonEquals.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEquals.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonEquals.FocusRectangleEnabled = true;
			this.buttonEquals.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEquals.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonEquals.ImageBorderEnabled = true;
			this.buttonEquals.ImageDropShadow = true;
			this.buttonEquals.ImageFocused = null;
			this.buttonEquals.ImageInactive = null;
			this.buttonEquals.ImageMouseOver = null;
			this.buttonEquals.ImageNormal = null;
			this.buttonEquals.ImagePressed = null;
			this.buttonEquals.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonEquals.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonEquals.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonEquals.Location = new System.Drawing.Point(493, 1);
			this.buttonEquals.Name = "buttonEquals";
			this.buttonEquals.OffsetPressedContent = true;
			this.buttonEquals.Radius = 7;
			this.buttonEquals.Size = new System.Drawing.Size(40, 40);
			this.buttonEquals.StretchImage = false;
			this.buttonEquals.TabIndex = 12;
			this.buttonEquals.Tag = "+";
			this.buttonEquals.Text = "=";
			this.buttonEquals.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEquals.TextDropShadow = true;
			this.buttonEquals.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// buttonHyphen
			// 
			this.buttonHyphen.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHyphen.BorderColor = System.Drawing.Color.DarkBlue;
			this.buttonHyphen.FocusRectangleEnabled = true;
			this.buttonHyphen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonHyphen.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.buttonHyphen.ImageBorderEnabled = true;
			this.buttonHyphen.ImageDropShadow = true;
			this.buttonHyphen.ImageFocused = null;
			this.buttonHyphen.ImageInactive = null;
			this.buttonHyphen.ImageMouseOver = null;
			this.buttonHyphen.ImageNormal = null;
			this.buttonHyphen.ImagePressed = null;
			this.buttonHyphen.InnerBorderColor = System.Drawing.Color.LightGray;
			this.buttonHyphen.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.buttonHyphen.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.buttonHyphen.Location = new System.Drawing.Point(452, 1);
			this.buttonHyphen.Name = "buttonHyphen";
			this.buttonHyphen.OffsetPressedContent = true;
			this.buttonHyphen.Radius = 7;
			this.buttonHyphen.Size = new System.Drawing.Size(40, 40);
			this.buttonHyphen.StretchImage = false;
			this.buttonHyphen.TabIndex = 11;
			this.buttonHyphen.Tag = "_";
			this.buttonHyphen.Text = "-";
			this.buttonHyphen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonHyphen.TextDropShadow = true;
			this.buttonHyphen.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button0
			// 
			this.button0.BackColor = System.Drawing.SystemColors.Control;
			this.button0.BorderColor = System.Drawing.Color.DarkBlue;
			this.button0.FocusRectangleEnabled = true;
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
			this.button0.Location = new System.Drawing.Point(411, 1);
			this.button0.Name = "button0";
			this.button0.OffsetPressedContent = true;
			this.button0.Radius = 7;
			this.button0.Size = new System.Drawing.Size(40, 40);
			this.button0.StretchImage = false;
			this.button0.TabIndex = 10;
			this.button0.Tag = ")";
			this.button0.Text = "0";
			this.button0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button0.TextDropShadow = true;
			this.button0.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button9
			// 
			this.button9.BackColor = System.Drawing.SystemColors.Control;
			this.button9.BorderColor = System.Drawing.Color.DarkBlue;
			this.button9.FocusRectangleEnabled = true;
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
			this.button9.Location = new System.Drawing.Point(370, 1);
			this.button9.Name = "button9";
			this.button9.OffsetPressedContent = true;
			this.button9.Radius = 7;
			this.button9.Size = new System.Drawing.Size(40, 40);
			this.button9.StretchImage = false;
			this.button9.TabIndex = 9;
			this.button9.Tag = "(";
			this.button9.Text = "9";
			this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button9.TextDropShadow = true;
			this.button9.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button7
			// 
			this.button7.BackColor = System.Drawing.SystemColors.Control;
			this.button7.BorderColor = System.Drawing.Color.DarkBlue;
			this.button7.FocusRectangleEnabled = true;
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
			this.button7.Location = new System.Drawing.Point(288, 1);
			this.button7.Name = "button7";
			this.button7.OffsetPressedContent = true;
			this.button7.Radius = 7;
			this.button7.Size = new System.Drawing.Size(40, 40);
			this.button7.StretchImage = false;
			this.button7.TabIndex = 7;
			this.button7.Tag = "&";
			this.button7.Text = "7";
			this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button7.TextDropShadow = true;
			this.button7.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button8
			// 
			this.button8.BackColor = System.Drawing.SystemColors.Control;
			this.button8.BorderColor = System.Drawing.Color.DarkBlue;
			this.button8.FocusRectangleEnabled = true;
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
			this.button8.Location = new System.Drawing.Point(329, 1);
			this.button8.Name = "button8";
			this.button8.OffsetPressedContent = true;
			this.button8.Radius = 7;
			this.button8.Size = new System.Drawing.Size(40, 40);
			this.button8.StretchImage = false;
			this.button8.TabIndex = 8;
			this.button8.Tag = "*";
			this.button8.Text = "8";
			this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button8.TextDropShadow = true;
			this.button8.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button6
			// 
			this.button6.BackColor = System.Drawing.SystemColors.Control;
			this.button6.BorderColor = System.Drawing.Color.DarkBlue;
			this.button6.FocusRectangleEnabled = true;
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
			this.button6.Location = new System.Drawing.Point(247, 1);
			this.button6.Name = "button6";
			this.button6.OffsetPressedContent = true;
			this.button6.Radius = 7;
			this.button6.Size = new System.Drawing.Size(40, 40);
			this.button6.StretchImage = false;
			this.button6.TabIndex = 6;
			this.button6.Tag = "^";
			this.button6.Text = "6";
			this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button6.TextDropShadow = true;
			this.button6.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.SystemColors.Control;
			this.button5.BorderColor = System.Drawing.Color.DarkBlue;
			this.button5.FocusRectangleEnabled = true;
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
			this.button5.Location = new System.Drawing.Point(206, 1);
			this.button5.Name = "button5";
			this.button5.OffsetPressedContent = true;
			this.button5.Radius = 7;
			this.button5.Size = new System.Drawing.Size(40, 40);
			this.button5.StretchImage = false;
			this.button5.TabIndex = 5;
			this.button5.Tag = "%";
			this.button5.Text = "5";
			this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button5.TextDropShadow = true;
			this.button5.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.SystemColors.Control;
			this.button4.BorderColor = System.Drawing.Color.DarkBlue;
			this.button4.FocusRectangleEnabled = true;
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
			this.button4.Location = new System.Drawing.Point(165, 1);
			this.button4.Name = "button4";
			this.button4.OffsetPressedContent = true;
			this.button4.Radius = 7;
			this.button4.Size = new System.Drawing.Size(40, 40);
			this.button4.StretchImage = false;
			this.button4.TabIndex = 4;
			this.button4.Tag = "$";
			this.button4.Text = "4";
			this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button4.TextDropShadow = true;
			this.button4.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.SystemColors.Control;
			this.button3.BorderColor = System.Drawing.Color.DarkBlue;
			this.button3.FocusRectangleEnabled = true;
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
			this.button3.Location = new System.Drawing.Point(124, 1);
			this.button3.Name = "button3";
			this.button3.OffsetPressedContent = true;
			this.button3.Radius = 7;
			this.button3.Size = new System.Drawing.Size(40, 40);
			this.button3.StretchImage = false;
			this.button3.TabIndex = 3;
			this.button3.Tag = "£";
			this.button3.Text = "3";
			this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button3.TextDropShadow = true;
			this.button3.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.BorderColor = System.Drawing.Color.DarkBlue;
			this.button2.FocusRectangleEnabled = true;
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
			this.button2.Location = new System.Drawing.Point(83, 1);
			this.button2.Name = "button2";
			this.button2.OffsetPressedContent = true;
			this.button2.Radius = 7;
			this.button2.Size = new System.Drawing.Size(40, 40);
			this.button2.StretchImage = false;
			this.button2.TabIndex = 2;
			this.button2.Tag = "\"";
			this.button2.Text = "2";
			this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button2.TextDropShadow = true;
			this.button2.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.BorderColor = System.Drawing.Color.DarkBlue;
			this.button1.FocusRectangleEnabled = true;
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
			this.button1.Location = new System.Drawing.Point(42, 1);
			this.button1.Name = "button1";
			this.button1.OffsetPressedContent = true;
			this.button1.Radius = 7;
			this.button1.Size = new System.Drawing.Size(40, 40);
			this.button1.StretchImage = false;
			this.button1.TabIndex = 1;
			this.button1.Tag = "!";
			this.button1.Text = "1";
			this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button1.TextDropShadow = true;
			this.button1.Click += new System.EventHandler(this.bitmapButton_Click);
			// 
			// Keyboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "Keyboard";
			this.Size = new System.Drawing.Size(640, 210);
			panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
