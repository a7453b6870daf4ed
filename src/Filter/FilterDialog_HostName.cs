/*
 * Popup filter for the host name column: lists each distinct host name found in the log entries
 * and ticks those already in the filter's list.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LogViewer.Filter
{
    /// <summary>
    /// ホスト名フィルタ
    /// </summary>
    public class FilterDialog_HostName : ItemCheckFilterDialog
    {
        public FilterDialog_HostName(List<LogInfo> logInfoList, HostNameFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            Add_ValueItems(logInfoList, info => info.HostName, filter.FilterList);
            Set_CB_All_State();
        }
    }
}
