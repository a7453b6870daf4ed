/*
 * Builds a checkable item list from the log entries' FileName values, tied to the filter's
 * FilterList.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LogViewer.Filter
{
    /// <summary>
    /// ファイル名フィルタ
    /// </summary>
    public class FilterDialog_Filename : ItemCheckFilterDialog
    {
        public FilterDialog_Filename(List<LogInfo> logInfoList, FileNameFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            Add_ValueItems(logInfoList, info => info.FileName, filter.FilterList);
            // Runs after all items are added, so the all-items check box matches the populated
            // list.
            Set_CB_All_State();
        }
    }
}
