namespace Comfort
{
    /// <summary>
    /// The command moving an object to the front or to the back.
    /// </summary>
    class CommandReorder : Command
    {
        int oldIndex;
        bool moveToFront;

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public CommandReorder(int index, bool moveToFront)
        {
            oldIndex = index;
            this.moveToFront = moveToFront;
        }
        /// <summary>
        /// Undo the command
        /// </summary>
        public override void Undo(GraphicsList list)
        {
            // Undo expects the moved object still at the front (index 0) or the end, and puts it
            // back at its old index.
            int from = moveToFront ? 0 : list.Count - 1;
            DrawObject t = list[from];
            list.RemoveAt(from);
            list.Insert(oldIndex, t);
        }
        /// <summary>
        /// Redo the command
        /// </summary>
        public override void Redo(GraphicsList list)
        {
            // Redo takes the object from its original index again, so the list must be in the
            // state Undo left.
            DrawObject t = list[oldIndex];
            list.RemoveAt(oldIndex);
            if (moveToFront)
                list.Insert(0, t);
            else
                list.Insert(list.Count, t);
        }
    }
}
