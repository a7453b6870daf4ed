/*
 * Builds a checkable list of event types present in the log entries. Each item reads and writes a
 * bool field of the given EventTypeFilter through a ref-returning switch. Success and failure
 * variants, and the three detected events, share one field.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LogViewer.Filter
{
    /// <summary>
    /// イベント種別フィルタ
    /// </summary>
    public class FilterDialog_EventType : ItemCheckFilterDialog
    {
        /// <summary>
        /// The same filter object passed in, so item changes alter the caller's filter directly.
        /// </summary>
        private EventTypeFilter _filter;

        public FilterDialog_EventType(List<LogInfo> logInfoList, EventTypeFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            _filter = filter;
            // 成功と失敗は同じ種別の文字列になるので、一つの項目にまとめる
            foreach (var group in logInfoList.GroupBy(info => info.GetString_EventType()).OrderBy(group => group.Min(info => (int)info.EventType)))
            {
                // Any member of a group works, because the events sharing a display string map to
                // one flag in Flag. For example, IPSet_Success and IPSet_Failed both map to IPSet.
                EventNumber eventType = group.First().EventType;
                // eventType is declared inside the loop, so each setter captures its own value.
                // The setter assigns through the returned ref into the filter's field.
                Add_Item(group.Key, Flag(eventType), state => Flag(eventType) = state);
            }
            Set_CB_All_State();
        }

        /// <summary>イベントに対応するフィルタのフラグ</summary>
        private ref bool Flag(EventNumber eventType)
        {
            // Returning ref requires fields rather than properties on the filter. Any unlisted
            // event number falls to Unknown.
            switch (eventType)
            {
                case EventNumber.IPSet_Success:
                case EventNumber.IPSet_Failed: return ref _filter.IPSet;
                case EventNumber.Config_Success:
                case EventNumber.Config_Failed: return ref _filter.Config;
                case EventNumber.Initialize_Success:
                case EventNumber.Initialize_Failed: return ref _filter.Initialize;
                case EventNumber.Restart_Success:
                case EventNumber.Restart_Failed: return ref _filter.Restart;
                case EventNumber.FWUp_Success:
                case EventNumber.FWUp_Failed: return ref _filter.FWUp;
                case EventNumber.GetSyslog_Success:
                case EventNumber.GetSyslog_Failed: return ref _filter.GetSyslog;
                case EventNumber.EmailAlert_Success:
                case EventNumber.EmailAlert_Failed: return ref _filter.EmailAlert;
                case EventNumber.Watch_Start: return ref _filter.WatchStart;
                case EventNumber.Watch_Stop: return ref _filter.WatchStop;
                case EventNumber.Find_NewNode: return ref _filter.Found;
                case EventNumber.Node_Online: return ref _filter.Refound;
                case EventNumber.Node_Offline: return ref _filter.Lost;
                case EventNumber.Initialize_Detected:
                case EventNumber.Config_Detected:
                case EventNumber.FWUp_Detected: return ref _filter.Other;
                case EventNumber.Application_Start: return ref _filter.ApplicationStart;
                case EventNumber.Application_Close: return ref _filter.ApplicationClose;
                case EventNumber.FirmwareSyslog: return ref _filter.FirmwareSyslog;
                default: return ref _filter.Unknown;
            }
        }
    }
}
