/*
 * Popup filter for the message column. The message text follows from the event type, so the popup
 * lists each distinct event type found in the entries, ordered by numeric value and labelled with
 * that event's message text. On OK each tick is written back into the matching MessageFilter flag
 * through the reference Flag returns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LogViewer.Filter
{
    /// <summary>
    /// メッセージフィルタ
    /// </summary>
    public class FilterDialog_Message : ItemCheckFilterDialog
    {
        private MessageFilter _filter;

        public FilterDialog_Message(List<LogInfo> logInfoList, MessageFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            // Stored because the write-back closures run later, on OK, and reach the filter only
            // through Flag.
            _filter = filter;
            // メッセージはイベントごとに決まる。ファームウェアSyslogにはイベントごとのフラグがないので一覧にしない
            foreach (EventNumber eventType in logInfoList.Select(info => info.EventType).Where(eventType => eventType != EventNumber.FirmwareSyslog).Distinct().OrderBy(eventType => (int)eventType))
            {
                // Each iteration's closure captures its own eventType, so every box reads its
                // initial tick from, and writes back into, only its own event's flag.
                Add_Item(new LogInfo() { EventType = eventType }.GetString_Message(), Flag(eventType), state => Flag(eventType) = state);
            }
            Set_CB_All_State();
        }

        /// <summary>イベントに対応するフィルタのフラグ</summary>
        private ref bool Flag(EventNumber eventType)
        {
            // Event types with no case here, EventNumber.None among them, resolve to NotAvailable,
            // so several such types listed in the popup would all read and write that one flag.
            switch (eventType)
            {
                case EventNumber.IPSet_Success: return ref _filter.IPSet_Success;
                case EventNumber.IPSet_Failed: return ref _filter.IPSet_Failed;
                case EventNumber.Config_Success: return ref _filter.Config_Success;
                case EventNumber.Config_Failed: return ref _filter.Config_Failed;
                case EventNumber.Initialize_Success: return ref _filter.Initialize_Success;
                case EventNumber.Initialize_Failed: return ref _filter.Initialize_Failed;
                case EventNumber.Restart_Success: return ref _filter.Restart_Success;
                case EventNumber.Restart_Failed: return ref _filter.Restart_Failed;
                case EventNumber.FWUp_Success: return ref _filter.FWUp_Success;
                case EventNumber.FWUp_Failed: return ref _filter.FWUp_Failed;
                case EventNumber.Watch_Start: return ref _filter.Watch_Start;
                case EventNumber.Watch_Stop: return ref _filter.Watch_Stop;
                case EventNumber.Find_NewNode: return ref _filter.Find_NewNode;
                case EventNumber.Node_Online: return ref _filter.Node_Online;
                case EventNumber.Node_Offline: return ref _filter.Node_Offline;
                case EventNumber.Initialize_Detected: return ref _filter.Initialize_Detected;
                case EventNumber.Config_Detected: return ref _filter.Config_Detected;
                case EventNumber.FWUp_Detected: return ref _filter.FWUp_Detected;
                case EventNumber.GetSyslog_Success: return ref _filter.GetSyslog_Success;
                case EventNumber.GetSyslog_Failed: return ref _filter.GetSyslog_Failed;
                case EventNumber.Application_Start: return ref _filter.Application_Start;
                case EventNumber.Application_Close: return ref _filter.Application_Close;
                case EventNumber.EmailAlert_Success: return ref _filter.EmailAlert_Success;
                case EventNumber.EmailAlert_Failed: return ref _filter.EmailAlert_Failed;
                default: return ref _filter.NotAvailable;
            }
        }
    }
}
