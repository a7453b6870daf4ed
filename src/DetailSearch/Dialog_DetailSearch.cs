using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LogViewer.Log;

namespace LogViewer.DetailSearch
{
    public partial class Dialog_DetailSearch : Form
    {
        public Dialog_DetailSearch(ref DetailSearchLog log, List<LogFileInfo> dateList, List<LogFileInfo> fileList)
        {
        }
    }
}
