/*
 * Describes and paints the border of a DrawButton: its shape, corner radius, width, and a separate
 * color and line style for the button's active and inactive states. Draw reads the parent button's
 * rectangle and Active flag, builds a pen, adjusts the rectangle for one-pixel and double lines,
 * then draws according to the shape. The colors are hidden from the grid and from XML, and only
 * black or white are ever painted. Parent must be set before Draw is called.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ButtonBorder
	{
		#region Private data

		BorderShape shape = BorderShape.RoundedRectangle;

		/// <summary>
		/// Corner radius in pixels; Draw doubles it to get the corner diameter.
		/// </summary>
		int radius = 10;

		/// <summary>
		/// Pen width in pixels; for the double style it also sets the gap between the outer and
		/// inner lines.
		/// </summary>
		int borderWidth = 3;

		DrawObject.ObjectColor activeBorderColor = DrawObject.ObjectColor.Black;

		BorderStyle activeBorderStyle = BorderStyle.Solid;

		DrawObject.ObjectColor inactiveBorderColor = DrawObject.ObjectColor.Black;

		BorderStyle inactiveBorderStyle = BorderStyle.Solid;

		/// <summary>
		/// When true, the grid also offers InactiveBorderStyle, through the filter on that
		/// property.
		/// </summary>
		bool borderStatusIndication ;

		/// <summary>
		/// Supplies the rectangle and Active state Draw uses; it is not serialized.
		/// </summary>
		DrawButton parent;

		#endregion Private data


		#region Public data

		public enum BorderShape { None, Rectangle, RoundedRectangle, Ellipse}

		public enum BorderStyle { Solid, Dotted, Dashed, Double }

		#endregion Public data

		#region Public Properties



		[XmlAttribute] [SRDisplayName("BorderShape")] [SRDescription("_BorderShape")][SRPropertyValueDisplayedAs("None", "Rectangle", "RoundedRectangle", "Ellipse")] [SRCategory(("VisualProperties"))][SortedProperty(20)]
		public BorderShape Shape
		{
			get { return shape; }
			set { shape = value; }
		}

		/// <summary>
		/// The grid shows Radius only while Shape is RoundedRectangle.
		/// </summary>
		[XmlAttribute] [SRDisplayName("Radius")] [SRDescription("_Radius")][SRCategory(("VisualProperties"))][PropertyValidator(typeof(PropertyValidatorMinMax), 1, 20)][PropertyFeel("editupdown")][DynamicPropertyFilter("Shape", "RoundedRectangle")][SortedProperty(21)]
		public int Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		[XmlAttribute] [SRDisplayName("BorderWidth")][SRDescription("_BorderWidth")][SRCategory(("VisualProperties"))][PropertyValidator(typeof(PropertyValidatorMinMax), 1, 5)][PropertyFeel("editupdown")][SortedProperty(22)]
		public int BorderWidth
		{
			get { return borderWidth; }
			set { borderWidth = value; }
		}

		[XmlAttribute] [SRDisplayName("BorderStatusIndication")][SRDescription("_BorderStatusIndication")][SRCategory(("VisualProperties"))][SortedProperty(23)]
		public bool BorderStatusIndication
		{
			get { return borderStatusIndication; }
			set { borderStatusIndication = value; }
		}
		
		/// <summary>
		/// Kept out of XML and the grid, so a deserialized border keeps the Black default.
		/// </summary>
		[XmlIgnore] [Browsable(false)]
		public DrawObject.ObjectColor ActiveBorderColor
		{
			get { return activeBorderColor; }
			set { activeBorderColor = value; }
		}


		[XmlAttribute] [SRDisplayName("ActiveBorderStyle")][SRDescription("_ActiveBorderStyle")][SRCategory(("VisualProperties"))][SortedProperty(25)]
		public BorderStyle ActiveBorderStyle
		{
			get { return activeBorderStyle; }
			set { activeBorderStyle = value; }
		}

		[XmlIgnore] [Browsable(false)]
		public DrawObject.ObjectColor InactiveBorderColor
		{
			get { return inactiveBorderColor; }
			set { inactiveBorderColor = value; }
		}

		[XmlAttribute] [SRDisplayName("InactiveBorderStyle")][SRDescription("_InactiveBorderStyle")][DynamicPropertyFilter("BorderStatusIndication", "True")][SRCategory(("VisualProperties"))][SortedProperty(27)]
		public BorderStyle InactiveBorderStyle
		{
			get { return inactiveBorderStyle; }
			set { inactiveBorderStyle = value; }
		}

		[XmlIgnore] [Browsable(false)]
		public DrawButton Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		#endregion Public Properties

		/// <summary>
		/// Shows the localized name of the current shape.
		/// </summary>
		public override string ToString()
		{
			return SR.GetString(shape.ToString());
		}

		/// <summary>
		/// Copies every field except the two colors, so the clone has the Black defaults; parent is
		/// the same button reference, not a copy.
		/// </summary>
		public ButtonBorder Clone()
		{
			return new ButtonBorder
			{
				parent = this.parent,
				shape = this.shape,
				radius = this.radius,
				borderWidth = this.borderWidth,
				borderStatusIndication = this.borderStatusIndication,
				activeBorderStyle = this.activeBorderStyle,
				inactiveBorderStyle = this.inactiveBorderStyle,
			};
		}

		public void Draw(Graphics g)
		{
 			// Any color other than Black is drawn as white.
 			DrawObject.ObjectColor objectColor = parent.Active ? activeBorderColor : inactiveBorderColor ;
			Color color = (objectColor == DrawObject.ObjectColor.Black) ? Color.Black : Color.White;

			BorderStyle borderStyle = parent.Active ? activeBorderStyle : inactiveBorderStyle;

			Rectangle r = DrawRectangle.GetNormalizedRectangle(parent.Rectangle);

			Rectangle rectDouble = new Rectangle();	//only used for double


			using (Pen pen = new Pen(color, borderWidth))
			{
				// Inset alignment keeps the stroke inside the rectangle instead of centred on its
				// edge.
				pen.Alignment = PenAlignment.Inset;

				//if the pen's width is 1, shrink the rectangle by one pixel in width and height
				if(pen.Width == 1F && borderStyle != BorderStyle.Double)
				{
					r.Width -= 1;
					r.Height -= 1;
				}

				//apply specific border style for non-std pens
				if (borderStyle == BorderStyle.Dotted)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				}
				else if (borderStyle == BorderStyle.Dashed)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				}
				else if (borderStyle == BorderStyle.Double)
				{
					// Each of the two lines is a third of the border width, at least 1. With
					// borderWidth 5 the pen is 1 pixel, and the inner rectangle is inset by 4 on
					// each side and is 8 narrower and shorter.
					pen.Width = Math.Max(borderWidth / 3, 1);
					r = DrawRectangle.GetNormalizedRectangle(parent.Rectangle);
					r.X += (int)pen.Width / 2;
					r.Y += (int)pen.Width / 2;
					r.Width -= (int)pen.Width;
					r.Height -= (int)pen.Width;
					rectDouble.X = r.X + borderWidth - (int)pen.Width;
					rectDouble.Y = r.Y + borderWidth - (int)pen.Width;
					rectDouble.Width = r.Width - (borderWidth - (int)pen.Width) * 2;
					rectDouble.Height = r.Height - (borderWidth - (int)pen.Width) * 2;

				}

				// BorderShape.None has no case, so nothing is drawn for it.
				switch (shape)
				{
					case BorderShape.Rectangle:
						g.DrawRectangle(pen, r);
						if( borderStyle == BorderStyle.Double )
							g.DrawRectangle(pen, rectDouble);
						break;

					case BorderShape.RoundedRectangle:
						// With the default radius 10 the diameter is 20, so a rectangle narrower
						// or shorter than 20 pixels gets square corners instead.
						int diameter = radius * 2;
						// Draw the filled rectangle, except for too-tiny-for-the-corners case
						if (r.Width < diameter || r.Height < diameter)
						{
							g.DrawRectangle(pen, r);
							if (borderStyle == BorderStyle.Double)
								g.DrawRectangle(pen, rectDouble);
						}
						else
						{
							DrawRoundedRectangleShape.Draw(g, pen, r.X, r.Y, r.Width, r.Height, diameter);
							if (borderStyle == BorderStyle.Double)
							{
								// The inner outline uses the same corner diameter as the outer
								// one.
								DrawRoundedRectangleShape.Draw(g, pen, rectDouble.X, rectDouble.Y, rectDouble.Width, rectDouble.Height, diameter);
							}
						}
						break;

					case BorderShape.Ellipse:
						g.DrawEllipse(pen, r);
						if( borderStyle == BorderStyle.Double )
							g.DrawEllipse(pen, rectDouble);
						break;

				}
			}

		}
	}
}
