using System;

namespace Comfort {
  /// <summary>
  /// Implements a ToolObject class that handles DrawImage objects.
  /// </summary>
  class ToolImage : ToolRectangle {
    internal String imageFile;

    #region Overrides

    // constructor
    public ToolImage(DrawArea drawArea) : base(drawArea) {
      // The cursor is loaded from an embedded resource of this type's assembly, under the
      // rectangle tool's cursor name.
      Cursor = new System.Windows.Forms.Cursor(GetType(), "DrawTools.Rectangle.cur");
    }

    // adds a new DrawImage to the document
    public override void OnMouseDown(DrawArea drawArea,
                                     System.Windows.Forms.MouseEventArgs e) {
      // create the image
      DrawImage img = new DrawImage(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, imageFile);
      // When the image has not loaded, no object is added and the press is treated as finished at
      // once.
      if(img.ImageObject.Image == null) {
        OnMouseUp(drawArea, e);
      }
      else {
        // add it to the document and initiate resizing
        AddNewObject(drawArea, img);
      }
    }

    // resizes the object while the mouse is being dragged
    public override void OnMouseMove(DrawArea drawArea,
                                     System.Windows.Forms.MouseEventArgs e) {
      drawArea.Cursor = Cursor;
      // if the left button is down and there is a single object in the document
      // call ToolObject's OnMouseMove()
      if((e.Button == System.Windows.Forms.MouseButtons.Left) &&
          drawArea.GraphicsList.Count > 0) {
        // Mouse coordinates are divided by ScaleScreen to turn screen pixels into document units,
        // using integer division.
        System.Drawing.Point point = new System.Drawing.Point(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen);
        // Index 0 is assumed to be the object that was just added. Handle 5 is the corner that
        // gets dragged during creation.
        drawArea.GraphicsList[0].MoveHandleTo(point, 5);
        drawArea.Refresh();
      }
    }
    #endregion
  }
}
