/*
 * Holds the border settings of a DrawPanel and draws that border around the panel's normalized
 * rectangle. Draw strokes the outline with a black or white pen and returns a new GraphicsPath
 * covering the area inside the border. With no shape, a dotted guide outline is drawn only while
 * the panel's parent is neither simulating nor encoding. Parent must be set before Draw, which
 * reads its rectangle and, with no shape, its Parent's flags.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Comfort
{

	[Serializable]
	public class PanelBorder
	{
		public enum PanelBorderShape
		{
			None,
			Rectangle,
			RoundedRectangle,
			Ellipse
		}
		public enum PanelBorderStyle
		{
			Solid,
			Dotted,
			Dashed,
			Double
		}

		private DrawPanel parent;
		private PanelBorderShape shape = PanelBorderShape.None;
		/// <summary>
		/// Radius and border width are held to 1-20 and 1-5 by the property grid validators, not by
		/// these setters.
		/// </summary>
		private int radius = 10;
		private int borderWidth = 3;
		private DrawObject.ObjectColor foreColor = DrawObject.ObjectColor.Black;
		private PanelBorderStyle style = PanelBorderStyle.Solid;

		[SRDisplayName("BorderShape")]
		[SRCategory("VisualProperties")]
		[SRDescription("_BorderShape")]
		[SRPropertyValueDisplayedAs("None", "Rectangle", "RoundedRectangle", "Ellipse")]
		[VisualHint.SmartPropertyGrid.SortedProperty(20)]
		[XmlAttribute]
		public PanelBorderShape Shape
		{
			get
			{
				return shape;
			}
			set
			{
				shape = value;
			}
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(21)]
		[SRCategory("VisualProperties")]
		[SRDisplayName("Radius")]
		[SRDescription("_Radius")]
		[DynamicPropertyFilter("Shape", "RoundedRectangle")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 20)]
		[XmlAttribute]
		public int Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}

		[SRCategory("VisualProperties")]
		[SRDisplayName("BorderWidth")]
		[SRDescription("_BorderWidth")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 5)]
		[VisualHint.SmartPropertyGrid.SortedProperty(22)]
		[XmlAttribute]
		public int BorderWidth
		{
			get
			{
				return borderWidth;
			}
			set
			{
				borderWidth = value;
			}
		}

		/// <summary>
		/// Any value other than Black is drawn in white.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public DrawObject.ObjectColor ForeColor
		{
			get
			{
				return foreColor;
			}
			set
			{
				foreColor = value;
			}
		}

		
		[XmlAttribute]
		[SRDisplayName("BorderStyle")]
		[SRDescription("_BorderStyle")]
		[SRPropertyValueDisplayedAs("Solid", "Dotted", "Dashed", "Double")]
		[VisualHint.SmartPropertyGrid.SortedProperty(25)]
		[SRCategory("VisualProperties")]
		public PanelBorderStyle Style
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
		
		[Browsable(false)]
		[XmlIgnore]
		public DrawPanel Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}


		public override string ToString()
		{
			return SR.GetString(shape.ToString());
		}

		/// <summary>
		/// The copy refers to the same parent panel.
		/// </summary>
		public PanelBorder Clone()
		{
			PanelBorder panelBorder = new PanelBorder();
			panelBorder.parent = parent;
			panelBorder.shape = shape;
			panelBorder.radius = radius;
			panelBorder.borderWidth = borderWidth;
			panelBorder.style = style;
			return panelBorder;
		}

		public GraphicsPath Draw(Graphics g)
		{
			Rectangle rect = DrawRectangle.GetNormalizedRectangle(parent.Rectangle);
			GraphicsPath path = new GraphicsPath();
			if (shape != PanelBorderShape.None)
			{
				Rectangle border = new Rectangle();
				// Make the pen
				Color penColor = 
					foreColor == DrawObject.ObjectColor.Black ? 
					Color.Black :
					Color.White;
				Pen pen = new Pen(penColor, borderWidth);
				pen.Alignment = PenAlignment.Inset;
				// Solid or filled pens must not be larger than 1 pixel, or rectangular borders
				// are drawn with empty spaces in each corner. Subtracting 1 from the size of
				// the rectangle fixes the problem.
				if (pen.Width == 1.0f && style != PanelBorderStyle.Double)
				{
					rect.Width -= 1; rect.Height -= 1;
				}

				// The interior is inset by the full border width: with width 3, (0,0,100,50)
				// becomes (3,3,94,44).
				Rectangle inside = Rectangle.Inflate(rect, -borderWidth, -borderWidth);

				if (style == PanelBorderStyle.Dotted)
				{
					pen.DashStyle = DashStyle.Dot;
				}
				else if (style == PanelBorderStyle.Dashed)
				{
					pen.DashStyle = DashStyle.Dash;
				}
				else if (style == PanelBorderStyle.Double)
				{
					// Integer division keeps this at 1 for widths 1 to 5. The inner outline then
					// sits 2 pixels in, and the interior 1 pixel further in. So (0,0,100,50) gives
					// border (2,2,96,46) and inside (3,3,94,44).
					pen.Width = Math.Max(1, borderWidth / 3);
					border = Rectangle.Inflate(rect, -(int)(pen.Width * 2), -(int)(pen.Width * 2));
					inside = Rectangle.Inflate(border, -(int)pen.Width, -(int)pen.Width);
				}

				// Draw the border
				switch (shape)
				{
					case PanelBorderShape.Rectangle:
						g.DrawRectangle(pen, rect);
						if (style == PanelBorderStyle.Double)
							g.DrawRectangle(pen, border);
						path.AddRectangle(inside);
						break;
					case PanelBorderShape.RoundedRectangle:
						// With the default radius 10 and width 3, the diameter is 26. A rectangle
						// narrower or shorter than that falls back to a plain rectangle.
						int diameter = (radius + borderWidth) * 2;
						if (rect.Width < diameter ||
							rect.Height < diameter)
						{
							g.DrawRectangle(pen, rect);
							if (style == PanelBorderStyle.Double)
								g.DrawRectangle(pen, border);
							path.AddRectangle(inside);
						}
						else
						{
							DrawRoundedRectangleShape.Draw(g, pen, rect.X, rect.Y, rect.Width, rect.Height, diameter);
							if (style == PanelBorderStyle.Double)
							{
								DrawRoundedRectangleShape.Draw(g, pen, border.X, border.Y, border.Width, border.Height, diameter);
							}
							// The interior corners use the diameter minus both border widths,
							// which equals twice the radius, 20 with the defaults. This path
							// replaces the one created at the start.
							path = DrawRoundedRectangleShape.GetPath(g, inside.X, inside.Y, inside.Width, inside.Height, (diameter - borderWidth * 2));
						}
						break;
					case PanelBorderShape.Ellipse:
						g.DrawEllipse(pen, rect);
						if (style == PanelBorderStyle.Double)
							g.DrawEllipse(pen, border);
						path.AddEllipse(inside);
						break;
				}
				pen.Dispose();
			}
			else	// No border, show dashed border in edit mode
			{
				// In edit mode, a 1-pixel dotted outline marks the panel, and the returned
				// interior is inset by that one pixel.
				if (!parent.Parent.Simulation && !parent.Parent.Encoding)
				{
					Color penColor = 
						foreColor == DrawObject.ObjectColor.Black ? 
						Color.Black :
						Color.White;
					Pen pen = new Pen(penColor, 1.0f);
					pen.Alignment = PenAlignment.Inset;
					pen.DashStyle = DashStyle.Dot;
					rect.Width -= 1; rect.Height -= 1;
					g.DrawRectangle(pen, rect);
					Rectangle inside = Rectangle.Inflate(rect, -1, -1);
					path.AddRectangle(inside);
				}
				else
				{
					// During simulation or encoding nothing is drawn, and the whole rectangle is
					// returned.
					path.AddRectangle(rect);
				}
			}
			return path;
		}
	}
}
