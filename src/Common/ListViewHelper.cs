using System;
using System.Collections;
using System.Windows.Forms;

namespace Common
{
    public class ListViewHelper
    {
        /// <summary>
        /// 列表头点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lvw = sender as ListView;
            // Requires the list's ListViewItemSorter to be a ListViewColumnSorter. Clicking the
            // column already sorted ascending flips it to descending. Any other click, including
            // on a descending column, sorts that column ascending.
            if (((lvw.ListViewItemSorter as ListViewColumnSorter).SortColumn == e.Column)
                && ((lvw.ListViewItemSorter as ListViewColumnSorter).Order == SortOrder.Ascending))
            {
                (lvw.ListViewItemSorter as ListViewColumnSorter).Order = SortOrder.Descending;
            }
            else
            {
                (lvw.ListViewItemSorter as ListViewColumnSorter).SortColumn = e.Column;
                (lvw.ListViewItemSorter as ListViewColumnSorter).Order = SortOrder.Ascending;
            }
            (sender as ListView).Sort();
        }
    }

    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }
        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed 
        /// using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and 
        /// positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            int compareResult;

            ListViewItem listviewX, listviewY;
            string dirFlagX, dirFlagY;
            long lFlagX, lFlagY;
            DirFileInfo dirInfoX;
            DirFileInfo dirInfoY;
            // Cast the objects to be compared to ListViewItem objects
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            dirFlagX = listviewX.SubItems[ColumnToSort].Text;
            dirFlagY = listviewY.SubItems[ColumnToSort].Text;

            // Both items must belong to a ListView, because the column name is read through the
            // item.
            string columnName = listviewX.ListView.Columns[ColumnToSort].Name;
            // The size column is recognised by its Name, either "size" or the looked-up resource
            // string, not by its index.
            bool isSizeColumn = columnName == "size"
                || columnName == ResourceStrings.StringLookup.GetString(174);
            if (isSizeColumn)
            {
                // For the size column, every item's Tag must be a DirFileInfo. The sort key is the
                // raw longSize, not the displayed text.
                lFlagX = (listviewX.Tag as DirFileInfo).longSize;
                dirFlagX = lFlagX.ToString();
                lFlagY = (listviewY.Tag as DirFileInfo).longSize;
                dirFlagY = lFlagY.ToString();

                // The size strings are compared as text, so they are left-padded with spaces to
                // the wider of the two displayed texts. Spaces sort before digits, so with width
                // 6, "   512" comes before "  2048".
                int maxLength = Math.Max(listviewX.SubItems[ColumnToSort].Text.Length, listviewY.SubItems[ColumnToSort].Text.Length);
                if (dirFlagX.Length < maxLength)
                {
                    dirFlagX = dirFlagX.PadLeft(maxLength);
                }
                if (dirFlagY.Length < maxLength)
                {
                    dirFlagY = dirFlagY.PadLeft(maxLength);
                }
            }

            // CaseInsensitiveComparer built with the default constructor uses the current thread
            // culture.
            compareResult = ObjectCompare.Compare(dirFlagX, dirFlagY);

            // In ascending or descending order, IsFile reads these for every pair, so every item
            // needs a DirFileInfo Tag.
            dirInfoX = listviewX.Tag as DirFileInfo;
            dirInfoY = listviewY.Tag as DirFileInfo;

            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Folders come before files
                if (IsFile(dirInfoX) && !IsFile(dirInfoY))
                {
                    // In ascending order folders come before files whatever the column value. Only
                    // items of the same kind use compareResult.
                    return 1;
                }
                if (!IsFile(dirInfoX) && IsFile(dirInfoY))
                {
                    return -1;
                }
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Files come before folders
                if (IsFile(dirInfoX) && !IsFile(dirInfoY))
                {
                    // In descending order the grouping flips too, so files come before folders.
                    return -1;
                }
                if (!IsFile(dirInfoX) && IsFile(dirInfoY))
                {
                    return 1;
                }
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // return '0' to indicate they are equal
                return 0;
            }
        }
        bool IsFile(DirFileInfo itemType)
        {
            return (itemType.ItemType == DirFileInfo.DiskItemType.File);
        }
        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
