/*
 * Orders ListView rows for a column-header sort by comparing the text of the chosen column. The
 * result is then kept, negated or zeroed according to the sort order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Comfort
{
    // Implements the manual sorting of items by columns.
    public class ListViewResponsesColumnSorter : IComparer
    {
        /// <summary>
        /// Index of the sub-item that is compared; index 0 also switches to numeric comparison.
        /// </summary>
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        public ListViewResponsesColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // Column 0 is compared as whole numbers, so "10" sorts after "9". Other columns
            // compare their text and ignore case.
            if (ColumnToSort == 0)
            {
                int xValue = int.Parse(listviewX.SubItems[0].Text);
                int yValue = int.Parse(listviewY.SubItems[0].Text);
                compareResult = xValue.CompareTo(yValue);
            }
            else
            {
                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
            }

            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                // With SortOrder.None every pair compares equal, which leaves the row order to the
                // sort algorithm.
                return 0;
            }
        }


        /// <summary>
        /// The caller sets SortColumn and Order before it starts a sort; Compare reads both on
        /// every call.
        /// </summary>
        public int SortColumn
        {
            get { return ColumnToSort; }
            set { ColumnToSort = value; }
        }

        public SortOrder Order
        {
            get { return OrderOfSort; }
            set { OrderOfSort = value; }
        }
    }
}
