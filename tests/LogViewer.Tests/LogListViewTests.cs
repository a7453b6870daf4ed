/*
 * Tests LogListView and the Win7_ListView it draws with. Small subclasses expose the protected
 * OnColumnClick and OnDrawSubItem so header clicks and cell drawing can be simulated without a
 * form. The tests cover sorting by header click and by a saved sort, keeping VirtualListSize equal
 * to DisplayList around the placeholder row, and the header's filter and sort marks. They also
 * check column positions and widths, the order of levels, and the native HeaderItem layout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LogViewer.Filter;
using LogViewer.FormItems;
using Xunit;

namespace LogViewer.Tests
{
    [Collection("WinForms")]   // these build controls: one test at a time
    public class LogListViewTests
    {
        /// <summary>
        /// Indices of the columns these tests use among the view's seven columns.
        /// </summary>
        const int LevelColumn = 0, TimeColumn = 1, ModelColumn = 3, HostColumn = 5;

        class ClickableView : LogListView
        {
            public void ClickHeader(int column) { OnColumnClick(new ColumnClickEventArgs(column)); }
        }

        [Fact]
        public void HeaderClickSortsAgainReversesAndASavedSortIsRestored()
        {
            using (var view = new ClickableView { Width = 800 })
            {
                int raised = -1;
                // The handler records the clicked column and sees the view already re-sorted.
                view.ColumnClick += (s, e) => raised = e.Column;   // MainForm saves the sort of the log here
                view.Reload(TestLogs.Jan30.ToList());
                // Before any click or saved sort, rows are newest first.
                Assert.Equal(TestLogs.Jan30.OrderByDescending(e => e.TimeStamp), view.DisplayList);

                view.ClickHeader(HostColumn);
                Assert.Equal(new[] { "HostB", "HostB", "HostC", "HostC", "HostC" }, view.DisplayList.Select(e => e.HostName));
                // After the first click on a column, the sort state and the header marker agree
                // (ascending), and ColumnClick has been raised for that column.
                Assert.Equal(new object[] { HostColumn, SortOrder.Ascending, HostColumn, SortOrder.Ascending, HostColumn },
                             new object[] { view.SortIndex, view.SortOrder, view.SortMarkerColumn, view.SortMarkerOrder, raised });

                // A second click on the same column reverses the order.
                view.ClickHeader(HostColumn);
                Assert.Equal(new[] { "HostC", "HostC", "HostC", "HostB", "HostB" }, view.DisplayList.Select(e => e.HostName));
                Assert.Equal(SortOrder.Descending, view.SortMarkerOrder);

                view.ClickHeader(TimeColumn);   // another column starts ascending
                Assert.Equal(TestLogs.Jan30.OrderBy(e => e.TimeStamp), view.DisplayList);
                Assert.Equal(new object[] { TimeColumn, SortOrder.Ascending }, new object[] { view.SortMarkerColumn, view.SortMarkerOrder });

                // Going back to a log: MainForm sets the log's saved sort, then reloads.
                view.SetSortStatus(HostColumn, SortOrder.Descending);
                // Reload applies the sort set just before it, both to the rows and to the header
                // marker.
                view.Reload(TestLogs.Jan30.ToList());
                Assert.Equal(new[] { "HostC", "HostC", "HostC", "HostB", "HostB" }, view.DisplayList.Select(e => e.HostName));
                Assert.Equal(new object[] { HostColumn, SortOrder.Descending }, new object[] { view.SortMarkerColumn, view.SortMarkerOrder });
            }
        }

        [Fact]
        public void HeaderClick_BeforeAReloadAndAroundThePlaceholderRow_KeepsTheRowCountWithTheList()
        {
            using (var view = new ClickableView { Width = 800 })
            {
                // Clicking before any log is loaded leaves the list empty and does not fail.
                view.ClickHeader(HostColumn);   // no log shown yet
                Assert.Empty(view.DisplayList);

                view.Reload(TestLogs.Jan30.ToList());
                view.CreateDummyItem();          // the row a filter popup measures the header with
                view.ClickHeader(TimeColumn);
                // Jan30 has five entries. After sorting with the placeholder row present,
                // VirtualListSize still equals the list count.
                Assert.Equal(new[] { 5, 5 }, new[] { view.DisplayList.Count, view.VirtualListSize });
                view.DeleteDummyItem();
                view.ClickHeader(TimeColumn);
                Assert.Equal(new[] { 5, 5 }, new[] { view.DisplayList.Count, view.VirtualListSize });
            }
        }

        class DrawnView : Win7_ListView
        {
            public void Draw(Graphics g, ListViewItem item)
            {
                // Draws the first cell into a 40×20 area.
                OnDrawSubItem(new DrawListViewSubItemEventArgs(g, new Rectangle(0, 0, 40, 20), item, item.SubItems[0], 0, 0, Columns[0], ListViewItemStates.Default));
            }
        }

        [Fact]
        public void CellTooLongForItsColumn_IsDrawnWithoutAnImageList()
        {
            using (var view = new DrawnView())
            using (var bitmap = new Bitmap(40, 20))
            using (var g = Graphics.FromImage(bitmap))
            {
                // A 40-pixel column holding a long message forces the text to be cut to fit.
                view.Columns.Add("Message", 40);
                view.Items.Add("a message too long for its column");
                // The view has no image list, and the test passes as long as drawing does not
                // throw.
                view.Draw(g, view.Items[0]);
            }
        }

        /// <summary>
        /// With 8-byte pointers the offset of ImageIndex is 16 + 24 = 40; with 4-byte pointers it
        /// is 28.
        /// </summary>
        [Fact]
        public void HeaderItem_HasTheNativeLayout()
        {
            // mask, cxy, pszText, hbm, cchTextMax, fmt, then the pointer-sized lParam before iImage
            Assert.Equal(16 + 3 * IntPtr.Size, Marshal.OffsetOf(typeof(Win32ApiHelper.HeaderItem), "ImageIndex").ToInt32());
        }

        [Fact]
        public void LevelSort_PutsEachLevelWithItsSyslogLevel()
        {
            using (var view = new ClickableView { Width = 800 })
            {
                // The levels are given in mixed order so the sort has work to do.
                Level[] levels = { Level.Information, Level.SyslogError, Level.Warning, Level.Error, Level.SyslogNotice, Level.SyslogEmergency };
                view.Reload(levels.Select(l => new LogInfo { Level = l, EventType = EventNumber.Watch_Start }).ToList());
                view.ClickHeader(LevelColumn);
                // The sort goes by severity with syslog levels interleaved: SyslogEmergency,
                // SyslogError, Error, Warning, SyslogNotice, Information.
                Assert.Equal(new[] { Level.SyslogEmergency, Level.SyslogError, Level.Error, Level.Warning, Level.SyslogNotice, Level.Information },
                             view.DisplayList.Select(e => e.Level).ToArray());
            }
        }

        [Fact]
        public void Header_ReportsDropdownsFilterMarksSortMarkerAndColumnPositions()
        {
            using (var view = new LogListView { Width = 800 })
            {
                var entries = TestLogs.Jan31.ToList();
                var filter = new FilterManager();
                filter.ModelFilter.Add(entries, false);
                filter.ModelFilter.FilterList.Remove("ModelB");
                filter.LevelFilter.Warning = false;
                // SetColumnChecked copies into ColumnStatus which columns have an active filter.
                view.SetColumnChecked(filter);
                var columns = Enumerable.Range(0, view.Columns.Count).Select(i => view.ColumnStatus.Single(s => s.ColumnIndex == i)).ToList();
                Assert.Equal(7, columns.Count);
                Assert.All(columns, s => Assert.Equal(State.True, s.SplitButton));
                // Only the level column (0) and the model column (3) are marked, matching the two
                // filters changed above.
                Assert.Equal(new[] { State.True, State.False, State.False, State.True, State.False, State.False, State.False }, columns.Select(s => s.Checked).ToArray());

                filter.ClearFilter();
                view.SetColumnChecked(filter);
                // The statuses gathered before the second call now read as cleared, so
                // SetColumnChecked updates the existing status objects in place.
                Assert.All(columns, s => Assert.Equal(new[] { State.True, State.False }, new[] { s.SplitButton, s.Checked }));

                view.SetSortStatus(ModelColumn, SortOrder.Descending);
                Assert.Equal(new object[] { ModelColumn, SortOrder.Descending }, new object[] { view.SortMarkerColumn, view.SortMarkerOrder });

                // Saved widths are applied, a column without one gets its share of the list width.
                view.ColumnsWidth = new ColumnsWidth { ColumnWidth_Level = 60, ColumnWidth_TimeStamp = 130, ColumnWidth_EventType = 90 };
                // Message has no saved width, so it gets a share of the 800-pixel width, which
                // comes to 160 here.
                Assert.Equal(160, view.ColumnsWidth.ColumnWidth_Message);
                Assert.Equal(0, view.Column_PointX(LevelColumn));
                // A column's X position is the sum of the widths before it: 60 + 130 + 90 = 280
                // for Model.
                Assert.Equal(60 + 130 + 90, view.Column_PointX(ModelColumn));
                view.Columns[HostColumn].DisplayIndex = 0;
                // Column_PointX follows display order. Moving Host to the front adds its width to
                // Model's position.
                Assert.Equal(60 + 130 + 90 + view.Columns[HostColumn].Width, view.Column_PointX(ModelColumn));
            }
        }
    }
}
