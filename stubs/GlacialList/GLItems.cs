// Stand-in for the GlacialList list-view control library: columns, items, sub-items, their collections and enums.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	public enum GLActivatedEmbeddedTypes { None }
	public enum GLControlStyles { Normal, SuperFlat, SingleBorder, CaptionVisible }
	public enum GLGridLines { None, Off, gridBoth }
	public enum GLGridLineStyles { gridNone, gridSolid, Solid, Dashed, Horizontal }
	public enum GLGridTypes { gridAlways, gridOnExists, Horizontal, OddRows, RowGridOnly }
	public enum SortTypes { None, InsertionSort, QuickSort, BySubItemText, SortAlphaDesign }

	public class ClickEventArgs : EventArgs
	{
		public ClickEventArgs(int itemIndex)
		{
			ItemIndex = itemIndex;
		}

		public int ItemIndex { get; }
	}

	public class GLColumn
	{
		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
		public bool CheckBoxes { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Name { get; set; }
		public bool NumericSort { get; set; }
		public string Text { get; set; } = "";
		public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
		public int Width { get; set; } = 100;
	}

	public class GLSubItem
	{
		private string text = "";
		internal GLItem item;

		public Color BackColor { get; set; }
		public bool Checked { get; set; }
		public Control Control { get; set; }
		public bool ForceText { get; set; }
		public Color ForeColor { get; set; }
		public HorizontalAlignment ImageAlignment { get; set; }
		public int ImageIndex { get; set; } = -1;
		public int Index { get; set; }
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				item?.Parent?.Invalidate();
			}
		}
	}

	public class GLItem
	{
		private bool selected;

		public GLItem()
		{
			SubItems = new GLSubItemCollection { item = this };
		}

		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public int Index { get; set; }
		public GlacialList Parent { get; internal set; }
		public Color RowBorderColor { get; set; }
		public int RowBorderSize { get; set; }
		public GLSubItemCollection SubItems { get; }
		public object Tag { get; set; }

		public bool Selected
		{
			get { return selected; }
			set
			{
				if (value && Parent != null && !Parent.AllowMultiselect)
					foreach (GLItem item in Parent.Items)
						item.selected = false;
				selected = value;
				Parent?.Invalidate();
			}
		}

		public string Text
		{
			get { return SubItems.Count > 0 ? SubItems[0].Text : ""; }
			set
			{
				if (SubItems.Count == 0)
					SubItems.Add(value);
				else
					SubItems[0].Text = value;
			}
		}
	}

	public class GLColumnCollection : Collection<GLColumn>
	{
		public void AddRange(GLColumn[] columns)
		{
			foreach (GLColumn column in columns)
				Add(column);
		}
	}

	public class GLSubItemCollection : Collection<GLSubItem>
	{
		internal GLItem item;

		protected override void InsertItem(int index, GLSubItem subItem)
		{
			subItem.item = item;
			base.InsertItem(index, subItem);
			item?.Parent?.Invalidate();
		}

		protected override void ClearItems()
		{
			foreach (GLSubItem subItem in this)
				if (subItem.Control != null)
					item?.Parent?.Controls.Remove(subItem.Control);
			base.ClearItems();
		}

		public GLSubItem Add(string text)
		{
			GLSubItem subItem = new GLSubItem { Text = text, Index = Count };
			Add(subItem);
			return subItem;
		}

		public void AddRange(GLSubItem[] subItems)
		{
			foreach (GLSubItem subItem in subItems)
				Add(subItem);
		}
	}

	public class GLItemCollection : Collection<GLItem>
	{
		private GlacialList owner;

		internal GLItemCollection(GlacialList owner)
		{
			this.owner = owner;
		}

		public GLItem Add(string text)
		{
			GLItem item = new GLItem();
			item.SubItems.Add(text);
			Add(item);
			return item;
		}

		public void AddRange(GLItem[] items)
		{
			foreach (GLItem item in items)
				Add(item);
		}

		public int FindItemIndex(GLItem item)
		{
			return IndexOf(item);
		}

		protected override void InsertItem(int index, GLItem item)
		{
			base.InsertItem(index, item);
			if (owner != null)
			{
				item.Parent = owner;
				owner.Invalidate();
			}
		}

		protected override void RemoveItem(int index)
		{
			owner?.ItemRemoved(this[index]);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			if (owner != null)
				foreach (GLItem item in this)
					owner.ItemRemoved(item);
			base.ClearItems();
		}
	}
}
