/*
 * Holds eight column filters and runs a list of LogInfo through them as a chain, each stage taking
 * the previous stage's output. A stage whose filter is disabled hands its input back untouched.
 * Otherwise it builds a new list, either by copying the input and removing rejected levels or
 * event types, or by keeping only entries whose value matches one of the filter's selected items.
 * The three public entry points differ only in which stage is skipped or which time check is used.
 * Clone deep-copies the whole filter set through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace LogViewer.Filter
{
    /// <summary>
    /// BinaryFormatter in Clone needs this attribute, and it needs the same on every filter type
    /// held in the fields below. Otherwise Serialize throws a SerializationException.
    /// </summary>
    [Serializable]
    public class FilterManager
    {
        /// <summary>
        /// The constructor sets every filter field to a new instance, and the filtering and status
        /// methods use them without null checks. Anything assigned through the setters must
        /// therefore stay non-null.
        /// </summary>
        private LevelFilter _levelFilter;
        private TimeStampFilter _timeStampFilter;
        private EventTypeFilter _eventTypeFilter;
        private ModelFilter _modelFilter;
        private EthernetAddressFilter _ethernetAddrFilter;
        private HostNameFilter _hostNameFilter;
        private MessageFilter _messageFilter;

        /// <summary>
        /// The file-name filter is used by Filtering_To_Grep and by every Filtering_Log variant,
        /// but not by the plain Filtering property.
        /// </summary>
        private FileNameFilter _fileNameFilter;
        public FilterManager()
        {
            _levelFilter = new LevelFilter();
            _timeStampFilter = new TimeStampFilter();
            _eventTypeFilter = new EventTypeFilter();
            _modelFilter = new ModelFilter();
            _ethernetAddrFilter = new EthernetAddressFilter();
            _hostNameFilter = new HostNameFilter();
            _messageFilter = new MessageFilter();
            _fileNameFilter = new FileNameFilter();
        }

        /// <summary>
        /// Serializes the whole object graph to memory and reads it back. The copy shares no filter
        /// instances with this manager, so later edits to one do not affect the other.
        /// </summary>
        public FilterManager Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, this);
                // Rewinds the stream after writing. Without this, Deserialize would start reading
                // at the end of the data and fail.
                ms.Position = 0;

                return (FilterManager)bf.Deserialize(ms);
            }
        }

        public LevelFilter LevelFilter
        {
            set { _levelFilter = value; }
            get { return _levelFilter; }
        }
        public TimeStampFilter TimeStampFilter
        {
            set { _timeStampFilter = value; }
            get { return _timeStampFilter; }
        }
        public EventTypeFilter EventTypeFilter
        {
            set { _eventTypeFilter = value; }
            get { return _eventTypeFilter; }
        }
        public ModelFilter ModelFilter
        {
            set { _modelFilter = value; }
            get { return _modelFilter; }
        }
        public EthernetAddressFilter EthernetAddressFilter
        {
            set { _ethernetAddrFilter = value; }
            get { return _ethernetAddrFilter; }
        }
        public HostNameFilter HostNameFilter
        {
            set { _hostNameFilter = value; }
            get { return _hostNameFilter; }
        }
        public MessageFilter MessageFilter
        {
            set { _messageFilter = value; }
            get { return _messageFilter; }
        }
        public FileNameFilter FileNameFilter
        {
            get { return _fileNameFilter; }
            set { _fileNameFilter = value; }
        }

        /// <summary>
        /// True as soon as any filter except the file-name filter reports Filtering.
        /// </summary>
        public bool Filtering
        {
            get { return CheckFilteringStatus(); }
        }
        /// <summary>
        /// Same test as Filtering, except the file-name filter is also checked, and checked first.
        /// </summary>
        public bool Filtering_To_Grep
        {
            get { return CheckFilteringStatus_Grep(); }
        }
        #region ClearFilter
        /// <summary>
        /// Calls each filter's own select-all or clear method so that nothing is excluded. The
        /// Enabled flags are left as they are.
        /// </summary>
        public void ClearFilter()
        {
            this.LevelFilter.CheckStateChange_AllItem(true);
            
            this.TimeStampFilter.ClearFilter();
            this.EventTypeFilter.CheckStateChange_AllItem(true);
            this.ModelFilter.Check_All();
            this.EthernetAddressFilter.Check_All();
            this.HostNameFilter.Check_All();
            this.MessageFilter.CheckStateChange_AllItem(true);
            this.FileNameFilter.Check_All();
        }
        #endregion
        #region Check Filtering Status
        private bool CheckFilteringStatus()
        {
            // Checks run in this order and stop at the first filter that reports Filtering. Later
            // filters' Filtering getters are not evaluated once one returns true.
            if (this.LevelFilter.Filtering) {return true;}
            if (this.TimeStampFilter.Filtering) { return true; }
            if (this.EventTypeFilter.Filtering) { return true; }
            if (this.ModelFilter.Filtering) { return true; }
            if (this.EthernetAddressFilter.Filtering) { return true; }
            if (this.HostNameFilter.Filtering) { return true; }
            if (this.MessageFilter.Filtering) { return true; }

            return false;
        }
        private bool CheckFilteringStatus_Grep()
        {
            if (this.FileNameFilter.Filtering) { return true; }
            if (this.LevelFilter.Filtering) {return true;}
            if (this.TimeStampFilter.Filtering) { return true; }
            if (this.EventTypeFilter.Filtering) { return true; }
            if (this.ModelFilter.Filtering) { return true; }
            if (this.EthernetAddressFilter.Filtering) { return true; }
            if (this.HostNameFilter.Filtering) { return true; }
            if (this.MessageFilter.Filtering) { return true; }

            return false;
        }

        #endregion

        #region Filtering Log
        /// <summary>フィルターを通したログのリストを取得(Enabledの項目は無視する)</summary>
        /// <param name="infoList">フィルタリングするログのリスト</param>
        /// <param name="me">除外するフィルター</param>
        /// <returns>フィルターを通したログのリスト</returns>
        public List<LogInfo> Filtering_Log_WithoutMe(List<LogInfo> infoList, BaseFilter me)
        {
            // Works on a copy, so the returned list is never the caller's instance, even when
            // every stage passes its input through.
            List<LogInfo> filteredList = new List<LogInfo>();
            filteredList.AddRange(infoList);

            // The filter to skip is matched by type, not by reference, so a same-typed filter from
            // another manager also skips this manager's stage. A null `me` matches no type, so
            // every stage runs.
            if (!(me is FileNameFilter)) { filteredList = Filtering_FileName(filteredList, this.FileNameFilter); }
            if (!(me is LevelFilter)) { filteredList = Filtering_Level(filteredList, this.LevelFilter); }
            if (!(me is TimeStampFilter)) { filteredList = Filtering_TimeStamp(filteredList, this.TimeStampFilter); }
            if (!(me is EventTypeFilter)) { filteredList = Filtering_EventType(filteredList, this.EventTypeFilter); }
            if (!(me is ModelFilter)) { filteredList = Filtering_Model(filteredList, this.ModelFilter); }
            if (!(me is EthernetAddressFilter)) { filteredList = Filtering_EthernetAddress(filteredList, this.EthernetAddressFilter); }
            if (!(me is HostNameFilter)) { filteredList = Filtering_HostName(filteredList, this.HostNameFilter); }
            if (!(me is MessageFilter)) { filteredList = Filtering_Message(filteredList, this.MessageFilter); }

            return filteredList;
        }

        public List<LogInfo> Filtering_Log(List<LogInfo> infoList)
        {
            // No copy is made here. If every stage passes through, the caller's own list object
            // comes back. Stages that do filter build new lists, so the input is never modified.
            List<LogInfo> filteredList = infoList;

            filteredList = Filtering_FileName(filteredList, this.FileNameFilter);
            filteredList = Filtering_Level(filteredList, this.LevelFilter);
            filteredList = Filtering_TimeStamp(filteredList, this.TimeStampFilter);
            filteredList = Filtering_EventType(filteredList, this.EventTypeFilter);
            filteredList = Filtering_Model(filteredList, this.ModelFilter);
            filteredList = Filtering_EthernetAddress(filteredList, this.EthernetAddressFilter);
            filteredList = Filtering_HostName(filteredList, this.HostNameFilter);
            filteredList = Filtering_Message(filteredList, this.MessageFilter);

            return filteredList;
        }
        public List<LogInfo> Filtering_Log_ToDetailSearch(List<LogInfo> infoList)
        {
            List<LogInfo> filteredList = infoList;

            filteredList = Filtering_FileName(filteredList, this.FileNameFilter);
            filteredList = Filtering_Level(filteredList, this.LevelFilter);
            // This chain matches Filtering_Log except that the time stage uses
            // TimeStampFilter.IsMatch instead of IsMatch_Time.
            filteredList = Filtering_TimeStamp_DetailSearch(filteredList, this.TimeStampFilter);
            filteredList = Filtering_EventType(filteredList, this.EventTypeFilter);
            filteredList = Filtering_Model(filteredList, this.ModelFilter);
            filteredList = Filtering_EthernetAddress(filteredList, this.EthernetAddressFilter);
            filteredList = Filtering_HostName(filteredList, this.HostNameFilter);
            filteredList = Filtering_Message(filteredList, this.MessageFilter);

            return filteredList;
        }
        #endregion

        #region Filtering Functions
        private List<LogInfo> Filtering_FileName(List<LogInfo> infoList, FileNameFilter filter)
        {
            // When the selected list has as many entries as the full list, every name counts as
            // chosen and the stage is skipped. For example, 3 files with all 3 checked gives 3 ==
            // 3, and the input is returned. If both lists are empty the counts also match and the
            // stage passes through. With items listed and none selected, the result is empty.
            if (!filter.Enabled || filter.FileNameList.Count == filter.FilterList.Count) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            foreach (LogInfo log in infoList)
            {
                // string.Compare here is case-sensitive and culture-aware, and a log is kept on an
                // exact (0) match with any selected name. A null FileName compares equal only to a
                // null entry.
                if (filter.FilterList.Where(name => string.Compare(log.FileName, name) == 0).Any())
                {
                    ret.Add(log);
                }
            }
            return ret;
        }
        private List<LogInfo> Filtering_Level(List<LogInfo> infoList, LevelFilter filter)
        {
            // Removes each level whose flag is off from a copy. The Unknown flag controls entries
            // whose Level is Level.None.
            if (!filter.Enabled) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            ret.AddRange(infoList);

            if (!filter.Error  ) { ret.RemoveAll(s=>s.Level == Level.Error); }
            if (!filter.Warning) { ret.RemoveAll(s => s.Level == Level.Warning); }
            if (!filter.Information ) { ret.RemoveAll(s => s.Level == Level.Information); }
            if (!filter.SyslogEmergency) { ret.RemoveAll(s => s.Level == Level.SyslogEmergency); }
            if (!filter.SyslogAlert) { ret.RemoveAll(s => s.Level == Level.SyslogAlert); }
            if (!filter.SyslogCritical) { ret.RemoveAll(s => s.Level == Level.SyslogCritical); }
            if (!filter.SyslogError) { ret.RemoveAll(s => s.Level == Level.SyslogError); }
            if (!filter.SyslogWarning) { ret.RemoveAll(s => s.Level == Level.SyslogWarning); }
            if (!filter.SyslogNotice) { ret.RemoveAll(s => s.Level == Level.SyslogNotice); }
            if (!filter.SyslogInformation) { ret.RemoveAll(s => s.Level == Level.SyslogInformation); }
            if (!filter.SyslogDebug) { ret.RemoveAll(s => s.Level == Level.SyslogDebug); }
            if (!filter.Unknown) { ret.RemoveAll(s => s.Level == Level.None); }

            return ret;
        }
        private List<LogInfo> Filtering_TimeStamp(List<LogInfo> infoList, TimeStampFilter filter)
        {
            if (!filter.Enabled) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            ret.AddRange(infoList);

            // Keeps only entries whose TimeStamp passes IsMatch_Time.
            ret.RemoveAll(s => { return !filter.IsMatch_Time(s.TimeStamp); });


            return ret;
        }
        private List<LogInfo> Filtering_TimeStamp_DetailSearch(List<LogInfo> infoList, TimeStampFilter filter)
        {
            if (!filter.Enabled) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            ret.AddRange(infoList);

            ret.RemoveAll(s => { return !filter.IsMatch(s.TimeStamp); });


            return ret;
        }
        private List<LogInfo> Filtering_EventType(List<LogInfo> infoList, EventTypeFilter filter)
        {
            if (!filter.Enabled) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            ret.AddRange(infoList);

            // Each flag on these grouped lines removes both the success and the failed event of
            // its kind. A log whose EventType is named on none of these lines is kept whatever the
            // flags say.
            if (!filter.IPSet) { ret.RemoveAll(s => { return s.EventType == EventNumber.IPSet_Success || s.EventType == EventNumber.IPSet_Failed; }); }
            if (!filter.Config) { ret.RemoveAll(s => { return s.EventType == EventNumber.Config_Success || s.EventType == EventNumber.Config_Failed; }); }
            if (!filter.Initialize) { ret.RemoveAll(s => { return s.EventType == EventNumber.Initialize_Success || s.EventType == EventNumber.Initialize_Failed; }); }
            if (!filter.Restart) { ret.RemoveAll(s => { return s.EventType == EventNumber.Restart_Success || s.EventType == EventNumber.Restart_Failed; }); }
            if (!filter.FWUp) { ret.RemoveAll(s => { return s.EventType == EventNumber.FWUp_Success || s.EventType == EventNumber.FWUp_Failed; }); }
            if (!filter.GetSyslog) { ret.RemoveAll(s => { return s.EventType == EventNumber.GetSyslog_Success || s.EventType == EventNumber.GetSyslog_Failed; }); }
            if (!filter.EmailAlert) { ret.RemoveAll(s => { return s.EventType == EventNumber.EmailAlert_Success || s.EventType == EventNumber.EmailAlert_Failed; }); }
            if (!filter.WatchStart) { ret.RemoveAll(s => { return s.EventType == EventNumber.Watch_Start; }); }
            if (!filter.WatchStop) { ret.RemoveAll(s => { return s.EventType == EventNumber.Watch_Stop; }); }
            if (!filter.Found) { ret.RemoveAll(s => { return s.EventType == EventNumber.Find_NewNode; }); }
            if (!filter.Lost) { ret.RemoveAll(s => { return s.EventType == EventNumber.Node_Offline; }); }
            if (!filter.Refound) { ret.RemoveAll(s => { return s.EventType == EventNumber.Node_Online; }); }
            // Other groups the three Detected events, so one flag removes all three.
            if (!filter.Other) { ret.RemoveAll(s => { return s.EventType == EventNumber.Initialize_Detected || s.EventType == EventNumber.Config_Detected || s.EventType == EventNumber.FWUp_Detected; }); }
            if (!filter.ApplicationStart) { ret.RemoveAll(s => { return s.EventType == EventNumber.Application_Start; }); }
            if (!filter.ApplicationClose) { ret.RemoveAll(s => { return s.EventType == EventNumber.Application_Close; }); }
            if (!filter.FirmwareSyslog) { ret.RemoveAll(s => { return s.EventType == EventNumber.FirmwareSyslog; }); }
            if (!filter.Unknown) { ret.RemoveAll(s => { return s.EventType == EventNumber.None; }); }

            return ret;
        }
        private List<LogInfo> Filtering_Model(List<LogInfo> infoList, ModelFilter filter)
        {
            // Uses the same all-selected shortcut as the file-name stage, here comparing ModelList
            // with FilterList. An ordinal-insensitive, culture-aware Compare decides each match.
            if (!filter.Enabled || filter.ModelList.Count == filter.FilterList.Count) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            foreach (LogInfo log in infoList)
            {
                if (filter.FilterList.Where(model => string.Compare(log.Model, model) == 0).Any())
                {
                    ret.Add(log);
                }
            }
            return ret;
        }
        private List<LogInfo> Filtering_EthernetAddress(List<LogInfo> infoList, EthernetAddressFilter filter)
        {
            if (!filter.Enabled || filter.EthernetAddressList.Count == filter.FilterList.Count) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            foreach (LogInfo log in infoList)
            {
                // The lambda ignores its element. Each log is kept when FilterList has at least
                // one entry and filter.IsMatch accepts the log's EthernetAddress. An empty
                // FilterList keeps nothing.
                if (filter.FilterList.Where(address => filter.IsMatch(log.EthernetAddress)).Any())
                {
                    ret.Add(log);
                }
            }
            return ret;
        }
        private List<LogInfo> Filtering_HostName(List<LogInfo> infoList, HostNameFilter filter)
        {
            // Uses the same all-selected shortcut and exact-name matching as the model stage,
            // applied to HostName.
            if (!filter.Enabled || filter.HostNameList.Count == filter.FilterList.Count) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            foreach (LogInfo log in infoList)
            {
                if (filter.FilterList.Where(name => string.Compare(log.HostName, name) == 0).Any())
                {
                    ret.Add(log);
                }
            }
            return ret;
        }
        private List<LogInfo> Filtering_Message(List<LogInfo> infoList, MessageFilter filter)
        {
            if (!filter.Enabled) { return infoList; }
            // Besides Enabled, the stage also does nothing when the filter's own Filtering is
            // false. In that case FirmwareSyslog entries pass here too.
            if (!filter.Filtering) { return infoList; }

            List<LogInfo> ret = new List<LogInfo>();
            ret.AddRange(infoList);

            // Unlike the event-type stage, each outcome has its own flag. Both stages run in the
            // chain, so a log must pass both. For example, EventType off in the event-type stage
            // removes IPSet_Success even if IPSet_Success is on here.
            if (!filter.IPSet_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.IPSet_Success; }); }
            if (!filter.IPSet_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.IPSet_Failed; }); }
            if (!filter.Config_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.Config_Success; }); }
            if (!filter.Config_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.Config_Failed; }); }
            if (!filter.Initialize_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.Initialize_Success; }); }
            if (!filter.Initialize_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.Initialize_Failed; }); }
            if (!filter.Restart_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.Restart_Success; }); }
            if (!filter.Restart_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.Restart_Failed; }); }
            if (!filter.FWUp_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.FWUp_Success; }); }
            if (!filter.FWUp_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.FWUp_Failed; }); }
            if (!filter.Watch_Start) { ret.RemoveAll(s => { return s.EventType == EventNumber.Watch_Start; }); }
            if (!filter.Watch_Stop) { ret.RemoveAll(s => { return s.EventType == EventNumber.Watch_Stop; }); }
            if (!filter.Find_NewNode) { ret.RemoveAll(s => { return s.EventType == EventNumber.Find_NewNode; }); }
            if (!filter.Node_Online) { ret.RemoveAll(s => { return s.EventType == EventNumber.Node_Online; }); }
            if (!filter.Node_Offline) { ret.RemoveAll(s => { return s.EventType == EventNumber.Node_Offline; }); }
            if (!filter.Initialize_Detected) { ret.RemoveAll(s => { return s.EventType == EventNumber.Initialize_Detected; }); }
            if (!filter.Config_Detected) { ret.RemoveAll(s => { return s.EventType == EventNumber.Config_Detected; }); }
            if (!filter.FWUp_Detected) { ret.RemoveAll(s => { return s.EventType == EventNumber.FWUp_Detected; }); }
            if (!filter.GetSyslog_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.GetSyslog_Success; }); }
            if (!filter.GetSyslog_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.GetSyslog_Failed; }); }
            if (!filter.Application_Start) { ret.RemoveAll(s => { return s.EventType == EventNumber.Application_Start; }); }
            if (!filter.Application_Close) { ret.RemoveAll(s => { return s.EventType == EventNumber.Application_Close; }); }
            if (!filter.EmailAlert_Success) { ret.RemoveAll(s => { return s.EventType == EventNumber.EmailAlert_Success; }); }
            if (!filter.EmailAlert_Failed) { ret.RemoveAll(s => { return s.EventType == EventNumber.EmailAlert_Failed; }); }
            // NotAvailable controls entries with EventType None.
            if (!filter.NotAvailable) { ret.RemoveAll(s => { return s.EventType == EventNumber.None; }); }
            // Whenever this stage filters, FirmwareSyslog entries are removed with no flag to keep
            // them.
            ret.RemoveAll(s => { return s.EventType == EventNumber.FirmwareSyslog; });

            return ret;
        }


        #endregion
    }
}
