/*
 * Keeps a page's objects in one list ordered front to back. Add inserts at index 0, so the newest
 * object is in front, and the indexer, Insert, RemoveAt and Replace use that same order. Selection
 * and UnselectAll read and clear each object's Selected flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Comfort
{
	/// <summary>
	/// The objects of a page; index 0 is the front object.
	/// </summary>
	[Serializable]
	public class GraphicsList
	{
		private List<DrawObject> drawObjects = new List<DrawObject>();

		public List<DrawObject> DrawObjects
		{
			get { return drawObjects; }
			set { drawObjects = value; }
		}

		[XmlIgnore]
		public int Count
		{
			get { return drawObjects.Count; }
		}

		public DrawObject this[int index]
		{
			get { return drawObjects[index]; }
		}

		[XmlIgnore]
		public IEnumerable<DrawObject> Selection
		{
			// FindAll copies the matches into a new list, so objects can be changed or unselected
			// while the selection is walked.
			get { return drawObjects.FindAll(o => o.Selected); }
		}

		/// <summary>
		/// Adds the object in front of the others
		/// </summary>
		public void Add(DrawObject drawObject)
		{
			drawObjects.Insert(0, drawObject);
		}

		public void Insert(int index, DrawObject drawObject)
		{
			drawObjects.Insert(index, drawObject);
		}

		public void RemoveAt(int index)
		{
			drawObjects.RemoveAt(index);
		}

		public void Replace(int index, DrawObject drawObject)
		{
			drawObjects[index] = drawObject;
		}

		public void Clear()
		{
			drawObjects.Clear();
		}

		public void UnselectAll()
		{
			foreach (DrawObject drawObject in drawObjects)
				drawObject.Selected = false;
		}
	}
}
