/*
 * Undo/redo command for edits to the selected drawing objects. The constructor snapshots the
 * selection before the edit; NewState snapshots it again afterwards and reports whether anything
 * changed. Undo and Redo put the matching snapshot objects back into the graphics list by ID. Redo
 * relies on the list that NewState stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comfort
{
	public class CommandChangeState : Command
	{
		readonly List<DrawObject> listBefore;
		List<DrawObject> listAfter;

		public CommandChangeState(GraphicsList  graphicsList)
		{
			FillList(graphicsList, out listBefore);
		}

		public bool NewState(GraphicsList graphicsList)
		{
            List<DrawObject> listNew;
			//Make a new list
			FillList(graphicsList, out listNew);
			
			
			//Compare the new list with the before list to see if anything changed
			//If no change, then return
			//If something changed then add the command to the history
			if(listNew.Count == listBefore.Count)
			{
				bool bDifferent = false;
				for(int n=0; n<listNew.Count; n++)
				{
					DrawObject objectBefore = listBefore[n];
					DrawObject objectAfter = listNew[n];
					if(!Util.IsEqual(objectBefore , objectAfter))
					{
						bDifferent = true;
						break;
					}
				}
				if(!bDifferent)
					return false;
			}
            listAfter = listNew;
			return true;
		}

		public override void Undo(GraphicsList  list)
		{
			ReplaceObjects(list, listBefore);
		}

		public override void Redo(GraphicsList list)
		{
			ReplaceObjects(list, listAfter);
		}


		/// <summary>
		/// For each object in the graphics list, the snapshot entry with the same ID replaces it;
		/// objects with no matching ID are left as they are.
		/// </summary>
		static void ReplaceObjects(GraphicsList graphicsList, IEnumerable<DrawObject> list)
		{
			for(int n=0; n<graphicsList.Count; n++)
			{
				DrawObject draw = null;
				foreach(DrawObject item in list)
				{
					if (item.ID == graphicsList[n].ID)
					{
						draw = item;
						break;
					}
				}
				if(draw != null)
				{
					graphicsList.Replace(n, draw);
				}
			}
        }

        static void FillList(GraphicsList graphicsList, out List<DrawObject> listToFill)
		{
			listToFill = new List<DrawObject>();
			foreach(DrawObject draw in graphicsList.Selection)
			{
				// Cloning keeps later edits out of the snapshot, and the deselected copies come
				// back unselected when restored.
				DrawObject copy = draw.Clone();
				copy.Selected = false;
				listToFill.Add(copy);
			}
        }

	}
}
