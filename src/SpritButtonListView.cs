/*
 * List view that paints its own column headers and intercepts header clicks. Setters record
 * per-column dropdown and filter state and the sort mark, then repaint. OnDrawColumnHeader draws
 * text, sort triangle and dropdown button and remembers each header rectangle. PreFilterMessage,
 * registered while the window handle exists, uses those rectangles to spot presses on a dropdown
 * button, swallows them so the header does not sort, and raises HeaderDropdown on a matching
 * release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LogViewer
{
    /// <summary>
    /// ヘッダにドロップダウンボタン、フィルタマーク、ソートマークを持つリストビュー
    /// </summary>
    /// <remarks>
    /// The header is drawn here (OwnerDraw) and its clicks are taken through an application message
    /// filter, so it works where the header is a managed control (Mono) as well as a native one.
    /// </remarks>
    public class SpritButtonListView : ListView, IMessageFilter
    {
        /// <summary>ヘッダドロップダウンイベントの引数</summary>
        public class HeaderDropdownArgs : EventArgs
        {
            /// <summary>列のインデックス</summary>
            public int Column { get; private set; }

            public HeaderDropdownArgs(int column)
            {
                Column = column;
            }
        }

        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        /// <summary>ドロップダウンボタンの幅</summary>
        private const int DROPDOWN_WIDTH = 14;

        /// <summary>列ごとのドロップダウン、フィルタの状態</summary>
        internal readonly ColumnStatusCollection ColumnStatus = new ColumnStatusCollection();
        /// <summary>ソートマークを表示する列</summary>
        internal int SortMarkerColumn = -1;
        /// <summary>ソートマークの向き</summary>
        internal SortOrder SortMarkerOrder = SortOrder.None;

        /// <summary>描画されたヘッダの位置 (リストのクライアント座標)</summary>
        private readonly Dictionary<int, Rectangle> _headerBounds = new Dictionary<int, Rectangle>();
        /// <summary>押下中のドロップダウンの列</summary>
        private int _pressedDropdown = -1;

        /// <summary>ヘッダのドロップダウンが押された</summary>
        public event EventHandler<HeaderDropdownArgs> HeaderDropdown;

        public SpritButtonListView()
            : base()
        {
            // Needed for OnDrawColumnHeader to run at all.
            this.OwnerDraw = true;
        }

        /// <summary>列にドロップダウンボタンを付ける</summary>
        public void SetHeaderDropdown(int column, bool enable)
        {
            ColumnStatus.AddInfo(new ColumnStatus() { ColumnIndex = column, SplitButton = enable ? State.True : State.False });
            // Passing true also repaints child windows, which is where the header is, so the new
            // state shows at once.
            Invalidate(true);
        }

        /// <summary>列のフィルタマークを設定する</summary>
        public void SetCheckStatus(int column, bool check)
        {
            ColumnStatus.AddInfo(new ColumnStatus() { ColumnIndex = column, Checked = check ? State.True : State.False });
            Invalidate(true);
        }

        /// <summary>ソートマークを設定する (他の列のマークは消える)</summary>
        public void SetSortMarker(int column, SortOrder order)
        {
            SortMarkerColumn = column;
            SortMarkerOrder = order;
            Invalidate(true);
        }

        /// <summary>列の左端のX座標 (表示順で前にある列の幅の合計)</summary>
        public int Column_PointX(int column)
        {
            int displayIndex = Columns[column].DisplayIndex;
            // Sums the widths of columns shown left of this one, so reordered columns are
            // respected; e.g. widths 50, 80, 60 in display order put the third at 130.
            return Columns.Cast<ColumnHeader>().Where(header => header.DisplayIndex < displayIndex).Sum(header => header.Width);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Saved for hit testing in PreFilterMessage; entries are overwritten on repaint but
            // never removed, hence the Columns.Count check there.
            _headerBounds[e.ColumnIndex] = e.Bounds;
            ColumnStatus status = ColumnStatus.FirstOrDefault(s => s.ColumnIndex == e.ColumnIndex) ?? new ColumnStatus();

            e.DrawBackground();
            // Leaves 4 px left padding and two DROPDOWN_WIDTH slots on the right for sort mark and
            // button; e.g. width 100 gives 100 - 4 - 28 = 68 px, clamped at 0 for narrow columns.
            Rectangle textBounds = new Rectangle(e.Bounds.X + 4, e.Bounds.Y, Math.Max(0, e.Bounds.Width - 4 - DROPDOWN_WIDTH * 2), e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, textBounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            int midY = e.Bounds.Y + e.Bounds.Height / 2;
            // ソートマーク (昇順は上向き、降順は下向きの三角形)
            if (SortMarkerColumn == e.ColumnIndex && SortMarkerOrder != SortOrder.None)
            {
                // Sits in the left slot: with Right = 200, x = 175 and the 8 px triangle spans 175
                // to 183, clear of the button starting at 186.
                int x = e.Bounds.Right - DROPDOWN_WIDTH * 2 + 3;
                Point[] mark = (SortMarkerOrder == SortOrder.Ascending)
                    ? new[] { new Point(x, midY + 2), new Point(x + 8, midY + 2), new Point(x + 4, midY - 3) }
                    : new[] { new Point(x, midY - 2), new Point(x + 8, midY - 2), new Point(x + 4, midY + 3) };
                e.Graphics.FillPolygon(Brushes.DimGray, mark);
            }
            if (status.SplitButton == State.True)
            {
                // ドロップダウンボタン (フィルタ中は塗りつぶした枠で示す)
                Rectangle button = new Rectangle(e.Bounds.Right - DROPDOWN_WIDTH, e.Bounds.Y + 1, DROPDOWN_WIDTH - 1, e.Bounds.Height - 3);
                // A filtered column gets a filled, outlined button; otherwise only a separator
                // line at the button's left edge is drawn.
                if (status.Checked == State.True)
                {
                    e.Graphics.FillRectangle(Brushes.LightSkyBlue, button);
                    e.Graphics.DrawRectangle(Pens.SteelBlue, button);
                }
                else
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, button.X, button.Y + 2, button.X, button.Bottom - 2);
                }
                int x = button.X + 3;
                e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(x, midY - 2), new Point(x + 8, midY - 2), new Point(x + 4, midY + 2) });
            }
            e.DrawDefault = false;
        }

        /// <summary>
        /// ヘッダへのマウス押下を見て、ドロップダウンボタン上なら列のクリック(ソート)にせず HeaderDropdown を発生させる
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // The filter sees every message of the application, so anything other than a left
            // button press or release on this list's header passes through.
            if ((m.Msg != WM_LBUTTONDOWN && m.Msg != WM_LBUTTONUP) || !IsHeaderHandle(m.HWnd))
            {
                return false;
            }
            // Converted to list client coordinates, the same space as the saved header rectangles.
            Point point = PointToClient(Control.MousePosition);
            int column = -1;
            foreach (KeyValuePair<int, Rectangle> bounds in _headerBounds)
            {
                ColumnStatus status = ColumnStatus.FirstOrDefault(s => s.ColumnIndex == bounds.Key);
                // A hit needs a column that still exists, has a dropdown, and contains the point
                // within the rightmost DROPDOWN_WIDTH pixels of its header.
                if (bounds.Key < Columns.Count && status != null && status.SplitButton == State.True
                    && bounds.Value.Contains(point) && point.X >= bounds.Value.Right - DROPDOWN_WIDTH)
                {
                    column = bounds.Key;
                }
            }
            if (m.Msg == WM_LBUTTONDOWN)
            {
                _pressedDropdown = column;
                // True swallows the press, so the header never treats it as a column click.
                return column >= 0;
            }
            // 押下と同じボタンで離された時だけドロップダウンとする
            bool pressed = (_pressedDropdown >= 0);
            if (pressed && column == _pressedDropdown && HeaderDropdown != null)
            {
                HeaderDropdown(this, new HeaderDropdownArgs(column));
            }
            _pressedDropdown = -1;
            // The release is swallowed whenever the press was, even off the button, so the header
            // never gets a release without its press.
            return pressed;
        }

        /// <summary>
        /// ウインドウがこのリストのヘッダか (Mono: 上端に置かれた子コントロール、Windows: ネイティブの子ウインドウ)
        /// </summary>
        private bool IsHeaderHandle(IntPtr hWnd)
        {
            // Reading Handle before creation would create it, and the list's own window is not its
            // header.
            if (!IsHandleCreated || hWnd == Handle)
            {
                return false;
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                // A native header has no control of its own, so it counts when the control owning
                // it is this list.
                return Control.FromChildHandle(hWnd) == this;
            }
            // A managed header is recognised as a child at the top-left corner that is shorter
            // than the list.
            return control.Parent == this && control.Top == 0 && control.Left == 0 && control.Height < ClientSize.Height;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Paired with removal in OnHandleDestroyed, this keeps exactly one registration even
            // when the handle is re-created.
            Application.AddMessageFilter(this);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }
    }
}
