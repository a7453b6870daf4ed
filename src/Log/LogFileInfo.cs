/*
 * Describes one log file. The path, name and date are serialized, while the syslog flag, parent
 * node, sort state and filter manager are NonSerialized. The constructor and defaultDeserializing
 * both reset the sort state, the syslog flag and the filter manager, because deserialization does
 * not run the constructor.
 */
using System;
using System.Windows.Forms;

namespace LogViewer.Log
{
    [Serializable]
    public class LogFileInfo
    {
        public string FilePath;
        public string Name;
        public string Date;

        [NonSerialized]
        public bool HasSyslog;
        [NonSerialized]
        public ParentNode Parent;
        [NonSerialized]
        public int SortIndex;
        [NonSerialized]
        public SortOrder SortOrder;
        [NonSerialized]
        public Filter.FilterManager FilterMgr;

        public LogFileInfo()
        {
            FilePath = "";
            Name = "";
            Parent = ParentNode.None;
            SortIndex = -1;
            SortOrder = SortOrder.None;
            HasSyslog = false;
            FilterMgr = new Filter.FilterManager();
        }

        [System.Runtime.Serialization.OnDeserializing]
        public void defaultDeserializing(System.Runtime.Serialization.StreamingContext sc)
        {
            SortIndex = -1;
            SortOrder = SortOrder.None;
            HasSyslog = false;
            FilterMgr = new Filter.FilterManager();
        }
    }
}
