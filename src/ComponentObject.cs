using System;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    class ComponentObject
    {
        public ComponentObject()
        {
            
        }
        
        /// <summary>
        /// Toggles the sort: None or Ascending becomes Descending, otherwise Ascending, and the
        /// marker moves to the clicked column.
        /// </summary>
        public void SetListViewSort(Object obj, int colIndex)
        {
            // Markers are removed from every header first so only one column shows an arrow.
            for (int i = 0; i < ((ListView)obj).Columns.Count; i++)
            {
                ((ListView)obj).Columns[i].Text = ((ListView)obj).Columns[i].Text.Replace(ConstVars.symbolAsc, "");
                ((ListView)obj).Columns[i].Text = ((ListView)obj).Columns[i].Text.Replace(ConstVars.symbolDesc, "");
            }

            if (((ListView)obj).Sorting == SortOrder.Ascending || ((ListView)obj).Sorting == SortOrder.None)
            {
                ((ListView)obj).ListViewItemSorter = new MyListViewComparer(colIndex, ConstVars.sortDesc);
                ((ListView)obj).Sorting = SortOrder.Descending;

                ((ListView)obj).Columns[colIndex].Text = ((ListView)obj).Columns[colIndex].Text + ConstVars.symbolDesc;
            }
            else
            {
                ((ListView)obj).ListViewItemSorter = new MyListViewComparer(colIndex, ConstVars.sortAsc);
                ((ListView)obj).Sorting = SortOrder.Ascending;

                ((ListView)obj).Columns[colIndex].Text = ((ListView)obj).Columns[colIndex].Text + ConstVars.symbolAsc;
            }

            ((ListView)obj).Sort();
            ((ListView)obj).ListViewItemSorter = null;
        }
    }
}
