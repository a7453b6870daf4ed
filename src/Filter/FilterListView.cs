/*
 * A details-mode list view with its header hidden and a single column whose width is copied from
 * the control's width once, at construction.
 */
using System.Windows.Forms;

namespace LogViewer.Filter
{
    public class FilterListView : ListView
    {
        public FilterListView()
            : base()
        {
            this.View = View.Details;
            this.HeaderStyle = ColumnHeaderStyle.None;
            Create_Header();
        }

        private void Create_Header()
        {
            var header = new ColumnHeader();
            header.Width = this.Width;
            this.Columns.Add(header);
        }
    }
}
