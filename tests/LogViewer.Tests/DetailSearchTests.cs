/*
 * xUnit tests for the detailed search and the filters it uses. Most tests write two daily log
 * files through TestLogs, build a DetailSearchLog over the files LogFileManager finds, run it
 * through Search, and check the counts and entries. Others drive the result window, the saved
 * export and the event type condition dialog, or call the time stamp and Ethernet address filters
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LogViewer.DetailSearch;
using LogViewer.Filter;
using LogViewer.Log;
using LogViewer.Properties;
using Xunit;

namespace LogViewer.Tests
{
    [Collection("WinForms")]   // the result window is a form: one test at a time with the other form tests
    public class DetailSearchTests
    {
        static DetailSearchLog SearchOn(TestLogs logs)
        {
            // Together the two files hold nine entries, as the tests without conditions expect.
            logs.Write("amcevt_20240130.aml", "20240130", TestLogs.Jan30);
            logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
            return new DetailSearchLog { FileList = new LogFileManager().Get_LogFileList(logs.Folder) };
        }

        /// <summary>
        /// Builds bounds through TestLogs.Entry, the same way the entries' own time stamps are
        /// made.
        /// </summary>
        static DateTime At(string time) { return TestLogs.Entry(Level.None, time, EventNumber.None, "", "", "").TimeStamp; }

        static int Search(DetailSearchLog search, int maxCount, out int found)
        {
            int total = 0;
            found = 0;
            // total receives the number of matching entries and found the number kept, which
            // maxCount caps; compare 9 and 3 in the max count test.
            search.Set_LogInfo(maxCount, ref total, ref found);
            return total;
        }

        [Fact]
        public void DetailSearch_FindsExactlyTheMatchingEntriesOfAllChosenLogs()
        {
            using (var logs = new TestLogs())
            {
                var search = SearchOn(logs);
                FilterManager conditions = search.InnerFilter;
                // Combined, these keep only error entries of the two hosts with the MAC pattern
                // between noon on the 30th and 10:00 on the 31st, which two entries meet.
                conditions.LevelFilter.Enabled = true;
                conditions.LevelFilter.Error = true;
                conditions.HostNameFilter.Enabled = true;
                conditions.HostNameFilter.FilterList = new HashSet<string> { "ホスト1", "HostC" };
                conditions.EthernetAddressFilter.Enabled = true;
                conditions.EthernetAddressFilter.FilterList = new HashSet<string> { "**:11:22:33:44:55" };
                conditions.TimeStampFilter.Enabled = true;
                conditions.TimeStampFilter.EnableStartTime = true;
                conditions.TimeStampFilter.StartTime = At("2024-01-30 12:00:00");
                conditions.TimeStampFilter.EnableEndTime = true;
                conditions.TimeStampFilter.EndTime = At("2024-01-31 10:00:00");

                int found;
                int total = Search(search, 10000, out found);

                // Comparing both counts as one array shows them side by side when either differs.
                Assert.Equal(new object[] { 2, 2 }, new object[] { total, found });
                // Results come newest first, so the 31st's entry precedes the 30th's.
                Assert.Equal(TestLogs.Rows(new[] { TestLogs.Jan31[0], TestLogs.Jan30[0] }), TestLogs.Rows(search.LogList));
                // Each result carries the date of the file it came from as FileName.
                Assert.Equal(new[] { "2024/01/31", "2024/01/30" }, search.LogList.Select(e => e.FileName));
            }
        }

        [Fact]
        public void ResultWindow_ShowsAllMatchesAndItsFileNamePopupStartsWithEveryFileTicked()
        {
            using (var logs = new TestLogs())
            using (var window = new Dialog_DetailSerach_Result())
            {
                var search = SearchOn(logs);
                window.Show();
                window.Set_NewLog(search);
                // With no conditions set, every entry of both files is listed.
                Assert.Equal(9, window.LogListView.DisplayList.Count);

                FileNameFilter files = window.Log.FileInfo.FilterMgr.FileNameFilter;
                Assert.False(files.Filtering);
                using (var popup = new FilterDialog_Filename(window.Log.LogList, files, Point.Empty, new Size(80, 20)))
                {
                    // The popup lists file dates in ascending order and, since the file name
                    // filter is not filtering, ticks each one.
                    Assert.Equal(new[] { "2024/01/30", "2024/01/31" }, popup.CheckedList.CheckedItems.Cast<string>().ToArray());
                }
            }
        }

        [Fact]
        public void SavedSearchResult_IsWrittenWithTheNoDateHeader()
        {
            using (var logs = new TestLogs())
            {
                var search = SearchOn(logs);
                int found;
                Search(search, 10000, out found);
                // Save to LogViewer file: MainForm exports the result list with the result's LogFileInfo.
                string path = Path.Combine(logs.Folder, "result.aml");
                Assert.True(Export.Output_LogViewer(path, search.LogList.ToArray(), search.FileInfo));

                var opened = new LogFileInfo { FilePath = path };
                Assert.Equal(Result.Complete, new LogFileManager().Check_FileHeader(opened));
                // A saved search result is read back with the null header date rather than a
                // single day's date.
                Assert.Equal(Resources.HeaderDateTime_Null, opened.Date);
            }
        }

        static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first, each control before its children, so checkboxes nested in panels are
            // found too.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        [Fact]
        public void EventTypeCondition_CanLeaveOutGetSyslogEmailAlertAndUnknownEvents()
        {
            var conditions = new FilterManager();
            using (var dialog = new Dialog_Search_Eventtype(conditions.EventTypeFilter))
            {
                dialog.Show();
                var boxes = Descendants(dialog).OfType<CheckBox>().ToList();
                // Single also fails the test if a label is missing or appears twice.
                foreach (string label in new[] { Resources.EventT_GetSyslog, Resources.EventT_EmailAlert, Resources.Unknown })
                    boxes.Single(box => box.Text == label).Checked = false;
                // Accepting is what applies the unticked boxes to the filter checked below.
                dialog.AcceptButton.PerformClick();
            }
            var entries = new[] { EventNumber.GetSyslog_Failed, EventNumber.EmailAlert_Success, EventNumber.None, EventNumber.Watch_Start }
                .Select(eventType => new LogInfo { EventType = eventType }).ToList();
            // GetSyslog_Failed, EmailAlert_Success and EventNumber.None fall under the three
            // unticked boxes, leaving only Watch_Start.
            Assert.Equal(new[] { EventNumber.Watch_Start }, conditions.Filtering_Log(entries).Select(e => e.EventType).ToArray());
        }

        [Fact]
        public void MaxCount_KeepsTheNewestWhileTotalCountsAll()
        {
            using (var logs = new TestLogs())
            {
                var search = SearchOn(logs);
                int found;
                int total = Search(search, 3, out found);
                // All nine entries match, but only three are kept.
                Assert.Equal(new object[] { 9, 3 }, new object[] { total, found });
                // The three kept are the newest time stamps over both files, in descending order.
                Assert.Equal(TestLogs.Jan31.Concat(TestLogs.Jan30).Select(e => e.TimeStamp).OrderByDescending(t => t).Take(3), search.LogList.Select(e => e.TimeStamp));
            }
        }

        [Fact]
        public void TimeStampFilter_IsMatchTakesDateAndTimeIsMatchTimeOnlyTheTimeOfDay()
        {
            var filter = new TimeStampFilter { EnableStartTime = true, StartTime = At("2024-01-30 12:00:00"), EnableEndTime = true, EndTime = At("2024-01-31 10:00:00") };
            // IsMatch compares full date and time with both bounds inclusive, so one second
            // outside either bound fails.
            Assert.Equal(new[] { false, true, true, true, false },
                new[] { "2024-01-30 11:59:59", "2024-01-30 12:00:00", "2024-01-31 09:00:00", "2024-01-31 10:00:00", "2024-01-31 10:00:01" }.Select(t => filter.IsMatch(At(t))));

            filter = new TimeStampFilter { EnableStartTime = true, StartTime = At("2024-01-01 09:00:00"), EnableEndTime = true, EndTime = At("2023-06-01 17:00:00") };
            // IsMatch_Time ignores dates, even a start date after the end date, and accepts 09:00
            // to 17:00 inclusive on any day.
            Assert.Equal(new[] { false, true, true, false },
                new[] { "2024-03-05 08:59:59", "2024-03-05 09:00:00", "2020-01-01 17:00:00", "2024-03-05 17:00:01" }.Select(t => filter.IsMatch_Time(At(t))));
            filter.EnableEndTime = false;
            // Without an end time only the 09:00 start bound applies, so 23:00 passes.
            Assert.True(filter.IsMatch_Time(At("1999-01-01 23:00:00")));
        }

        [Fact]
        public void EthernetAddressFilter_WildcardOctetsMatchAnyValue()
        {
            var filter = new EthernetAddressFilter { FilterList = new HashSet<string> { "**:11:22:**:44:55", "00:AA:BB:CC:DD:EE" } };
            // A ** octet matches any value while other octets must be equal; the fourth address
            // fails on 23 and the text null matches nothing.
            Assert.Equal(new[] { true, true, true, false, false, false },
                new[] { "00:11:22:33:44:55", "FF:11:22:00:44:55", "00:AA:BB:CC:DD:EE", "00:11:23:33:44:55", "00:AA:BB:CC:DD:EF", "null" }.Select(filter.IsMatch));
        }
    }
}
