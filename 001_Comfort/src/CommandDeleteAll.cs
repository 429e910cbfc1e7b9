/*
 * Records a clear of a graphics list so it can be undone. The constructor stores clones of every
 * object taken from last index to first. Redo empties the list, and Undo adds the clones back in
 * that same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comfort
{
    // Delete all command
    class CommandDeleteAll : Command
    {
        private readonly List<DrawObject> cloneList;

        public CommandDeleteAll(GraphicsList graphicsList)
        {
            // Clone the list of objects to be deleted
            cloneList = new List<DrawObject>();
            int n = graphicsList.Count;
            for (int i = n - 1; i >= 0; i--)
            {
                cloneList.Add(graphicsList[i].Clone());
            }
        }

        public override void Undo(GraphicsList list)
        {
            foreach (DrawObject o in cloneList)
            {
                list.Add(o);
            }
        }

        public override void Redo(GraphicsList list)
        {
            // Redo clears whatever the list holds at that moment, not just the objects cloned at
            // construction.
            list.Clear();
        }
    }
}
