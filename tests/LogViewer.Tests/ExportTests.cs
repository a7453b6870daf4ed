/*
 * Tests exporting shown entries to a log file and to CSV. A dated log is written with TestLogs,
 * listed and read by LogFileManager, filtered by a FilterManager and loaded into a LogListView.
 * What the view then shows is exported and, for the log format, read back through the same header
 * check and reader. Export must also report a path it cannot write by returning false.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LogViewer.Filter;
using LogViewer.FormItems;
using LogViewer.Log;
using LogViewer.Properties;
using Xunit;

namespace LogViewer.Tests
{
    [Collection("WinForms")]   // these build controls: one test at a time
    public class ExportTests
    {
        [Fact]
        public void ExportedShownEntriesOpenAgainInTheSameOrder()
        {
            using (var logs = new TestLogs())
            using (var view = new LogListView { Width = 800 })
            {
                var manager = new LogFileManager();
                logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
                LogFileInfo shown = manager.Get_LogFileList(logs.Folder)[0];
                var filter = new FilterManager();
                // With Warning unticked, one of the four Jan31 entries is hidden, which leaves the
                // three counted below.
                filter.LevelFilter.Warning = false;
                // An ascending timestamp sort makes the exported order checkable against timestamp
                // order at the end.
                view.SetSortStatus(1, SortOrder.Ascending);   // timestamp, oldest first
                view.Reload(filter.Filtering_Log(manager.Analyze_LogData(shown)));

                string exported = Path.Combine(logs.Folder, "export.aml");
                // Only the view's rows are passed, already filtered and sorted. The date written
                // to the header comes from the LogFileInfo given here.
                Assert.True(Export.Output_LogViewer(exported, view.DisplayList.ToArray(), shown));

                var opened = new LogFileInfo { FilePath = exported };
                // Check_FileHeader fills Date on the LogFileInfo from the header, so a Complete
                // result followed by the Date check shows the header carried the source date.
                Assert.Equal(Result.Complete, manager.Check_FileHeader(opened));
                Assert.Equal("20240131", opened.Date);
                var entries = manager.Analyze_LogData(opened);
                Assert.Equal(3, entries.Count);
                // Rows reduces entries to comparable field rows, so field values and order must
                // both match the view.
                Assert.Equal(TestLogs.Rows(view.DisplayList), TestLogs.Rows(entries));
                Assert.Equal(entries.OrderBy(e => e.TimeStamp), entries);
            }
        }

        [Fact]
        public void Export_ToAPathThatCannotBeWritten_ReturnsFalse()
        {
            using (var logs = new TestLogs())
            {
                // The "missing" folder is never created, so neither file can be opened for
                // writing.
                string path = Path.Combine(logs.Folder, "missing", "out");
                // Both exports must report the failure as false; the test would fail if either
                // threw instead.
                Assert.False(Export.Output_LogViewer(path + ".aml", TestLogs.Jan31, new LogFileInfo { Date = "20240131" }));
                Assert.False(Export.Output_CSV(path + ".csv", TestLogs.Jan31));
            }
        }

        [Fact]
        public void Csv_HasTheHeaderThenOneLinePerShownEntryInOrder()
        {
            using (var logs = new TestLogs())
            using (var view = new LogListView { Width = 800 })
            {
                var manager = new LogFileManager();
                logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
                // No sort is set here, so Reload uses its default of newest first.
                view.Reload(manager.Analyze_LogData(manager.Get_LogFileList(logs.Folder)[0]));   // newest first

                string csv = Path.Combine(logs.Folder, "out.csv");
                Assert.True(Export.Output_CSV(csv, view.DisplayList.ToArray()));

                string[] lines = File.ReadAllLines(csv);
                // Five lines: the header line and one line for each of the four Jan31 entries.
                Assert.Equal(5, lines.Length);
                Assert.Equal(Resources.CSV_Header, lines[0]);
                // The second field is "yyyy/MM/dd HH:mm:ss". Substring(11) drops "2024/01/31 " and
                // keeps the time, which must run from newest to oldest.
                Assert.Equal(new[] { "11:30:00", "11:00:00", "10:00:00", "09:00:00" }, lines.Skip(1).Select(l => l.Split(',')[1].Substring(11)));
                // A line is laid out as: level padded with four spaces, timestamp, event type,
                // quoted model, unquoted Ethernet address, quoted host name, quoted message.
                Assert.Equal(Resources.Level_Error + "    ,2024/01/31 10:00:00," + Resources.EventT_Config + ",\"ModelA\",00:11:22:33:44:55,\"ホスト1\",\"" + Resources.EventM_Config_Failed + "\"", lines[3]);
                // An application event has no device, so its model and host are empty quoted
                // fields and its address field is empty.
                Assert.Equal(Resources.Level_Information + "    ,2024/01/31 09:00:00," + Resources.EventT_ApplicationStart + ",\"\",,\"\",\"" + Resources.EventM_LSL_Application_Start + "\"", lines[4]);
            }
        }
    }
}
