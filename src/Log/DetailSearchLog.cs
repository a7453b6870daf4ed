using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LogViewer.Log
{
    public class DetailSearchLog
    {
        public bool Used;

        public bool Checked_Date;
        public bool Checked_File;

        public LogFileInfo FileInfo;
        public List<LogInfo> LogList;
        public List<LogFileInfo> FileList;

        public Filter.FilterManager InnerFilter;
        public DetailSearchLog()
        {
            Used = false;
            Checked_Date = false;
            Checked_File = false;

            FileList = new List<LogFileInfo>();
            FileInfo = new LogFileInfo();
            // The result has no date of its own, so a saved result gets the no-date header.
            FileInfo.Date = Properties.Resources.HeaderDateTime_Null;
            InnerFilter = new Filter.FilterManager();

            // Level and event type items all start unchecked, so the caller must tick the wanted
            // ones.
            InnerFilter.LevelFilter.CheckStateChange_AllItem(false);
            InnerFilter.EventTypeFilter.CheckStateChange_AllItem(false);

            FilterDisable();
        }
        private void FilterDisable()
        {
            InnerFilter.LevelFilter.Enabled = false;
            InnerFilter.TimeStampFilter.Enabled = false;
            InnerFilter.EventTypeFilter.Enabled = false;
            InnerFilter.ModelFilter.Enabled = false;
            InnerFilter.EthernetAddressFilter.Enabled = false;
            InnerFilter.HostNameFilter.Enabled = false;
        }

        /// <summary>
        /// Gathers entries per file from the parsed log and from the service. totalCount counts
        /// every entry that passes the filter. Once the list first grows past maxCount it is cut to
        /// the newest maxCount, and the entries of later files are only counted.
        /// </summary>
        public void Set_LogInfo(int maxCount, ref int totalCount, ref int foundCount)
        {
            LogFileManager logFileManager = new LogFileManager();
            List<LogInfo> logInfoList = new List<LogInfo>();

            foundCount = 0;
            totalCount = 0;

            foreach (var file in FileList)
            {
                var infoList = new List<LogInfo>();
                List<LogInfo> filteredList = null;

                var analyzeList = logFileManager.Analyze_LogData(file);
                if (analyzeList != null)
                {
                    infoList.AddRange(analyzeList);
                }
                PipeClient pipeClient = new PipeClient();
                // Only a log whose date the syslog service holds is asked for, as the main view does.
                List<LogInfo> syslogList = file.HasSyslog ? pipeClient.GetDataOfDate(file) : null;
                if (syslogList != null)
                {
                    infoList.AddRange(syslogList);
                }
                filteredList = InnerFilter.Filtering_Log_ToDetailSearch(infoList);
                totalCount += filteredList.Count;
                if (logInfoList.Count < maxCount)
                {
                    logInfoList.AddRange(filteredList);
                    if (logInfoList.Count > maxCount)
                    {
                        // Keeps only the newest maxCount entries; for example, with maxCount 1000
                        // and 1200 gathered, the oldest 200 are dropped.
                        logInfoList = logInfoList.OrderByDescending(item => item.TimeStamp).ToList().GetRange(0,maxCount);
                    }
                }
            }
            LogList = logInfoList;

            foundCount = LogList.Count;
            FileInfo.Name = Properties.Resources.SearchResult;
        }
    }
}
