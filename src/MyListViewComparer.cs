/*
 * Compares two ListViewItems by the text of one sub-item column, for use as a ListView sorter.
 * Ascending order compares x to y, and descending swaps the two items.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    class MyListViewComparer : IComparer
    {

        private int col;
        /// <summary>
        /// Only the exact value ConstVars.sortAsc gives ascending order.
        /// </summary>
        public string sort = ConstVars.sortAsc;

        public MyListViewComparer()
        {
            col = 0;
        }

        public MyListViewComparer(int column, string sort)
        {
            col = column;
            this.sort = sort;
        }

        /// <summary>
        /// Both items must be ListViewItems with a sub-item at col, or the cast or index throws;
        /// String.Compare uses the current culture.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (sort == ConstVars.sortAsc)
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            else
                return String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
        }
    }
}
