/*
 * Lets the user draw a rounded rectangle by dragging. Mouse down adds a 1 by 1 shape at the
 * pointer, and moving the mouse with the left button held drags handle 5 of the first
 * graphics-list object to the pointer.
 */
namespace Comfort
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Tool for drawing rounded rectangles.
  /// </summary>
  class ToolRoundedRectangle : ToolObject
  {
    public ToolRoundedRectangle(DrawArea drawArea)
      : base(drawArea)
    {
      Cursor = new System.Windows.Forms.Cursor(GetType(), "DrawTools.RoundedRectangle.cur");
    }    

    public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
    {
      AddNewObject(
		   drawArea,
		   new DrawRoundedRectangleShape(
						 e.X/drawArea.ScaleScreen,
						 e.Y/drawArea.ScaleScreen,
						 1,
						 1));
    }

    public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
    {
      drawArea.Cursor = Cursor;

      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
					
	// Divides the screen position by the screen scale, as mouse down does, to get drawing
	// coordinates.
	Point p=new Point(
			  e.X/drawArea.ScaleScreen,
			  e.Y/drawArea.ScaleScreen
			  );
	((DrawObject)drawArea.GraphicsList[0]).MoveHandleTo(p,5);
				
	drawArea.Refresh();
      }
    }
  }
}
