/*
 * Shows an off, on or blinking indicator by painting its background: On uses LEDColor, Off and
 * Blinking start black, and each call to Blink toggles a blinking LED between black and LEDColor,
 * so callers set the blink rate by how often they call it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WizComfort
{
  public class LED : UserControl
  {
    public enum State { Off, On, Blinking }
    public Color LEDColor { get; set; }

    private State ledState;
    private System.ComponentModel.IContainer components;

    public State LEDState 
    { 
      get
      {
        return ledState;
      }
      set 
      {
        ledState = value;
        // The colour changes at once; Blinking starts dark until the first Blink call.
        this.BackColor = (ledState == State.On) ? LEDColor : Color.Black;
      }
    }

    public LED()
    {
      InitializeComponent();

      // Overrides the red set by InitializeComponent, so a new LED starts dark.
      this.BackColor = Color.Black;
    }

    public void Blink()
    {
      if (ledState == State.Blinking)
      {
        this.BackColor = (this.BackColor == Color.Black) ? LEDColor : Color.Black;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // LED
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Red;
      this.Name = "LED";
      this.Size = new System.Drawing.Size(8, 16);
      this.ResumeLayout(false);
    }
  }
}
