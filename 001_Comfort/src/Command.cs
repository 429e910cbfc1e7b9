namespace Comfort
{
	/// <summary>
	/// A change of a page that can be undone and redone
	/// </summary>
	public abstract class Command
	{
		public abstract void Undo(GraphicsList list);

		public abstract void Redo(GraphicsList list);
	}

	/// <summary>
	/// The creation of an object
	/// </summary>
	internal class CommandAdd : Command
	{
		private DrawObject drawObject;

		public CommandAdd(DrawObject drawObject)
		{
			this.drawObject = drawObject;
		}

		public override void Undo(GraphicsList list)
		{
			// The object may have been replaced by a clone with the same ID since.
			int index = list.DrawObjects.FindIndex(o => o.ID == drawObject.ID);
			drawObject = list[index];
			list.RemoveAt(index);
		}

		public override void Redo(GraphicsList list)
		{
			list.UnselectAll();
			list.Add(drawObject);
		}
	}
}
