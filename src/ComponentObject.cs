/*
 * Toggles a ListView's sort order on a clicked column and marks that column's header with an arrow
 * symbol from ConstVars. The current Sorting value of the list holds the toggle state between
 * calls.
 */
using System;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    class ComponentObject
    {
        public ComponentObject()
        {
            
        }
        
        public void SetListViewSort(Object obj, int colIndex)
        {
            // obj must be a ListView; any other type makes the cast throw.
            ListView listView = (ListView)obj;

            for (int i = 0; i < listView.Columns.Count; i++)
            {
                // Removes the arrows from every header first, so only the column just sorted shows
                // one.
                listView.Columns[i].Text = listView.Columns[i].Text.Replace(ConstVars.symbolAsc, "");
                listView.Columns[i].Text = listView.Columns[i].Text.Replace(ConstVars.symbolDesc, "");
            }

            // An unsorted list counts as ascending, so the first click on a column sorts it
            // descending.
            if (listView.Sorting == SortOrder.Ascending || listView.Sorting == SortOrder.None)
            {
                listView.ListViewItemSorter = new MyListViewComparer(colIndex, ConstVars.sortDesc);
                listView.Sorting = SortOrder.Descending;

                listView.Columns[colIndex].Text = listView.Columns[colIndex].Text + ConstVars.symbolDesc;
            }
            else
            {
                listView.ListViewItemSorter = new MyListViewComparer(colIndex, ConstVars.sortAsc);
                listView.Sorting = SortOrder.Ascending;

                listView.Columns[colIndex].Text = listView.Columns[colIndex].Text + ConstVars.symbolAsc;
            }

            listView.Sort();
            // The comparer is used only for this Sort call; Sorting keeps the direction for the
            // next toggle.
            listView.ListViewItemSorter = null;
        }
    }
}
