/*
 * Popup filter for the model column: offers each distinct model value in the log entries, ticked
 * when it is already in the filter's list.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LogViewer.Filter
{
    /// <summary>
    /// 機器名フィルタ
    /// </summary>
    public class FilterDialog_Model : ItemCheckFilterDialog
    {
        public FilterDialog_Model(List<LogInfo> logInfoList, ModelFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            Add_ValueItems(logInfoList, info => info.Model, filter.FilterList);
            Set_CB_All_State();
        }
    }
}
