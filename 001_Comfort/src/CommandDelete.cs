using System.Collections.Generic;

namespace Comfort {
  /// <summary>
  /// A Command that deletes the selected objects.
  /// </summary>
  class CommandDelete : Command {
    #region Fields

    // a cloned list of the selected objects as they existed before deletion
    private readonly List<DrawObject> cloneList;
    #endregion

    #region Constructors

    // constructor
    public CommandDelete(GraphicsList graphicsList) {
      // make a clone of the current selection
      cloneList = new List<DrawObject>();
      // Clones are kept so that Undo can bring the objects back after the originals have been
      // removed from the list.
      foreach(DrawObject o in graphicsList.Selection)
        cloneList.Add(o.Clone());
    }
    #endregion

    #region Overrides

    // restores all objects in cloneList to the document
    public override void Undo(GraphicsList list) {
      list.UnselectAll();
      foreach(DrawObject o in cloneList)
        list.Add(o);
    }

    // deletes all objects in the document that also appear in cloneList
    public override void Redo(GraphicsList list) {
      int n = list.Count;
      // The loop runs backwards so that RemoveAt does not shift indices that have not been visited
      // yet. Matching is by ID, because the clones are separate instances.
      for(int i = n - 1; i >= 0; i--) {
        bool flag = false;
        DrawObject o2 = list[i];
        foreach(DrawObject o1 in cloneList) {
          if(o2.ID == o1.ID) {
            flag = true;
            break;
          }
        }
        // delete
        if(flag)
          list.RemoveAt(i);
      }
    }
    #endregion
  }
}
