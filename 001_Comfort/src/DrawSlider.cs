/*
 * Defines a slider panel element that is drawn in the designer and the simulator, moved by mouse
 * and keyboard in simulation, and packed into and read back from a KT03 byte image. TrackRectangle
 * holds the geometry the rest relies on: Draw, the tick, thumb and bar painters, mouse handling
 * and Encode all take their positions from it and from the element rectangle. Input changes
 * currentValue and invalidates the parent, and DoComfortAction then sends the value to a named
 * counter or sensor register. During simulation, UpdateStatus reads the value back from a zone,
 * counter or sensor register. Encode writes a 32-byte header followed by a background bitmap and a
 * thumb bitmap, toggling drawBackground and drawThumb between the two captures, and Decode
 * rebuilds the settings from that header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Serialized by XmlSerializer under the element name Slider; CurrentValue and TrackRectangle
    /// are excluded with XmlIgnore, and thumbRectangle is NonSerialized. The numeric values of
    /// SliderActionType and SliderStatus matter beyond display: Encode derives image bytes from
    /// them and Decode casts bytes back into them, so renumbering a member changes the encoded
    /// layout.
    /// </summary>
    [Serializable]
    [XmlType("Slider")]
    public class DrawSlider : DrawPanel
    {
        #region public enumerations

        /// <summary>
        /// The slider action that should be performed when the slider value changes on the Comfort panel.
        /// </summary>
        public enum SliderActionType
        {
            /// <summary>
            /// No action should be performed
            /// </summary>
            None,

            /// <summary>
            /// A counter should be set to the slider value
            /// </summary>
            SetCounter = 3,

            /// <summary>
            /// A sensor register should be sent with the slider value
            /// </summary>
            SetSensorRegister = 4
        }

        /// <summary>
        /// The types of element that can provide status information for a slider.
        /// </summary>
        public enum SliderStatus
        {
            /// <summary>
            /// No status is required.
            /// </summary>
            None,

            /// <summary>
            /// The analog input value of a zone.
            /// </summary>
            AnalogInput = 2,

            /// <summary>
            /// The value of a counter.
            /// </summary>
            Counter = 4,

            /// <summary>
            /// The value of a sensor register.
            /// </summary>
            SensorRegister = 7
        }

        /// <summary>
        /// The styles for a slider.
        /// </summary>
        public enum SliderStyle
        {
            /// <summary>
            /// The slider appears as a small movable thumb with a track that it moves along.
            /// </summary>
            Slider,

            /// <summary>
            /// The slider appears a just a column or bar that progresses as the value increases.
            /// </summary>
            Bar
        }

        /// <summary>
        /// The shape of the thumb for a slider.
        /// </summary>
        public enum SliderThumbShape
        {
            /// <summary>
            /// The thumb appears as a 'pointer' shape.
            /// </summary>
            Pointer,

            /// <summary>
            /// The thumb appears as a triangle shape.
            /// </summary>
            Triangle,

            /// <summary>
            /// The thumb appears as an elliptical shape.
            /// </summary>
            Ellipse,

            /// <summary>
            /// The thumb appears as a rectangular shape.
            /// </summary>
            Rectangle
        }

        /// <summary>
        /// The style of ticks for a slider.
        /// </summary>
        public enum SliderTickStyle
        {
            /// <summary>
            /// No ticks: Draw and TrackRectangle reserve no space for them, DrawTicks is never
            /// called, and DrawThumb keeps its default, unrotated direction.
            /// </summary>
            None,

            /// <summary>
            /// The ticks appear flanking the top or left of the slider.
            /// </summary>
            TopLeft,

            /// <summary>
            /// The ticks appear flanking the bottom or right of the slider.
            /// </summary>
            BottomRight,

            /// <summary>
            /// The ticks appear flanking both the top or left and bottom or right of the slider.
            /// </summary>
            Both
        }

        /// <summary>
        /// The border shapes for a slider track.
        /// </summary>
        public enum SliderTrackBorderShape
        {
            /// <summary>
            /// The track border is square.
            /// </summary>
            Rectangle,

            /// <summary>
            /// The track border is rounded.
            /// </summary>
            RoundedRectangle
        }

        #endregion

        #region protected and private fields

        /// <summary>
        /// Horizontal sliders grow left to right; vertical ones grow bottom to top, because
        /// DrawThumb, DrawBar and OnMouseMove all measure vertical positions up from
        /// TrackRectangle.Bottom.
        /// </summary>
        private Orientation sliderOrientation = Orientation.Horizontal;
        private SliderStyle style = SliderStyle.Slider;
        /// <summary>
        /// Encode writes minimumValue and maximumValue as single bytes, so only 0 to 255 survive a
        /// round trip through Decode, matching the grid validators' range. DrawTicks, DrawThumb and
        /// OnMouseMove all scale by the difference between the two.
        /// </summary>
        private int minimumValue = 0;
        private int maximumValue = 255;
        /// <summary>
        /// Runtime value in simulation, changed by OnKeyDown, OnMouseMove and UpdateStatus and read
        /// by DrawThumb, DrawBar and DoComfortAction; Encode doesn't write it.
        /// </summary>
        private int currentValue;
        /// <summary>
        /// Thickness of the track across the slider, in pixels; DrawTrack also uses it as the
        /// corner radius of a rounded track border.
        /// </summary>
        private int trackWidth = 10;
        private int trackBorderWidth = 2;
        private SliderTrackBorderShape trackBorderShape = SliderTrackBorderShape.Rectangle;
        private PanelBorder.PanelBorderStyle trackBorderStyle = PanelBorder.PanelBorderStyle.Solid;
        private SliderThumbShape thumbShape = SliderThumbShape.Pointer;
        /// <summary>
        /// thumbWidth runs along the track after rotation; half of it is inset from each track end
        /// so the thumb centre stays inside the track, and DrawTicks uses the same inset so ticks
        /// line up with thumb positions.
        /// </summary>
        private int thumbWidth = 10;
        /// <summary>
        /// thumbLength runs across the track; the thumb is centred on the track's middle line, so
        /// it reaches thumbLength/2 to each side.
        /// </summary>
        private int thumbLength = 20;
        private SliderTickStyle tickStyle = SliderTickStyle.BottomRight;
        /// <summary>
        /// Requested tick size in pixels; DrawTicks shortens it when the element leaves less room
        /// between the track and its edge.
        /// </summary>
        private int tickLength = 5;
        /// <summary>
        /// Spacing between ticks in slider value units, not pixels; DrawTicks converts it with the
        /// same pixels-per-unit step the thumb uses.
        /// </summary>
        private int tickFrequency = 10;

        /// <summary>
        /// comfortAction decides which of the two name fields DoComfortAction and Encode look up;
        /// the other name is kept but not consulted.
        /// </summary>
        private SliderActionType comfortAction;
        private string setCounterName;
        private string setSensorRegisterName;
        /// <summary>
        /// Within this class the system action is only copied, encoded and decoded; no drawing or
        /// simulation code here acts on it.
        /// </summary>
        private KT03.SystemActionType systemAction;
        /// <summary>
        /// statusType selects the list (zones, counters or sensor responses) in which UpdateStatus
        /// and Encode look up statusName.
        /// </summary>
        private SliderStatus statusType;
        private string statusName;

        /// <summary>
        /// Unrotated bounds of the last thumb DrawThumb painted, centred on the thumb position; for
        /// vertical sliders the drawn thumb is rotated but this rectangle is not.
        /// </summary>
        [NonSerialized]
        private Rectangle thumbRectangle;

        // Ignored when drawing in the designer, but used when drawing in the simulator in slider mode.
        private bool drawBackground = true;

        // Never drawn in the designer, but used only when drawing in the simulator in slider mode.
        private bool drawThumb = true;

        #endregion

        #region public properties

        /// <summary>
        /// The orientation of the slider.
        /// </summary>
        [SRDisplayName("Orientation")]
        [SRSortedCategory("VisualProperties", 1)]
        [SRDescription("_SliderOrientation")]
        [SRPropertyValueDisplayedAs(new string[] { "Horizontal", "Vertical" })]
        [SortedProperty(30)]
        public Orientation SliderOrientation
        {
            get
            {
                return sliderOrientation;
            }
            set
            {
                sliderOrientation = value;
            }
        }

        /// <summary>
        /// The style of the slider.
        /// </summary>
        [SRPropertyValueDisplayedAs(new string[] { "Slider", "Bar" })]
        [SRDisplayName("Style")]
        [SRDescription("_SliderStyle")]
        [SRSortedCategory("VisualProperties", 1)]
        [SortedProperty(31)]
        public SliderStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// The minimum value of the slider.
        /// </summary>
        [SRDisplayName("MinimumValue")]
        [SRSortedCategory("VisualProperties", 1)]
        [SRDescription("_SliderMinimumValue")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
        [SortedProperty(32)]
        public int MinimumValue
        {
            get
            {
                return minimumValue;
            }
            set
            {
                minimumValue = value;
            }
        }

        /// <summary>
        /// The maximum value of the slider.
        /// </summary>
        [SRDisplayName("MaximumValue")]
        [SRSortedCategory("VisualProperties", 1)]
        [SRDescription("_SliderMaximumValue")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
        [SortedProperty(33)]
        public int MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                maximumValue = value;
            }
        }

        /// <summary>
        /// The current value of the slider. This property is used in the simulator and cannot be set from the User Interface.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
            }
        }

        /// <summary>
        /// The width of the slider track.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 20)]
        [SRDisplayName("TrackWidth")]
        [SRSortedCategory("VisualPropertiesTrack", 2)]
        [SRDescription("_SliderTrackWidth")]
        [PropertyFeel("editupdown")]
        [SortedProperty(40)]
        public int TrackWidth
        {
            get
            {
                return trackWidth;
            }
            set
            {
                trackWidth = value;
            }
        }

        /// <summary>
        /// The border width of the slider track.
        /// </summary>
        [SRDisplayName("TrackBorderWidth")]
        [SRSortedCategory("VisualPropertiesTrack", 2)]
        [SRDescription("_SliderTrackBorderWidth")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 5)]
        [SortedProperty(41)]
        public int TrackBorderWidth
        {
            get
            {
                return trackBorderWidth;
            }
            set
            {
                trackBorderWidth = value;
            }
        }

        /// <summary>
        /// The border shape for the slider track.
        /// </summary>
        [SRDisplayName("TrackBorderShape")]
        [SRSortedCategory("VisualPropertiesTrack", 2)]
        [SRDescription("_SliderTrackBorderShape")]
        [SRPropertyValueDisplayedAs(new string[] { "Rectangle", "RoundedRectangle" })]
        [SortedProperty(42)]
        public SliderTrackBorderShape TrackBorderShape
        {
            get
            {
                return trackBorderShape;
            }
            set
            {
                trackBorderShape = value;
            }
        }

        /// <summary>
        /// The style to use when drawing the border of the track.
        /// </summary>
        [SRDisplayName("TrackBorderStyle")]
        [SRSortedCategory("VisualPropertiesTrack", 2)]
        [SRDescription("_SliderTrackBorderStyle")]
        [SRPropertyValueDisplayedAs(new string[] { "Solid", "Dotted", "Dashed", "Double" })]
        [SortedProperty(43)]
        public PanelBorder.PanelBorderStyle TrackBorderStyle
        {
            get
            {
                return trackBorderStyle;
            }
            set
            {
                trackBorderStyle = value;
            }
        }

        /// <summary>
        /// The shape of the slider thumb.
        /// </summary>
        [SRDisplayName("ThumbShape")]
        [SRSortedCategory("VisualPropertiesThumb", 3)]
        [SRDescription("_SliderThumbShape")]
        [SRPropertyValueDisplayedAs(new string[] { "Pointer", "Triangle", "Ellipse", "Rectangle" })]
        [DynamicPropertyFilter("Style", "Slider")]
        [SortedProperty(50)]
        public SliderThumbShape ThumbShape
        {
            get
            {
                return thumbShape;
            }
            set
            {
                thumbShape = value;
            }
        }

        /// <summary>
        /// The width of the slider thumb.
        /// </summary>
        [SRDisplayName("ThumbWidth")]
        [SRSortedCategory("VisualPropertiesThumb", 3)]
        [SRDescription("_SliderThumbWidth")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 20)]
        [DynamicPropertyFilter("Style", "Slider")]
        [SortedProperty(53)]
        public int ThumbWidth
        {
            get
            {
                return thumbWidth;
            }
            set
            {
                thumbWidth = value;
            }
        }

        /// <summary>
        /// The length of the slider thumb.
        /// </summary>
        [SRDisplayName("ThumbLength")]
        [SRSortedCategory("VisualPropertiesThumb", 3)]
        [SRDescription("_SliderThumbLength")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 20)]
        [DynamicPropertyFilter("Style", "Slider")]
        [SortedProperty(54)]
        public int ThumbLength
        {
            get
            {
                return thumbLength;
            }
            set
            {
                thumbLength = value;
            }
        }

        /// <summary>
        /// The style of ticks flanking the slider track.
        /// </summary>
        [SRDisplayName("TickStyle")]
        [SRSortedCategory("VisualPropertiesTicks", 4)]
        [SRDescription("_SliderTickStyle")]
        [SRPropertyValueDisplayedAs(new string[] { "None", "Top/Right", "Bottom/Left", "Both" })]
        [SortedProperty(60)]
        public SliderTickStyle TickStyle
        {
            get
            {
                return tickStyle;
            }
            set
            {
                tickStyle = value;
            }
        }

        /// <summary>
        /// How long ticks should appear, in units of pixels.
        /// </summary>
        [SRDisplayName("TickLength")]
        [SRSortedCategory("VisualPropertiesTicks", 4)]
        [SRDescription("_SliderTickLength")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 20)]
        [SortedProperty(61)]
        public int TickLength
        {
            get
            {
                return tickLength;
            }
            set
            {
                tickLength = value;
            }
        }

        /// <summary>
        /// The frequency of the ticks, in units of the slider value.
        /// </summary>
        [SRDisplayName("TickFrequency")]
        [SRSortedCategory("VisualPropertiesTicks", 4)]
        [SRDescription("_SliderTickFrequency")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 5, 50)]
        [SortedProperty(62)]
        public int TickFrequency
        {
            get
            {
                return tickFrequency;
            }
            set
            {
                tickFrequency = value;
            }
        }

        /// <summary>
        /// The action that should be performed when the slider value changes on the Comfort panel.
        /// </summary>
        [SRDisplayName("ComfortActionType")]
        [SRSortedCategory("ActionProperties", 5)]
        [SRDescription("_ComfortActionType")]
        [SRPropertyValueDisplayedAs(new string[] { "None", "SetCounter", "SetSensorRegister" })]
        [SortedProperty(1)]
        [XmlAttribute]
        public SliderActionType ComfortAction
        {
            get
            {
                return comfortAction;
            }
            set
            {
                comfortAction = value;
            }
        }

        /// <summary>
        /// The name of the counter to set when the slider value changes, if ComfortActionType is set to SetCounter.
        /// </summary>
        [SRDisplayName("CounterName")]
        [SRSortedCategory("ActionProperties", 5)]
        [SRDescription("_CounterName")]
        [PropertyFeel("list")]
        [SortedProperty(2)]
        [DynamicPropertyFilter("ComfortAction", "SetCounter")]
        [XmlAttribute]
        public string SetCounterName
        {
            get
            {
                return setCounterName;
            }
            set
            {
                setCounterName = value;
            }
        }

        /// <summary>
        /// The name of the sensor register to set when the slider value changes, if ComfortActionType is set to SetSensorRegister.
        /// </summary>
        [SRDisplayName("SensorRegisterName")]
        [SRSortedCategory("ActionProperties", 5)]
        [SRDescription("_SensorRegisterName")]
        [PropertyFeel("list")]
        [SortedProperty(3)]
        [DynamicPropertyFilter("ComfortAction", "SetSensorRegister")]
        [XmlAttribute]
        public string SetSensorRegisterName
        {
            get
            {
                return setSensorRegisterName;
            }
            set
            {
                setSensorRegisterName = value;
            }
        }

        /// <summary>
        /// The system action that should be performed when this slider is moved.
        /// </summary>
        [SRDisplayName("SystemActionType")]
        [SRSortedCategory("ActionProperties", 5)]
        [SRDescription("_SystemActionType")]
        [SRPropertyValueDisplayedAs(new string[] { "None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory" })]
        [SortedProperty(5)]
        [XmlAttribute]
        public KT03.SystemActionType SystemAction
        {
            get
            {
                return systemAction;
            }
            set
            {
                systemAction = value;
            }
        }

        /// <summary>
        /// The type of element that is providing status information for this slider.
        /// </summary>
        [SRPropertyValueDisplayedAs(new string[] { "None", "AnalogInput", "Counter", "SensorRegister" })]
        [SRDisplayName("StatusType")]
        [SRSortedCategory("StatusProperties", 6)]
        [SRDescription("_StatusType")]
        [SortedProperty(1)]
        [XmlAttribute]
        public SliderStatus StatusType
        {
            get
            {
                return statusType;
            }
            set
            {
                statusType = value;
            }
        }

        /// <summary>
        /// The name of the element that is providing status information for this slider.
        /// </summary>
        [SRDisplayName("StatusName")]
        [SRSortedCategory("StatusProperties", 6)]
        [SRDescription("_StatusName")]
        [SortedProperty(2)]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("StatusType", "AnalogInput,Counter,SensorRegister")]
        [XmlAttribute]
        public string StatusName
        {
            get
            {
                return statusName;
            }
            set
            {
                statusName = value;
            }
        }

        /// <summary>
        /// The 'visual' bounding rectangle for the track of this slider, taking into account any ticks that might be shown.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Rectangle TrackRectangle
        {
            get
            {
                // Worked example for a horizontal element at (0, 0, 200, 60) with trackWidth 10
                // and BottomRight ticks of length 5: totalWidth is 10 + 10 + 10 = 30, so the track
                // is X 5, Y 5 + (60 - 30) / 2 = 20, width 190 and height 10, and the ticks then
                // start at Y 35.
                Rectangle tr = new Rectangle();
                // totalWidth is the span needed across the slider: the track plus a 5-pixel margin
                // on each side, plus 5 pixels of gap and tickLength for each side that carries
                // ticks.
                int totalWidth = trackWidth + 10;
                if (tickStyle == SliderTickStyle.TopLeft || tickStyle == SliderTickStyle.Both)
                    totalWidth += 5 + tickLength;
                if (tickStyle == SliderTickStyle.BottomRight || tickStyle == SliderTickStyle.Both)
                    totalWidth += 5 + tickLength;

                // Along the slider the track is inset 5 pixels from each end of the element;
                // across it, the block of ticks and track is centred, and the track sits after any
                // top or left ticks.
                if (sliderOrientation == Orientation.Horizontal)
                {
                    tr.X = rectangle.X + 5;
                    tr.Width = rectangle.Width - 10;
                    tr.Y = rectangle.Y + 5 + (rectangle.Height - totalWidth) / 2;
                    // Top ticks come before the track, so the track moves down by their gap plus
                    // their length; with ticks on both sides in the example above, Y becomes 5 +
                    // 10 + 10 = 25.
                    if (tickStyle == SliderTickStyle.TopLeft || tickStyle == SliderTickStyle.Both)
                        tr.Y += 5 + tickLength;
                    tr.Height = trackWidth;
                }
                else
                {
                    tr.X = rectangle.X + 5 + (rectangle.Width - totalWidth) / 2;
                    // Left ticks come before the track, so it shifts right by their gap plus
                    // length, mirroring the horizontal case.
                    if (tickStyle == SliderTickStyle.TopLeft || tickStyle == SliderTickStyle.Both)
                        tr.X += 5 + tickLength;
                    tr.Width = trackWidth;
                    tr.Y = rectangle.Y + 5;
                    tr.Height = rectangle.Height - 10;
                }

                return tr;
            }
        }

        #endregion

        #region DrawSlider constructors

        /// <summary>
        /// Parameterless constructor, needed by XmlSerializer; Clone and Decode also start from it
        /// and then set fields directly, so it doesn't apply the border defaults the sized
        /// constructor sets.
        /// </summary>
        public DrawSlider()
        {
        }

        /// <summary>
        /// Constructs a new DrawSlider.
        /// </summary>
        /// <param name="x">The x coordinate of the upper left corner, in pixels.</param>
        /// <param name="y">The y coordinate of the upper left corner, in pixels.</param>
        /// <param name="width">The width of the rectangle, in pixels.</param>
        /// <param name="height">The height of the rectangle, in pixels.</param>
        public DrawSlider(
            int x,
            int y,
            int width,
            int height
            )
            : base(x, y, width, height)
        {
            // New sliders get a solid, 2-pixel, rectangular border; Draw counts this width twice
            // when it enforces the minimum size across the slider.
            border.Shape = PanelBorder.PanelBorderShape.Rectangle;
            border.Style = PanelBorder.PanelBorderStyle.Solid;
            border.BorderWidth = 2;
        }

        #endregion

        #region DrawSlider methods

        public override string ToString()
        {
            return string.Format("{0} {1}", SR.GetString("Slider"), rectangle);
        }

        /// <summary>
        /// Copies each configured field by hand, then lets FillDrawObjectFields fill the shared
        /// DrawObject fields from Parent. A field added to this class needs a line here, or clones
        /// lose its value.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawSlider drawSlider = new DrawSlider();

            drawSlider.rectangle = rectangle;
            drawSlider.border = border;
            drawSlider.minimumValue = minimumValue;
            drawSlider.maximumValue = maximumValue;
            drawSlider.sliderOrientation = sliderOrientation;
            drawSlider.style = style;
            drawSlider.trackWidth = trackWidth;
            drawSlider.trackBorderWidth = trackBorderWidth;
            drawSlider.trackBorderShape = trackBorderShape;
            drawSlider.trackBorderStyle = trackBorderStyle;
            drawSlider.thumbShape = thumbShape;
            drawSlider.thumbWidth = thumbWidth;
            drawSlider.thumbLength = thumbLength;
            drawSlider.tickStyle = tickStyle;
            drawSlider.tickLength = tickLength;
            drawSlider.tickFrequency = tickFrequency;
            drawSlider.comfortAction = comfortAction;
            drawSlider.setCounterName = setCounterName;
            drawSlider.setSensorRegisterName = setSensorRegisterName;
            drawSlider.statusType = statusType;
            drawSlider.statusName = statusName;
            drawSlider.systemAction = systemAction;
            drawSlider.drawBackground = drawBackground;
            drawSlider.drawThumb = drawThumb;

            FillDrawObjectFields(drawSlider, Parent);

            return drawSlider;
        }

        /// <summary>
        /// Paints in two layers: first the panel, track and ticks, then the thumb or bar. Outside
        /// simulation each layer is gated by drawBackground or drawThumb, which Encode toggles to
        /// capture the two layers as separate bitmaps; in simulation both layers are always
        /// painted.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (Parent.Simulation || drawBackground)
            {
                int tickSpace;
                // Space one row of ticks takes: its length plus a 5-pixel gap; Both doubles it and
                // None needs none.
                if (tickStyle == SliderTickStyle.None)
                    tickSpace = 0;
                else if (tickStyle == SliderTickStyle.Both)
                    tickSpace = (tickLength + 5) * 2;
                else
                    tickSpace = tickLength + 5;

                // Minimum size across the slider: track, ticks, 5-pixel margins on both sides and
                // the border on both sides. Example: trackWidth 10, BottomRight ticks of length 5
                // and a 2-pixel border give 10 + 10 + 10 + 4 = 34, so a horizontal element shorter
                // than 34 pixels is grown to 34.
                int minWidth = trackWidth + tickSpace + 10 + border.BorderWidth * 2;

                // This changes the stored element rectangle during painting, so the new size
                // persists after the first draw; only the size across the slider is enforced,
                // never the length.
                if (sliderOrientation == Orientation.Horizontal)
                    rectangle.Height = Math.Max(rectangle.Height, minWidth);
                else
                    rectangle.Width = Math.Max(rectangle.Width, minWidth);

                // The base panel paints first so the track and ticks appear over its background.
                base.Draw(g);

                DrawTrack(g);
                if (tickStyle == SliderTickStyle.TopLeft || tickStyle == SliderTickStyle.Both)
                    DrawTicks(g, true);
                if (tickStyle == SliderTickStyle.BottomRight || tickStyle == SliderTickStyle.Both)
                    DrawTicks(g, false);
            }

            if (Parent.Simulation || drawThumb)
            {
                // Slider style shows a movable thumb; Bar fills the track in proportion to the
                // value instead.
                if (style == SliderStyle.Slider)
                    DrawThumb(g);
                else
                    DrawBar(g);
            }
        }

        /// <summary>
        /// Outlines TrackRectangle with a black pen whose dash pattern follows trackBorderStyle.
        /// For Double, the pen is thinned to a third of the border width, at least 1, and a second
        /// outline is drawn around the track inflated by twice the pen width; trackBorderWidth 5
        /// gives a pen of 1 (integer 5 / 3) and a second outline 2 pixels out on every side.
        /// </summary>
        private void DrawTrack(Graphics g)
        {
            Rectangle innerRectangle = new Rectangle();
            Pen pen = new Pen(Color.Black, (float)trackBorderWidth);
            pen.Alignment = PenAlignment.Outset;

            if (trackBorderStyle == PanelBorder.PanelBorderStyle.Dotted)
            {
                pen.DashStyle = DashStyle.Dot;
            }
            else if (trackBorderStyle == PanelBorder.PanelBorderStyle.Dashed)
            {
                pen.DashStyle = DashStyle.Dash;
            }
            else if (trackBorderStyle == PanelBorder.PanelBorderStyle.Double)
            {
                pen.Width = Math.Max(1, trackBorderWidth / 3);
                innerRectangle = Rectangle.Inflate(TrackRectangle, (int)(pen.Width * 2), (int)(pen.Width * 2));
            }

            // innerRectangle stays empty unless the style is Double, and it is only drawn under
            // that same check.
            switch (trackBorderShape)
            {
                case SliderTrackBorderShape.Rectangle:
                    g.DrawRectangle(pen, TrackRectangle);
                    if (trackBorderStyle == PanelBorder.PanelBorderStyle.Double)
                        g.DrawRectangle(pen, innerRectangle);
                    break;
                case SliderTrackBorderShape.RoundedRectangle:
                    // The corner radius equals trackWidth; when either side of the track is
                    // shorter than the radius, a plain rectangle is drawn instead of a rounded
                    // one.
                    int radius = trackWidth;
                    if (TrackRectangle.Width < radius || TrackRectangle.Height < radius)
                    {
                        g.DrawRectangle(pen, TrackRectangle);
                        if (trackBorderStyle == PanelBorder.PanelBorderStyle.Double)
                            g.DrawRectangle(pen, innerRectangle);
                    }
                    else
                    {
                        DrawRoundedRectangleShape.Draw(g, pen, TrackRectangle.X, TrackRectangle.Y, TrackRectangle.Width, TrackRectangle.Height, radius);
                        if (trackBorderStyle == PanelBorder.PanelBorderStyle.Double)
                        {
                            DrawRoundedRectangleShape.Draw(g, pen, innerRectangle.X, innerRectangle.Y, innerRectangle.Width, innerRectangle.Height, radius);
                        }
                    }
                    break;
            }

            // The pen wraps a GDI+ handle, so it is disposed once both outlines are drawn.
            pen.Dispose();
        }

        /// <summary>
        /// Draws one row of ticks beside the track: above or left when topLeft is true, otherwise
        /// below or right. Positions use the same thumbWidth/2 inset and value-to-pixel step as
        /// DrawThumb, so each tick sits where the thumb centre would be at that value.
        /// </summary>
        private void DrawTicks(Graphics g, bool topLeft)
        {
            Rectangle tickRectangle = new Rectangle();
            Pen pen = new Pen(Color.Black, 1f);
            int beginRightBottom, endX, endY;
            double step;

            if (sliderOrientation == Orientation.Horizontal)
            {
                tickRectangle.X = rectangle.X + 5;
                tickRectangle.Width = rectangle.Width - 10;
                if (topLeft)
                {
                    int trackTop = TrackRectangle.Y - 5;
                    // Top ticks end 5 pixels above the track; their height is tickLength, cut down
                    // so their top stays at least 5 pixels inside the element's top edge.
                    tickRectangle.Height = Math.Min(tickLength, trackTop - rectangle.Y - 5);
                    tickRectangle.Y = trackTop - tickRectangle.Height;
                }
                else
                {
                    // Bottom ticks start 5 pixels below the track and are cut down so they end at
                    // least 5 pixels above the element's bottom edge.
                    tickRectangle.Y = TrackRectangle.Bottom + 5;
                    tickRectangle.Height = Math.Min(tickLength, rectangle.Bottom - 5 - tickRectangle.Y);
                }
                // With the example element from TrackRectangle and thumbWidth 10, ticks run from x
                // 10 to 190, and for a range of 0 to 255 the step is 180 / 255, about 0.706 pixels
                // per unit.
                beginRightBottom = tickRectangle.X + thumbWidth / 2;
                endX = tickRectangle.Right - thumbWidth / 2;
                step = (double)(endX - beginRightBottom) / (double)(maximumValue - minimumValue);

                // The bound maximumValue + tickFrequency lets one tick past the maximum be
                // generated, and the clamp below pins it to the far end, so the end of the range
                // always gets a tick. For 0 to 255 at frequency 10 this gives ticks 0 through 260,
                // 27 in all, and 260 maps to x 193 before being clamped to 190.
                for (int tick = minimumValue; tick < maximumValue + tickFrequency; tick += tickFrequency)
                {
                    int x = beginRightBottom + (int)((tick - minimumValue) * step);
                    if (x > endX)
                        x = endX;
                    g.DrawLine(pen, x, tickRectangle.Y, x, tickRectangle.Bottom);
                }
            }
            else
            {
                tickRectangle.Y = rectangle.Y + 5;
                tickRectangle.Height = rectangle.Height - 10;
                if (topLeft)
                {
                    int trackLeft = TrackRectangle.X - 5;
                    tickRectangle.Width = Math.Min(tickLength, trackLeft - rectangle.X - 5);
                    tickRectangle.X = trackLeft - tickRectangle.Width;
                }
                else
                {
                    tickRectangle.X = TrackRectangle.Right + 5;
                    tickRectangle.Width = Math.Min(tickLength, rectangle.Right - 5 - tickRectangle.X);
                }
                // Vertical ticks count upward: beginRightBottom is the bottom end, values subtract
                // from it, and the clamp keeps every tick at or below the top end, endY.
                beginRightBottom = tickRectangle.Bottom - thumbWidth / 2;
                endY = tickRectangle.Y + thumbWidth / 2;
                step = (double)(beginRightBottom - endY) / (double)(maximumValue - minimumValue);

                for (int tick = minimumValue; tick < maximumValue + tickFrequency; tick += tickFrequency)
                {
                    int y = beginRightBottom - (int)((tick - minimumValue) * step);
                    if (y < endY)
                        y = endY;
                    g.DrawLine(pen, tickRectangle.X, y, tickRectangle.Right, y);
                }
            }
        }

        /// <summary>
        /// Maps currentValue to a point on the track and builds the chosen shape around it in its
        /// horizontal, downward-facing form. It then rotates the shape into place, fills it white
        /// and outlines it black.
        /// </summary>
        private void DrawThumb(Graphics g)
        {
            Pen pen = new Pen(Color.Black, 1f);
            int x, y, endRightBottom, endX, endY;
            double step;

            if (sliderOrientation == Orientation.Horizontal)
            {
                // The thumb centre travels between the track ends inset by thumbWidth/2. Example:
                // track X 5, width 190 and thumbWidth 10 give ends 10 and 190 and a step of 180 /
                // 255 for 0 to 255, so a value of 128 lands at x 10 + 90 = 100, vertically centred
                // on the track.
                endRightBottom = TrackRectangle.X + thumbWidth / 2;
                endX = TrackRectangle.Right - thumbWidth / 2;
                step = (double)(endX - endRightBottom) / (double)(maximumValue - minimumValue);
                x = endRightBottom + (int)((currentValue - minimumValue) * step);
                y = TrackRectangle.Y + TrackRectangle.Height / 2;
            }
            else
            {
                // Vertical sliders measure up from the bottom end, so larger values give smaller
                // y; here endX holds the top end's y.
                endRightBottom = TrackRectangle.Bottom - thumbWidth / 2;
                endX = TrackRectangle.Y + thumbWidth / 2;
                step = (double)(endRightBottom - endX) / (double)(maximumValue - minimumValue);
                x = TrackRectangle.X + TrackRectangle.Width / 2;
                y = endRightBottom - (int)((currentValue - minimumValue) * step);
            }

            GraphicsPath graphicsPath = new GraphicsPath();
            // Shapes are built pointing down, toward bottom ticks. The matrix turns them about the
            // thumb centre: 180 degrees for TopLeft so they face up, and a further -90 for
            // vertical sliders, so the default faces right and TopLeft faces left. None and Both
            // keep the default direction.
            float angle = 0;
            Matrix matrix = new Matrix();
            if (tickStyle == SliderTickStyle.TopLeft)
                angle = 180;
            if (sliderOrientation == Orientation.Vertical)
                angle -= 90;
            matrix.RotateAt(angle, new PointF((float)x, (float)y));

            switch (thumbShape)
            {
                // Pointer is a five-point outline whose tip is thumbLength/2 below the centre,
                // with shoulders at thumbLength/4 and a flat back at -thumbLength/2, so the tip
                // faces the tick side after rotation.
                case SliderThumbShape.Pointer:
                    List<Point> points = new List<Point>();
                    points.Add(new Point(x, y + thumbLength / 2));
                    points.Add(new Point(x - thumbWidth / 2, y + thumbLength / 4));
                    points.Add(new Point(x - thumbWidth / 2, y - thumbLength / 2));
                    points.Add(new Point(x + thumbWidth / 2, y - thumbLength / 2));
                    points.Add(new Point(x + thumbWidth / 2, y + thumbLength / 4));
                    graphicsPath.AddLines(points.ToArray());
                    graphicsPath.CloseFigure();
                    graphicsPath.Transform(matrix);
                    g.FillPath(Brushes.White, graphicsPath);
                    break;
                case SliderThumbShape.Triangle:
                    points = new List<Point>();
                    points.Add(new Point(x, y + ThumbLength / 2));
                    points.Add(new Point(x - thumbWidth / 2, y - ThumbLength / 2));
                    points.Add(new Point(x + thumbWidth / 2, y - ThumbLength / 2));
                    graphicsPath.AddLines(points.ToArray());
                    graphicsPath.CloseFigure();
                    graphicsPath.Transform(matrix);
                    g.FillPath(Brushes.White, graphicsPath);
                    break;
                case SliderThumbShape.Ellipse:
                    // The ellipse fills a box thumbWidth by thumbLength around the centre and is
                    // rotated like the other shapes, so vertical sliders get it turned across the
                    // track.
                    graphicsPath.AddEllipse(new Rectangle(x - thumbWidth / 2, y - ThumbLength / 2, thumbWidth, thumbLength));
                    graphicsPath.Transform(matrix);
                    g.FillPath(Brushes.White, graphicsPath);
                    break;
                case SliderThumbShape.Rectangle:
                    points = new List<Point>();
                    points.Add(new Point(x - thumbWidth / 2, y + ThumbLength / 2));
                    points.Add(new Point(x - thumbWidth / 2, y - ThumbLength / 2));
                    points.Add(new Point(x + thumbWidth / 2, y - ThumbLength / 2));
                    points.Add(new Point(x + thumbWidth / 2, y + ThumbLength / 2));
                    graphicsPath.AddLines(points.ToArray());
                    graphicsPath.CloseFigure();
                    graphicsPath.Transform(matrix);
                    g.FillPath(Brushes.White, graphicsPath);
                    break;
            }

            // Each shape's path was filled white first, so this black outline stays visible over
            // the track.
            g.DrawPath(pen, graphicsPath);

            // Recorded after drawing, in the unrotated box the shape was built in.
            thumbRectangle = new Rectangle(x - thumbWidth / 2, y - ThumbLength / 2, thumbWidth, thumbLength);
        }

        /// <summary>
        /// Fills a black bar from the start of the track in proportion to currentValue: from the
        /// left for horizontal sliders and up from the bottom for vertical ones. With integer
        /// maths, a 190-pixel track at 128 of 0 to 255 fills 190 * 128 / 255 = 95 pixels.
        /// Math.Max(1, ...) keeps the divisor above zero when minimum equals maximum.
        /// </summary>
        private void DrawBar(Graphics g)
        {
            Rectangle fillRectangle;
            if (sliderOrientation == Orientation.Horizontal)
            {
                fillRectangle = new Rectangle(TrackRectangle.X, TrackRectangle.Y, TrackRectangle.Width * (currentValue - minimumValue) / Math.Max(1, maximumValue - minimumValue), TrackRectangle.Height);
            }
            else
            {
                int length = TrackRectangle.Height * (currentValue - minimumValue) / Math.Max(1, maximumValue - minimumValue);
                fillRectangle = new Rectangle(TrackRectangle.X, TrackRectangle.Bottom - length, TrackRectangle.Width, length);
            }

            g.FillRectangle(Brushes.Black, fillRectangle);
        }

        /// <summary>
        /// Left and Down lower the value by one; Right and Up raise it by one, clamped to the
        /// configured range. The parent is repainted and the Comfort action runs for every key that
        /// reaches here, including keys that leave the value unchanged.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
                currentValue = Math.Max(minimumValue, currentValue - 1);
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
                currentValue = Math.Min(maximumValue, currentValue + 1);

            Parent.Invalidate();
            DoComfortAction();
        }

        public override void OnMouseMove()
        {
            // Only drags with the left button held move the value; a plain hover does nothing.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // The screen cursor is converted to the parent's client coordinates, then divided
                // by Parent.ScaleScreen to match the unscaled coordinates TrackRectangle uses.
                Point cursor = Parent.PointToClient(Cursor.Position);
                cursor = new Point(cursor.X / Parent.ScaleScreen, cursor.Y / Parent.ScaleScreen);
                double percent;
                // The fraction is measured over the full track length, not the thumb-inset span
                // DrawThumb uses. Example: track X 5, width 190 and cursor x 100 give 95 / 190 =
                // 0.5; clamping to 0..1 keeps drags past either end at the limit.
                if (sliderOrientation == Orientation.Horizontal)
                    percent = (double)(cursor.X - TrackRectangle.X) / (double)TrackRectangle.Width;
                else
                    percent = (double)(TrackRectangle.Bottom - cursor.Y) / (double)TrackRectangle.Height;
                percent = Math.Max(percent, 0);
                percent = Math.Min(percent, 1);

                // The cast truncates, so 0.5 of 0 to 255 gives 127, not 128. OnMouseMove doesn't
                // run the Comfort action; OnMouseUp does that once the drag ends.
                currentValue = (int)(minimumValue + (maximumValue - minimumValue) * percent);

                Parent.Invalidate();
            }
        }

        /// <summary>
        /// Perform the Comfort action for this slider.
        /// </summary>
        private void DoComfortAction()
        {
            // Ignored if not associated with a CFComfortPanel.
            if (Parent.Panel == null)
                return;

            // The target is looked up by name in the parent's configuration, and nothing is sent
            // when the lookup returns null; the early returns keep the two action types exclusive.
            Configuration config = Parent.Configuration;

            if (comfortAction == SliderActionType.SetCounter)
            {
                Counter c = (Counter)ConfigListItem.GetListItem(config.Counters, setCounterName);
                if (c != null)
                    c.Set(Parent.Panel, currentValue);
                return;
            }
            else if (comfortAction == SliderActionType.SetSensorRegister)
            {
                SensorResponse s = (SensorResponse)ConfigListItem.GetListItem(config.SensorResponses, setSensorRegisterName);
                if (s != null)
                    s.Set(Parent.Panel, currentValue);
                return;
            }
        }

        /// <summary>
        /// Sends the value the drag reached, since OnMouseMove only updates the value and repaints.
        /// </summary>
        public override void OnMouseUp()
        {
            DoComfortAction();
        }

        /// <summary>
        /// Only in simulation, reads the value from the status source: a zone's AnalogValue, or a
        /// counter's or sensor response's Status text parsed as an integer. If the item isn't found
        /// or the text doesn't parse, currentValue keeps its previous value, and the parent is
        /// repainted either way.
        /// </summary>
        public override void UpdateStatus()
        {
            if(Parent.Simulation)
            {
                Configuration config = Parent.Configuration;
                int status = 0;
                if (statusType == SliderStatus.AnalogInput)
                {
                    Zone z = (Zone)ConfigListItem.GetListItem(config.Zones, statusName);
                    if (z != null)
                        currentValue = z.AnalogValue;
                }
                else if (statusType == SliderStatus.Counter)
                {
                    Counter c = (Counter)ConfigListItem.GetListItem(config.Counters, statusName);
                    if (c != null && int.TryParse(c.Status, out status))
                        currentValue = status;
                }
                else if (statusType == SliderStatus.SensorRegister)
                {
                    SensorResponse r = (SensorResponse)ConfigListItem.GetListItem(config.SensorResponses, statusName);
                    if (r != null && int.TryParse(r.Status, out status))
                        currentValue = status;
                }
                Parent.Invalidate();
            }
        }

        /// <summary>
        /// Writes a slider record into kt03.Image at address and moves address past it. Layout:
        /// byte 0 type; 1-8 encoded track corners; 10-11 action target and type; 14 system action;
        /// 15-16 status type and item; 17-18 and 19-20 offsets of the background and thumb bitmaps;
        /// 21-23 range and orientation; 24-31 track offset and element size. The bitmaps follow
        /// from offset 32.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = 4; // slider

            // The coordinates describe the track rectangle, not the whole element; bytes 24-31 let
            // Decode recover the element's own bounds.
            Rectangle encodedRectangle = DrawObject.EncodeCoordinates(kt03, TrackRectangle);

            // Each 16-bit value is stored low byte first.
            kt03.Image[address + 1] = (byte)(encodedRectangle.X & 0xFF);
            kt03.Image[address + 2] = (byte)(encodedRectangle.X >> 8);
            kt03.Image[address + 3] = (byte)(encodedRectangle.Y & 0xFF);
            kt03.Image[address + 4] = (byte)(encodedRectangle.Y >> 8);
            kt03.Image[address + 5] = (byte)(encodedRectangle.Right & 0xFF);
            kt03.Image[address + 6] = (byte)(encodedRectangle.Right >> 8);
            kt03.Image[address + 7] = (byte)(encodedRectangle.Bottom & 0xFF);
            kt03.Image[address + 8] = (byte)(encodedRectangle.Bottom >> 8);

            kt03.Image[address + 9] = 0; // reserved

            // Comfort and system actions.

            byte actionType = (byte)(((int)comfortAction - 1) << 4);
            // The action sits in the high nibble as its enum value minus one: SetCounter 3 gives
            // 0x20 and SetSensorRegister 4 gives 0x30. For None, -1 shifted left is -16, which an
            // unchecked byte cast makes 0xF0, and OR-ing 0x0F gives 0xFF, the value Decode reads
            // as no action; target then stays 0xFF too.
            byte target = 0xFF;

            if (comfortAction == SliderActionType.SetCounter)
                target = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Counters, setCounterName);
            else if (comfortAction == SliderActionType.SetSensorRegister)
                target = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, setSensorRegisterName);
            else
                actionType |= 0x0F;

            kt03.Image[address + 10] = target;
            kt03.Image[address + 11] = actionType;


            // System actions are stored minus one, with 0xFF for None; Decode adds the one back.
            if (systemAction == KT03.SystemActionType.None)
                kt03.Image[address + 14] = 0xFF;
            else
                kt03.Image[address + 14] = (byte)((int)systemAction - 1);

            // The status type is stored as its raw enum value (None 0, AnalogInput 2, Counter 4,
            // SensorRegister 7); byte 16 holds the item number in the matching list, or 0xFF when
            // there is no status.
            kt03.Image[address + 15] = (byte)statusType;
            if (statusType == SliderStatus.None)
                kt03.Image[address + 16] = 0xFF;
            else if (statusType == SliderStatus.AnalogInput)
                kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Zones, statusName);
            else if (statusType == SliderStatus.Counter)
                kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Counters, statusName);
            else if (statusType == SliderStatus.SensorRegister)
                kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, statusName);


            // The fixed header is 32 bytes, so dataSize is 32, which is the offset where the
            // background bitmap begins.
            int nextAddress = address + 32;

            int dataSize = nextAddress - address;
            kt03.Image[address + 17] = (byte)(dataSize & 0xFF);
            kt03.Image[address + 18] = (byte)(dataSize >> 8);

            // Export slider background
            drawBackground = true;
            // With drawThumb off, Draw paints only the panel, track and ticks when
            // Parent.Simulation is false; the capture covers the element rectangle as passed
            // through ConstrainCoordinates.
            drawThumb = false;
            byte[] bitmapBytes = kt03.BitmapToBytes(this, DrawSlider.ConstrainCoordinates(kt03, rectangle));
            foreach (byte value in bitmapBytes)
                kt03.Image[nextAddress++] = value;

            // Offset from the record start to the thumb bitmap, which is appended right after the
            // background bytes.
            dataSize = nextAddress - address;
            kt03.Image[address + 19] = (byte)(dataSize & 0xFF);
            kt03.Image[address + 20] = (byte)(dataSize >> 8);

            // Export slider thumb
            drawBackground = false;
            // The second capture paints only the thumb or bar layer, at the current value.
            drawThumb = true;
            bitmapBytes = kt03.BitmapToBytes(this, DrawSlider.ConstrainCoordinates(kt03, rectangle));
            foreach (byte value in bitmapBytes)
                kt03.Image[nextAddress++] = value;


            // The range bytes keep only the low 8 bits of each value, so values must stay within 0
            // to 255 to decode the same.
            kt03.Image[address + 21] = (byte)minimumValue;
            kt03.Image[address + 22] = (byte)maximumValue;
            kt03.Image[address + 23] = (sliderOrientation == Orientation.Horizontal) ? (byte)0 : (byte)1;

            // Rectangle is the element's bounds. Bytes 24-27 store how far the encoded track
            // origin lies from the encoded element origin, and 28-31 the encoded element size;
            // dataSize is reused as a scratch value.
            Rectangle encodedRectangle2 = DrawObject.EncodeCoordinates(kt03, Rectangle);

            dataSize = encodedRectangle.X - encodedRectangle2.X;
            kt03.Image[address + 24] = (byte)(dataSize & 0xFF);
            kt03.Image[address + 25] = (byte)(dataSize >> 8);
            dataSize = encodedRectangle.Y - encodedRectangle2.Y;
            kt03.Image[address + 26] = (byte)(dataSize & 0xFF);
            kt03.Image[address + 27] = (byte)(dataSize >> 8);
            kt03.Image[address + 28] = (byte)(encodedRectangle2.Width & 0xFF);
            kt03.Image[address + 29] = (byte)(encodedRectangle2.Width >> 8);
            kt03.Image[address + 30] = (byte)(encodedRectangle2.Height & 0xFF);
            kt03.Image[address + 31] = (byte)(encodedRectangle2.Height >> 8);

            // address now points just past the thumb bitmap, where the next record can be written.
            address = nextAddress;

            // Turns the background layer back on; drawThumb is already on from the thumb capture,
            // so later drawing shows both layers again.
            drawBackground = true;
        }

        /// <summary>
        /// Reads a record Encode wrote at address and returns a new slider, leaving address
        /// unchanged and skipping the bitmaps. Settings the header doesn't hold (style, track,
        /// thumb and tick settings) take their field defaults.
        /// </summary>
        public static DrawSlider Decode(KT03 kt03, int address)
        {
            DrawSlider drawSlider = new DrawSlider();

            // left and top are the encoded track corner; subtracting the stored offsets gives the
            // encoded element corner before DecodeCoordinates converts back. For example, a track
            // at encoded X 25 with offset 20 puts the element at X 5.
            int left = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
            int top = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);

            // The element's own bounds come from the track offset and element size in bytes 24-31.
            int offsetX = kt03.Image[address + 24] + (kt03.Image[address + 25] << 8);
            int offsetY = kt03.Image[address + 26] + (kt03.Image[address + 27] << 8);
            int elementWidth = kt03.Image[address + 28] + (kt03.Image[address + 29] << 8);
            int elementHeight = kt03.Image[address + 30] + (kt03.Image[address + 31] << 8);
            drawSlider.Rectangle = DrawObject.DecodeCoordinates(kt03, new Rectangle(left - offsetX, top - offsetY, elementWidth, elementHeight));

            drawSlider.minimumValue = kt03.Image[address + 21];
            drawSlider.maximumValue = kt03.Image[address + 22];
            drawSlider.sliderOrientation = (kt03.Image[address + 23] == 0) ? Orientation.Horizontal : Orientation.Vertical;

            byte targetByte = kt03.Image[address + 10];
            byte actionTypeByte = kt03.Image[address + 11];
            // 0xFF leaves comfortAction at None; otherwise the high nibble plus one is the action,
            // so 0x20 gives 3, SetCounter, and the target byte is then looked up as an item number
            // in the matching list.
            if (actionTypeByte != 255)
            {
                drawSlider.comfortAction = (SliderActionType)((actionTypeByte >> 4) + 1);

                if (drawSlider.comfortAction == SliderActionType.SetCounter)
                {
                    drawSlider.setCounterName = ConfigListItem.GetListItemName(kt03.Parent.Counters, targetByte);
                }
                else if (drawSlider.comfortAction == SliderActionType.SetSensorRegister)
                {
                    drawSlider.setSensorRegisterName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, targetByte);
                }
            }

            // The stored byte plus one is used only when it names a defined SystemActionType;
            // otherwise systemAction keeps its default.
            if (Enum.IsDefined(typeof(KT03.SystemActionType), (int)kt03.Image[address + 14] + 1))
                drawSlider.systemAction = (KT03.SystemActionType)((int)kt03.Image[address + 14] + 1);

            // The status byte is cast straight back to SliderStatus. Byte 16 is resolved to a name
            // only for the three named types, so None leaves statusName null.
            drawSlider.statusType = (SliderStatus)kt03.Image[address + 15];
            int nameTarget = kt03.Image[address + 16];
            if (drawSlider.statusType == SliderStatus.AnalogInput)
                drawSlider.statusName = ConfigListItem.GetListItemName(kt03.Parent.Zones, nameTarget);
            else if (drawSlider.statusType == SliderStatus.Counter)
                drawSlider.statusName = ConfigListItem.GetListItemName(kt03.Parent.Counters, nameTarget);
            else if (drawSlider.statusType == SliderStatus.SensorRegister)
                drawSlider.statusName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, nameTarget);

            return drawSlider;
        }

        #endregion
    }
}
