/*
 * Owner-draws the subitems of a list view, laying a half-transparent vertical gradient over
 * selected rows whose colors switch between a blue set while the control has focus and a grey set
 * after it loses it. Each subitem is painted in order: its bounds are cleared to the back color,
 * the selection gradient goes on top, the row's small icon is drawn in the column given by
 * iconIndex, and then the text is drawn, cut short with an ellipsis when it is too wide for its
 * column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Draw = System.Drawing;
using Drawing2D = System.Drawing.Drawing2D;

namespace LogViewer
{
    public class Win7_ListView : SpritButtonListView
    {
        /// <summary>
        /// The three Current colors are the ones OnDrawSubItem paints with; the constructor and the
        /// focus handlers copy one of the two sets below into them.
        /// </summary>
        private Draw.Color SelectedColor_Current_Border;
        private Draw.Color SelectedColor_Current_Up;
        private Draw.Color SelectedColor_Current_Down;
        /// <summary>
        /// Alpha 128 makes each selection color half transparent, so the back color filled first
        /// shows through the gradient.
        /// </summary>
        private Draw.Color SelectedColor_Focused_Border = Draw.Color.FromArgb(128, Draw.Color.FromArgb(125, 162, 206));
        private Draw.Color SelectedColor_Focused_Up = Draw.Color.FromArgb(128, Draw.Color.FromArgb(220, 235, 252));
        private Draw.Color SelectedColor_Focused_Down = Draw.Color.FromArgb(128, Draw.Color.FromArgb(193, 219, 252));

        private Draw.Color SelectedColor_UnFocused_Border = Draw.Color.FromArgb(128, Draw.Color.FromArgb(217, 217, 217));
        private Draw.Color SelectedColor_UnFocused_Up = Draw.Color.FromArgb(128, Draw.Color.FromArgb(248, 248, 248));
        private Draw.Color SelectedColor_UnFocused_Down = Draw.Color.FromArgb(128, Draw.Color.FromArgb(229, 229, 229));

        /// <summary>
        /// Column that gets the row icon and whose width for text is reduced by the icon width; 0
        /// is the first column.
        /// </summary>
        protected Int32 iconIndex = 0;


        public Win7_ListView()
            : base()
        {
            SelectedColor_Current_Border = SelectedColor_Focused_Border;
            SelectedColor_Current_Up = SelectedColor_Focused_Up;
            SelectedColor_Current_Down = SelectedColor_Focused_Down;

            // OwnerDraw must be on for the DrawSubItem and DrawColumnHeader overrides to be
            // raised.
            this.OwnerDraw = true;
        }



        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // SpritButtonListView draws the header itself and clears DrawDefault again.
            e.DrawDefault = true;

            base.OnDrawColumnHeader(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Selected rows switch to the grey set so the selection still shows, more faintly,
            // while another control has focus.
            SelectedColor_Current_Border = SelectedColor_UnFocused_Border;
            SelectedColor_Current_Up = SelectedColor_UnFocused_Up;
            SelectedColor_Current_Down = SelectedColor_UnFocused_Down;

            base.OnLostFocus(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            SelectedColor_Current_Border = SelectedColor_Focused_Border;
            SelectedColor_Current_Up = SelectedColor_Focused_Up;
            SelectedColor_Current_Down = SelectedColor_Focused_Down;

            base.OnGotFocus(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            String itemText = e.SubItem.Text;
            Color fontColor = Draw.Color.Black;
            Color backColor = Draw.Color.Transparent;

            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }

            if (e.Item.Selected == true)
            {
                // The gradient spans each subitem's own bounds from top to bottom, so every cell
                // of a selected row gets the same fill.
                using (Drawing2D.LinearGradientBrush selectionBrush = new Drawing2D.LinearGradientBrush(
                                            e.Bounds,
                                            SelectedColor_Current_Up,
                                            SelectedColor_Current_Down,
                                            Drawing2D.LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(selectionBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }
            }

            Int32 icon_Width = 0;

            if (this.SmallImageList != null && e.Item.ImageIndex >= 0 &&
                e.ColumnIndex == iconIndex)
            {
                Image image = this.SmallImageList.Images[e.Item.ImageIndex];
                icon_Width = image.Width;

                // Centers the icon vertically; a 20-pixel row and a 16-pixel image give iconY = 2,
                // and an image taller than the row is clamped to the top edge.
                Int32 iconY = (e.Bounds.Height - image.Height) / 2;

                if (iconY < 0)
                {
                    iconY = 0;
                }

                // The image is drawn at 16 by 16 whatever its size, while icon_Width, which shifts
                // the text right, takes its actual width.
                e.Graphics.DrawImage(image, e.Bounds.X, e.Bounds.Y + iconY, 16, 16);

                image.Dispose();
            }

            Size textSize = Utilities.Get_StringHeight(e.Graphics, itemText, this.Font);

            // When the text is taller than the row, padY stays negative and is not halved: a
            // 17-pixel row with 20-pixel text gives -3, while a 20-pixel row with 14-pixel text
            // gives 3.
            Int32 padY = e.Bounds.Height - textSize.Height;

            if (padY > 0)
            {
                padY /= 2;
            }

            Draw.Rectangle itemRectangle = new Draw.Rectangle();
            itemRectangle.X = icon_Width + e.Bounds.X;
            itemRectangle.Y = e.Bounds.Y + padY;
            itemRectangle.Width = e.Bounds.Width;
            itemRectangle.Height = e.Bounds.Height;

            itemText = Get_ItemText(itemText, e.ColumnIndex, e.Bounds.Location);

            TextRenderer.DrawText(e.Graphics, itemText, this.Font, itemRectangle, fontColor, backColor, TextFormatFlags.Default);
        }



        private String Get_ItemText(String str, Int32 index, Point point)
        {
            // A one-character string is returned as it is, since shortening never keeps fewer than
            // one character anyway.
            if (str.Length == 1)
            {
                return str;
            }

            Int32 colWidth = this.Columns[index].Width;

            // The icon column loses the icon's width, so text is measured against the space left
            // beside it. Without an image list there is no icon, and the font gives the height.
            if (index == iconIndex && SmallImageList != null)
            {
                // The icon column loses the icon width, so only the space beside the icon counts.
                colWidth -= SmallImageList.ImageSize.Width;
            }

            Int32 OverNum = Utilities.Get_OverNum(str, this.Font,
                            new Size(colWidth, (SmallImageList != null) ? SmallImageList.ImageSize.Height : this.Font.Height), point);

            if (OverNum <= 0)
            {
                return str;
            }

            // For a 20-character string and OverNum 5, showLength is 14, so the first 14
            // characters are kept and "..." appended.
            Int32 showLength = str.Length - (OverNum + 1);

            // Holding showLength at 1 or more means Remove always keeps at least the first
            // character before the ellipsis.
            if (showLength <= 0)
            {
                showLength = 1;
            }

            return str.Remove(showLength) + "...";
        }
    }
}
