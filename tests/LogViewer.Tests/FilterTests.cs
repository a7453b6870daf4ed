/*
 * Tests the column filter popups and FilterManager. Each popup test builds entries, opens a popup
 * bound to one filter of a FilterManager, unticks labels, and applies them with Set_FilterStatus
 * as MainForm does. It then filters the full entry list through the manager and compares. The
 * popups are constructed and disposed but never shown. Further tests cover what deactivation does
 * to DialogResult, the FilterListView column, and how filters combine.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogViewer.Filter;
using LogViewer.Log;
using LogViewer.Properties;
using Xunit;

namespace LogViewer.Tests
{
    [Collection("WinForms")]   // these build controls: one test at a time
    public class FilterTests
    {
        /// <summary>
        /// The popups are never shown, so any position and column size will do here.
        /// </summary>
        static readonly Point At = Point.Empty;
        static readonly Size Column = new Size(80, 20);

        static List<LogInfo> Entries()
        {
            // The extra SyslogError entry adds a syslog level, a third model (ModelC), an extra
            // address and host (HostD) to the Jan31 and Jan30 logs.
            return TestLogs.Jan31.Concat(TestLogs.Jan30)
                .Concat(new[] { TestLogs.Entry(Level.SyslogError, "2024-01-31 12:00:00", EventNumber.Watch_Start, "ModelC", "DD:11:22:33:44:55", "HostD") })
                .ToList();
        }

        /// <summary>Unticks the items in the popup and presses OK (Set_FilterStatus, as MainForm does); returns what the list then shows.</summary>
        static List<LogInfo> Untick(ItemCheckFilterDialog popup, FilterManager filter, List<LogInfo> entries, params string[] labels)
        {
            using (popup)
            {
                foreach (string label in labels)
                {
                    // Items are found by their label text. Every listed item must start ticked,
                    // and a failed assert names the label it was looking for.
                    int i = popup.CheckedList.Items.IndexOf(label);
                    Assert.True(i >= 0 && popup.CheckedList.GetItemChecked(i), label);
                    popup.CheckedList.SetItemChecked(i, false);
                }
                // Set_FilterStatus copies the ticks into the bound filter. Leaving the using block
                // disposes the popup before filtering runs.
                popup.Set_FilterStatus();
            }
            // The whole manager filters, so the result reflects every filter and not only the one
            // the popup edited.
            return filter.Filtering_Log(entries);
        }

        [Fact]
        public void LevelPopup_ErrorItemAlsoCoversSyslogError()
        {
            var entries = Entries();
            var filter = new FilterManager();
            var shown = Untick(new FilterDialog_Level(entries, filter.LevelFilter, At, Column), filter, entries, Resources.Level_Error);
            // One "Error" item hides both Error and SyslogError entries.
            Assert.Equal(entries.Where(e => e.Level != Level.Error && e.Level != Level.SyslogError), shown);
            Assert.True(filter.LevelFilter.Filtering);
        }

        [Fact]
        public void EventTypePopup()
        {
            var entries = Entries();
            var filter = new FilterManager();
            // The Restart label stands for the Restart_Failed event type.
            var shown = Untick(new FilterDialog_EventType(entries, filter.EventTypeFilter, At, Column), filter, entries, Resources.EventT_Restart);
            Assert.Equal(entries.Where(e => e.EventType != EventNumber.Restart_Failed), shown);
            Assert.True(filter.EventTypeFilter.Filtering);
        }

        [Fact]
        public void ModelPopup()
        {
            var entries = Entries();
            var filter = new FilterManager();
            // Model, Ethernet address and host name filters are filled from the entries with Add
            // before a popup can list them. The level, event type and message filters are used
            // without this step.
            filter.ModelFilter.Add(entries, false);
            var shown = Untick(new FilterDialog_Model(entries, filter.ModelFilter, At, Column), filter, entries, "ModelB");
            Assert.Equal(entries.Where(e => e.Model != "ModelB"), shown);
            Assert.True(filter.ModelFilter.Filtering);
        }

        [Fact]
        public void ModelPopup_KeepsTheStateOfModelsTheEntriesNoLongerHold()
        {
            var entries = Entries();
            var filter = new FilterManager();
            filter.ModelFilter.Add(entries, false);
            // Removing a value from FilterList is how an unticked value is represented.
            filter.ModelFilter.FilterList.Remove("ModelC");   // unticked before
            // The popup only sees ModelB entries. ModelC stays excluded after Set_FilterStatus, so
            // only ModelA entries remain.
            var shown = Untick(new FilterDialog_Model(entries.Where(e => e.Model == "ModelB").ToList(), filter.ModelFilter, At, Column), filter, entries, "ModelB");
            Assert.Equal(entries.Where(e => e.Model == "ModelA"), shown);
        }

        [Fact]
        public void EthernetAddressPopup()
        {
            var entries = Entries();
            var filter = new FilterManager();
            filter.EthernetAddressFilter.Add(entries, false);
            var shown = Untick(new FilterDialog_EthernetAddr(entries, filter.EthernetAddressFilter, At, Column), filter, entries, "AA:11:22:33:44:55");
            Assert.Equal(entries.Where(e => e.EthernetAddress != "AA:11:22:33:44:55"), shown);
            Assert.True(filter.EthernetAddressFilter.Filtering);
        }

        [Fact]
        public void HostNamePopup()
        {
            var entries = Entries();
            var filter = new FilterManager();
            filter.HostNameFilter.Add(entries, false);
            var shown = Untick(new FilterDialog_HostName(entries, filter.HostNameFilter, At, Column), filter, entries, "HostB");
            Assert.Equal(entries.Where(e => e.HostName != "HostB"), shown);
            Assert.True(filter.HostNameFilter.Filtering);
        }

        [Fact]
        public void MessagePopup()
        {
            var entries = Entries();
            var filter = new FilterManager();
            var shown = Untick(new FilterDialog_Message(entries, filter.MessageFilter, At, Column), filter, entries, Resources.EventM_Config_Failed);
            Assert.Equal(entries.Where(e => e.EventType != EventNumber.Config_Failed), shown);
            Assert.True(filter.MessageFilter.Filtering);
        }

        [Fact]
        public void FileNamePopup()
        {
            using (var logs = new TestLogs())
            {
                logs.Write("amcevt_20240130.aml", "20240130", TestLogs.Jan30);
                logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
                var manager = new LogFileManager();
                var files = manager.Get_LogFileList(logs.Folder);
                // Each entry's FileName is its file's Name, such as "2024/01/30".
                var entries = files.SelectMany(manager.Analyze_LogData).ToList();
                var filter = new FilterManager();
                // The file name filter is filled from the file list rather than from the entries.
                filter.FileNameFilter.Add(files);
                var shown = Untick(new FilterDialog_Filename(entries, filter.FileNameFilter, At, Column), filter, entries, "2024/01/30");
                Assert.Equal(entries.Where(e => e.FileName == "2024/01/31"), shown);
                Assert.Equal(TestLogs.Jan31.Length, shown.Count);
                Assert.True(filter.FileNameFilter.Filtering);
            }
        }

        /// <summary>
        /// Exposes the protected OnDeactivate so the test can simulate the popup losing focus.
        /// </summary>
        class Popup : FilterBaseDialog
        {
            public void LoseFocus() { OnDeactivate(System.EventArgs.Empty); }
        }

        [Fact]
        public void PopupLosingFocus_CancelsUnlessOkWasChosen()
        {
            using (var clickedElsewhere = new Popup())
            using (var closingAfterOk = new Popup())
            {
                int raised = 0;
                closingAfterOk.Deactivate += (s, e) => raised++;
                // When OK is already set, deactivation keeps it and still raises Deactivate once.
                // Without OK, losing focus turns DialogResult into Cancel.
                closingAfterOk.DialogResult = DialogResult.OK;   // as Btn_OK_Click does before the closing popup deactivates
                closingAfterOk.LoseFocus();
                clickedElsewhere.LoseFocus();
                Assert.Equal(new object[] { DialogResult.OK, 1, DialogResult.Cancel },
                             new object[] { closingAfterOk.DialogResult, raised, clickedElsewhere.DialogResult });
            }
        }

        [Fact]
        public void FilterListView_HasTheColumnItsRowsAreShownIn()
        {
            using (var list = new FilterListView())
            {
                // The list has exactly one column, and it is as wide as the list.
                Assert.Equal(list.Width, list.Columns.Cast<ColumnHeader>().Single().Width);
            }
        }

        [Fact]
        public void Filters_CombineAndWithoutMeSkipsOnlyTheGivenFilter()
        {
            var entries = Entries();
            var filter = new FilterManager();
            filter.ModelFilter.Add(entries, false);
            filter.ModelFilter.FilterList.Remove("ModelB");
            // Information is now hidden by the level filter, on top of the ModelB exclusion.
            filter.LevelFilter.Information = false;

            Assert.Equal(entries.Where(e => e.Level != Level.Information && e.Model != "ModelB"), filter.Filtering_Log(entries));
            // Filtering_Log_WithoutMe skips only the filter passed to it. Leaving out the level
            // filter brings Information back while ModelB stays hidden.
            Assert.Equal(entries.Where(e => e.Model != "ModelB"), filter.Filtering_Log_WithoutMe(entries, filter.LevelFilter));
            Assert.Equal(entries.Where(e => e.Level != Level.Information), filter.Filtering_Log_WithoutMe(entries, filter.ModelFilter));
        }
    }
}
