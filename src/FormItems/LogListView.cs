/*
 * A virtual-mode list view of parsed log entries. Reload copies the entries into _logList, sorts
 * them into _displayList and sets VirtualListSize, so that OnRetrieveVirtualItem builds each row
 * only when the control asks for it. Columns come from CreateColumnList, and each header's Tag
 * keeps its LogListColumns value, so every method maps a column position back to its meaning
 * through that Tag rather than through a fixed index. Clicking a header toggles the sort and
 * rebuilds _displayList from _logList. LogListView_Grep overrides the column list to add a leading
 * file-name column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

namespace LogViewer.FormItems
{
    public class LogListView : Win7_ListView
    {
        public const int COLUMN_DEFAULT_HEIGHT = 23;

        /// <summary>
        /// Entries as passed to Reload. Sorting never reorders this list; it only produces a new
        /// _displayList from it.
        /// </summary>
        protected List<LogInfo> _logList = new List<LogInfo>();
        /// <summary>
        /// The rows the view reads by index in OnRetrieveVirtualItem; its Count must match
        /// VirtualListSize.
        /// </summary>
        protected List<LogInfo> _displayList = new List<LogInfo>();

        protected SortOrder _sortOrder;
        protected int _sortIndex;

        /// <summary>
        /// Returns the live list, not a copy, so changes made by a caller show in the view.
        /// </summary>
        public List<LogInfo> DisplayList
        {
            get
            {
                return _displayList;
            }
        }

        public List<LogInfo> LogList
        {
            get
            {
                return _logList;
            }
        }

        /// <summary>
        /// Hidden from designer serialization because the value is computed from the current
        /// headers on every get and applied to them on every set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnsWidth ColumnsWidth
        {
            get
            {
                return GetColumnsWidth();
            }
            set
            {
                SetColumnsWidth(value);
            }
        }

        /// <summary>
        /// Setting the index or order only moves the header marker; rows are re-sorted on the next
        /// Reload or header click.
        /// </summary>
        public int SortIndex
        {
            get
            {
                return _sortIndex;
            }

            set
            {
                _sortIndex = value;
                SetSortMarker(_sortIndex, _sortOrder);
            }
        }

        public SortOrder SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
                SetSortMarker(_sortIndex, _sortOrder);
            }
        }

        /// <summary>
        /// Starts with no sort, then CreateColumns makes the timestamp column the descending
        /// default: index 1 with the default list, index 2 in LogListView_Grep. CreateColumnList is
        /// virtual and called from here, so a subclass override runs before that subclass's own
        /// constructor body.
        /// </summary>
        public LogListView()
        {
            this.View = System.Windows.Forms.View.Details;
            this.DoubleBuffered = true;
            this.VirtualMode = true;
            this.FullRowSelect = true;
            this.MultiSelect = true;

            _sortIndex = -1;
            _sortOrder = SortOrder.None;
            CreateColumns();
        }

        /// <summary>
        /// Stored in each ColumnHeader.Tag to name what the column shows.
        /// </summary>
        protected enum LogListColumns
        {
            FileName = 0,
            Level,
            Timestamp,
            EventType,
            Model,
            Ethernet,
            Hostname,
            Message,
        }

        /// <summary>
        /// The list order is the on-screen column order; the first entry becomes the item text and
        /// the rest become subitems.
        /// </summary>
        protected virtual List<LogListColumns> CreateColumnList()
        {
            return new List<LogListColumns>()
            {
                LogListColumns.Level,
                LogListColumns.Timestamp,
                LogListColumns.EventType,
                LogListColumns.Model,
                LogListColumns.Ethernet,
                LogListColumns.Hostname,
                LogListColumns.Message,
            };

        }

        /// <summary>
        /// Builds one row for the current columns, with the level icon and the entry kept in Tag.
        /// An entry whose EventType is None gets empty text in every column.
        /// </summary>
        protected ListViewItem CreateListViewItem(LogInfo info)
        {
            var item = new ListViewItem();

            item.ImageIndex = GetImageIndex(info.Level);
            item.Tag = info;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                // Every header added by CreateColumns carries a LogListColumns in Tag, so this
                // cast holds for those columns.
                LogListColumns column = (LogListColumns)this.Columns[i].Tag;
                string text = null;
                if (info.EventType == EventNumber.None)
                {
                    text = "";
                }
                else
                {
                    switch (column)
                    {
                        case LogListColumns.FileName:
                            text = info.FileName;
                            break;
                        case LogListColumns.Level:
                            text = info.GetString_Level();
                            break;
                        case LogListColumns.Timestamp:
                            text = info.GetString_TimeStamp();
                            break;
                        case LogListColumns.EventType:
                            text = info.GetString_EventType();
                            break;
                        case LogListColumns.Model:
                            text = info.GetString_Model();
                            break;
                        case LogListColumns.Ethernet:
                            text = info.GetString_EthernetAddr();
                            break;
                        case LogListColumns.Hostname:
                            text = info.GetString_HostName();
                            break;
                        case LogListColumns.Message:
                            text = info.GetString_Message();
                            break;
                        default:
                            text = "";
                            break;
                    }
                }
                // A ListViewItem's own Text is column 0, so only the later columns are added as
                // subitems, in column order.
                if (i == 0)
                    item.Text = text;
                else
                    item.SubItems.Add(text);
            }
            return item;
        }

        protected void CreateColumns()
        {
            var columnList = CreateColumnList();

            foreach (var column in columnList)
            {
                // Read before Add, so idx is the index the new header will get.
                int idx = this.Columns.Count;
                var header = new ColumnHeader();
                header.Tag = column;
                switch (column)
                {
                    case LogListColumns.FileName:
                        header.Text = Properties.Resources.Column_FileName;
                        break;
                    case LogListColumns.Level:
                        header.Text = Properties.Resources.Column_Level;
                        // Records this column's position in the inherited iconIndex.
                        iconIndex = idx;
                        break;
                    case LogListColumns.Timestamp:
                        header.Text = Properties.Resources.Column_TimeStamp;
                        // The timestamp column is the default sort, newest first.
                        _sortIndex = idx;
                        _sortOrder = SortOrder.Descending;
                        break;
                    case LogListColumns.EventType:
                        header.Text = Properties.Resources.Column_EventType;
                        break;
                    case LogListColumns.Model:
                        header.Text = Properties.Resources.Column_Model;
                        break;
                    case LogListColumns.Ethernet:
                        header.Text = Properties.Resources.Column_EthernetAddr;
                        break;
                    case LogListColumns.Hostname:
                        header.Text = Properties.Resources.Column_HostName;
                        break;
                    case LogListColumns.Message:
                        header.Text = Properties.Resources.Column_Message;
                        break;
                    default:
                        header.Text = Properties.Resources.Unknown;
                        break;
                }
                this.Columns.Add(header);
                // Every column gets a header dropdown through the inherited helper.
                this.SetHeaderDropdown(idx, true);

            }
        }

        /// <summary>
        /// Reads each header's width into the ColumnsWidth field its Tag selects. Fields for
        /// columns this view lacks, such as the path in the plain view, keep the values a new
        /// ColumnsWidth starts with.
        /// </summary>
        protected ColumnsWidth GetColumnsWidth()
        {
            var widthSet = new ColumnsWidth();

            for (int i = 0; i < this.Columns.Count; i++)
            {
                var header = this.Columns[i];
                var column = (LogListColumns)header.Tag;
                switch (column)
                {
                    case LogListColumns.FileName:
                        widthSet.ColumnWidth_Path = header.Width;
                        break;
                    case LogListColumns.Level:
                        widthSet.ColumnWidth_Level = header.Width;
                        break;
                    case LogListColumns.Timestamp:
                        widthSet.ColumnWidth_TimeStamp = header.Width;
                        break;
                    case LogListColumns.EventType:
                        widthSet.ColumnWidth_EventType = header.Width;
                        break;
                    case LogListColumns.Model:
                        widthSet.ColumnWidth_Model = header.Width;
                        break;
                    case LogListColumns.Ethernet:
                        widthSet.ColumnWidth_EthernetAddress = header.Width;
                        break;
                    case LogListColumns.Hostname:
                        widthSet.ColumnWidth_HostName = header.Width;
                        break;
                    case LogListColumns.Message:
                        widthSet.ColumnWidth_Message = header.Width;
                        break;
                    default:
                        break;
                }
            }
            return widthSet;
        }

        /// <summary>
        /// A negative stored width means no saved value, so the column gets a fixed share of the
        /// control's current width. For example, with Width 1000 and no saved message width, the
        /// message column becomes 200. The default shares add up to 0.99 without the file-name
        /// column and 1.10 with it.
        /// </summary>
        protected void SetColumnsWidth(ColumnsWidth widthSet)
        {
            var viewWidth = this.Width;

            for (int i = 0; i < this.Columns.Count; i++)
            {
                var header = this.Columns[i];
                var column = (LogListColumns)header.Tag;

                switch (column)
                {
                    case LogListColumns.FileName:
                        header.Width = (widthSet.ColumnWidth_Path >= 0) ? widthSet.ColumnWidth_Path : (int)(viewWidth * 0.11);
                        break;
                    case LogListColumns.Level:
                        header.Width = (widthSet.ColumnWidth_Level >= 0) ? widthSet.ColumnWidth_Level : (int)(viewWidth * 0.09);
                        break;
                    case LogListColumns.Timestamp:
                        header.Width = (widthSet.ColumnWidth_TimeStamp >= 0) ? widthSet.ColumnWidth_TimeStamp : (int)(viewWidth * 0.12);
                        break;
                    case LogListColumns.EventType:
                        header.Width = (widthSet.ColumnWidth_EventType >= 0) ? widthSet.ColumnWidth_EventType : (int)(viewWidth * 0.13);
                        break;
                    case LogListColumns.Model:
                        header.Width = (widthSet.ColumnWidth_Model >= 0) ? widthSet.ColumnWidth_Model : (int)(viewWidth * 0.15);
                        break;
                    case LogListColumns.Ethernet:
                        header.Width = (widthSet.ColumnWidth_EthernetAddress >= 0) ? widthSet.ColumnWidth_EthernetAddress : (int)(viewWidth * 0.18);
                        break;
                    case LogListColumns.Hostname:
                        header.Width = (widthSet.ColumnWidth_HostName >= 0) ? widthSet.ColumnWidth_HostName : (int)(viewWidth * 0.12);
                        break;
                    case LogListColumns.Message:
                        header.Width = (widthSet.ColumnWidth_Message >= 0) ? widthSet.ColumnWidth_Message : (int)(viewWidth * 0.2);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors each column's filter state onto its header check mark, picking the filter by the
        /// column's Tag.
        /// </summary>
        public void SetColumnChecked(Filter.FilterManager filter)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                var header = this.Columns[i];
                LogListColumns column = (LogListColumns)header.Tag;
                switch (column)
                {
                    case LogListColumns.FileName:
                        SetCheckStatus(i, filter.FileNameFilter.Filtering);
                        break;
                    case LogListColumns.Level:
                        SetCheckStatus(i, filter.LevelFilter.Filtering);
                        break;
                    case LogListColumns.Timestamp:
                        SetCheckStatus(i, filter.TimeStampFilter.Filtering);
                        break;
                    case LogListColumns.EventType:
                        SetCheckStatus(i, filter.EventTypeFilter.Filtering);
                        break;
                    case LogListColumns.Model:
                        SetCheckStatus(i, filter.ModelFilter.Filtering);
                        break;
                    case LogListColumns.Ethernet:
                        SetCheckStatus(i, filter.EthernetAddressFilter.Filtering);
                        break;
                    case LogListColumns.Hostname:
                        SetCheckStatus(i, filter.HostNameFilter.Filtering);
                        break;
                    case LogListColumns.Message:
                        SetCheckStatus(i, filter.MessageFilter.Filtering);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Restores a sort state without re-sorting the rows.
        /// </summary>
        public void SetSortStatus(int index, SortOrder order)
        {
            _sortIndex = index;
            _sortOrder = order;
            SetSortMarker(_sortIndex, order);
        }

        /// <summary>
        /// Groups levels into three icons: 0 for errors and the more severe syslog levels, 1 for
        /// warnings and syslog notice, 2 for information and syslog debug. Anything else gets -1,
        /// which shows no image.
        /// </summary>
        protected int GetImageIndex(Level level)
        {
            switch (level)
            {
                case Level.Error:
                case Level.SyslogEmergency:
                case Level.SyslogAlert:
                case Level.SyslogCritical:
                case Level.SyslogError:
                    return 0;
                case Level.Warning:
                case Level.SyslogWarning:
                case Level.SyslogNotice:
                    return 1;
                case Level.Information:
                case Level.SyslogInformation:
                case Level.SyslogDebug:
                    return 2;
                default:
                    return -1;
            }
        }

        private void SortItems()
        {
            // With no sort column yet, falls back to the timestamp column's position in this
            // view's column list.
            if (_sortIndex < 0)
            {
                var columnList = CreateColumnList();
                _sortIndex = columnList.IndexOf(LogListColumns.Timestamp);
            }

            // A missing order becomes descending, so Reload always yields a sorted list.
            if (_sortOrder == SortOrder.None)
            {
                _sortOrder = SortOrder.Descending;
            }


            // _sortIndex is a column position, so its Tag gives the key to sort by.
            var column = (LogListColumns)(this.Columns[_sortIndex].Tag);

            IOrderedEnumerable<LogInfo> orderedList = null;
            switch (column)
            {
                case LogListColumns.FileName:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.FileName);
                    break;
                case LogListColumns.Level:
                    // Levels are compared by the value ConvertSyslogLevel returns, not by the raw
                    // level.
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.Level.ConvertSyslogLevel());
                    break;
                case LogListColumns.Timestamp:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.TimeStamp);
                    break;
                case LogListColumns.EventType:
                    // This and the following columns sort by the same text the column shows.
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.GetString_EventType());
                    break;
                case LogListColumns.Model:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.GetString_Model());
                    break;
                case LogListColumns.Ethernet:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.GetString_EthernetAddr());
                    break;
                case LogListColumns.Hostname:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.GetString_HostName());
                    break;
                case LogListColumns.Message:
                    orderedList = _logList.OrderBy(_sortOrder, logInfo => logInfo.GetString_Message());
                    break;
                default:
                    break;
            }
            // orderedList stays null for an unknown column enum, and this constructor would then
            // throw.
            _displayList = new List<LogInfo>(orderedList);
        }

        /// <summary>
        /// Copies the given list, so later changes to the caller's list do not reach the view, then
        /// sorts with the current column and order.
        /// </summary>
        public void Reload(List<LogInfo> infoList)
        {
            _logList = new List<LogInfo>(infoList);
            _displayList = new List<LogInfo>(_logList);

            SortItems();

            // The virtual size is set from the new display list before Refresh, so the control
            // asks only for rows that exist.
            this.VirtualListSize = _displayList.Count;

            this.Refresh();
        }
        /// <summary>
        /// Adds a default-constructed LogInfo to the display list only. _logList is unchanged, so
        /// the next sort or Reload drops it.
        /// </summary>
        public void CreateDummyItem()
        {
            _displayList.Add(new LogInfo());
            this.VirtualListSize = _displayList.Count;
            this.Refresh();
        }
        /// <summary>
        /// Clears the whole display list, not only the dummy row, and does not call Refresh;
        /// _logList still holds the loaded entries.
        /// </summary>
        public void DeleteDummyItem()
        {
            _displayList.Clear();
            this.VirtualListSize = _displayList.Count;
        }

        /// <summary>
        /// A different column starts ascending; the same column flips between ascending and
        /// descending. For example, with the default newest-first timestamp sort, a click on that
        /// column gives Ascending, and a click on Level after that gives Ascending on Level.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (_sortIndex != e.Column)
            {
                _sortOrder = SortOrder.Ascending;
            }
            else if (_sortOrder == SortOrder.Ascending)
            {
                _sortOrder = SortOrder.Descending;
            }
            else
            {
                _sortOrder = SortOrder.Ascending;
            }
            _sortIndex = e.Column;
            // The marker is set before sorting, and base.OnColumnClick runs last, after the rows
            // are already in the new order.
            SetSortMarker(_sortIndex, _sortOrder);
            SortItems();
            // The sorted list replaces the display list, so the list size follows it.
            this.VirtualListSize = _displayList.Count;

            this.Refresh();

            base.OnColumnClick(e);
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            // An index at or past the end of the list gets no item.
            if (_displayList.Count <= e.ItemIndex)
            {
                return;
            }
            // Only builds a row when the event carries none yet.
            if (e.Item == null)
            {
                e.Item = CreateListViewItem(_displayList[e.ItemIndex]);
            }
        }

    }

    /// <summary>
    /// Same view with FileName as the first column, which moves the default timestamp sort column
    /// to index 2.
    /// </summary>
    class LogListView_Grep : LogListView
    {
        public LogListView_Grep()
        {
        }

        protected override List<LogListColumns> CreateColumnList()
        {
            return new List<LogListColumns>()
            {
                LogListColumns.FileName,
                LogListColumns.Level,
                LogListColumns.Timestamp,
                LogListColumns.EventType,
                LogListColumns.Model,
                LogListColumns.Ethernet,
                LogListColumns.Hostname,
                LogListColumns.Message,
            };
        }
    }

}
