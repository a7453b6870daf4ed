/*
 * Builds a checkable item list from the log entries' EthernetAddress values, tied to the filter's
 * FilterList.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LogViewer.Filter
{
    /// <summary>
    /// Ethernetアドレスフィルタ
    /// </summary>
    public class FilterDialog_EthernetAddr : ItemCheckFilterDialog
    {
        public FilterDialog_EthernetAddr(List<LogInfo> logInfoList, EthernetAddressFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            Add_ValueItems(logInfoList, info => info.EthernetAddress, filter.FilterList);
            // Called only after all items are added, so the all-items check box reflects the final
            // list.
            Set_CB_All_State();
        }
    }
}
