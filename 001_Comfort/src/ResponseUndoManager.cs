/*
 * Keeps undo and redo history for a Response as two stacks of cloned snapshots; the top of the
 * undo stack is the current state, so undoing needs at least two entries, and each new checkpoint
 * empties the redo stack.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comfort
{
	public class ResponseUndoManager
	{
		private Stack<Response> undoList = new Stack<Response>();
		private Stack<Response> redoList = new Stack<Response>();

		public ResponseUndoManager()
		{
		}

		public void ResetUndo()
		{
			undoList.Clear();
			redoList.Clear();
		}

		public bool CanUndo()
		{
			return undoList.Count > 1;
		}

		public bool CanRedo()
		{
			return redoList.Count > 0;
		}

		public void CheckPoint(Response response)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (undoList.Count > 0 && Util.IsEqual(response.UnpackedActions, undoList.Peek().UnpackedActions))
				return;

			undoList.Push(response.Clone());
			redoList.Clear();

			Cursor.Current = Cursors.Default;
		}

		public Response Undo()
		{
			if (CanUndo())
			{
				// Moves the current state onto the redo stack and returns a clone of the previous
				// state, which is now the top.
				redoList.Push(undoList.Pop());
				return undoList.Peek().Clone();
			}
			else
			{
				return null;
			}
		}

		public Response Redo()
		{
			if (CanRedo())
			{
				Response response = redoList.Pop();
				undoList.Push(response);
				return response.Clone();
			}
			else
			{
				return null;
			}
		}
	}
}
