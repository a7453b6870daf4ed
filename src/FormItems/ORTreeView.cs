/*
 * Tree view that paints every node itself and keeps the tree expanded, with top-level nodes acting
 * as unselectable headings and deeper nodes as the selectable rows. WndProc swallows clicks on
 * headings or empty space, and OnKeyDown sends arrow keys that would leave a group to a child of
 * another group. The focus handlers swap the gradient pair that OnDrawNode reads for the selected
 * row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LogViewer.FormItems {
	public class ORTreeView : TreeView {
		public const int WM_LBUTTONDOWN = 0x0201; // 513 = Left Mouse Button Down
		/// <summary>
		/// The pair OnDrawNode paints the selected row with; the focus handlers copy the focused or
		/// unfocused pair into these.
		/// </summary>
		private Color SelectedColor_Current_Up;
		private Color SelectedColor_Current_Down;
		/// <summary>
		/// Alpha 128 makes every selection gradient half transparent over the BackColor fill drawn
		/// beneath it.
		/// </summary>
		private Color SelectedColor_Focused_Up = Color.FromArgb(128, Color.FromArgb(220, 235, 252));
		private Color SelectedColor_Focused_Down = Color.FromArgb(128, Color.FromArgb(193, 220, 252));
		private Color SelectedColor_UnFocused_Up = Color.FromArgb(128, Color.FromArgb(250, 250, 251));
		private Color SelectedColor_UnFocused_Down = Color.FromArgb(128, Color.FromArgb(229, 229, 229));


		public ORTreeView() {
			this.SelectedColor_Current_Up = this.SelectedColor_Focused_Up;
			this.SelectedColor_Current_Down = this.SelectedColor_Focused_Down;

			// OwnerDrawAll leaves all node painting to OnDrawNode, which draws no expand glyphs or
			// lines.
			this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
			this.HideSelection = true;
		}

		#region override

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
			// Every collapse is refused, so no node can hide its children.
			e.Cancel = true;	// 折りたたみ動作のキャンセル設定

			base.OnBeforeCollapse(e);
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e) {
			if(e.Node.Level == 0) {
				// 項目選択のキャンセル設定
				e.Cancel = true;
			}

			base.OnBeforeSelect(e);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			TreeNode tn = this.SelectedNode;
			// pi is the parent's index among root nodes and ci the node's index within that
			// parent.
			if(tn != null && tn.Parent != null) {		// SelectedNodeがNullの場合の対応
				TreeNode parent = tn.Parent;
				int pi = parent.Index;
				int ci = tn.Index;

				if(e.KeyCode == Keys.Up) {				// 上キーの場合
					// Example: with the first child of root 3 selected, Up selects the last child
					// of root 1; pi > 1 keeps pi - 2 at 0 or above, and an empty target leaves the
					// key to default handling.
					if(ci == 0 && pi > 1) {
						TreeNode tmpTn = this.Nodes[pi - 2];
						if(tmpTn.Nodes.Count > 0) {
							this.SelectedNode = tmpTn.Nodes[tmpTn.Nodes.Count - 1];
							e.Handled = true;
						}
					}
				} else if(e.KeyCode == Keys.Down) {		// 下キーの場合
					// Mirror of Up: from the last child of root 1, Down selects the first child of
					// root 3; the bound keeps pi + 2 inside Nodes.
					if((ci == parent.Nodes.Count - 1) && (pi < this.Nodes.Count - 2)) {
						TreeNode tmpTn = this.Nodes[pi + 2];
						if(tmpTn.Nodes.Count > 0) {
							this.SelectedNode = tmpTn.Nodes[0];
							e.Handled = true;
						}
					}
				}
			}

			base.OnKeyDown(e);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e) {
			Graphics g = e.Graphics;
			Color fontColor = Color.Black;

			Color fontBackColor = Color.Transparent;

			// 背景を背景色で塗りつぶし
			using(SolidBrush backBrush = new SolidBrush(this.BackColor)) {
				g.FillRectangle(backBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
			}

			// 選択ノードの場合、背景を塗りつぶし
			if(e.Node.IsSelected) {
				using(LinearGradientBrush backBrushS = new LinearGradientBrush(e.Bounds, this.SelectedColor_Current_Up, this.SelectedColor_Current_Down, LinearGradientMode.Vertical)) {
					g.FillRectangle(backBrushS, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
				}
			}

			// Each level adds one Indent: with Indent 19 a level-2 node starts 38 pixels right of
			// e.Bounds.X.
			int indent = this.Indent * e.Node.Level;

			int imgWidth = 0;
			// The image is drawn only when ImageIndex names an existing entry; otherwise imgWidth
			// stays 0 and text starts at the indent.
			if(this.ImageList != null && this.ImageList.Images.Count > 0 && this.ImageList.Images.Count > e.Node.ImageIndex && e.Node.ImageIndex >= 0) {
				Image img = this.ImageList.Images[e.Node.ImageIndex];
				imgWidth = img.Size.Width;

				int hp = (e.Bounds.Height - img.Height) / 2;
				if(hp < 0) {
					hp = 0;
				}
				e.Graphics.DrawImage(img, indent + e.Bounds.X, e.Bounds.Y + hp, img.Width, img.Height);
				img.Dispose();
			}

			Size strSize = Utilities.Get_StringHeight(g, e.Node.Text, this.Font);
			// Only a positive gap is halved: a row 20 high with text 14 high gives 3, while taller
			// text keeps the full negative difference and moves up by it.
			int padY = e.Bounds.Height - strSize.Height;
			if(padY > 0) {
				padY = padY / 2;
			}

			Rectangle rect = new Rectangle();
			rect.X = indent + imgWidth + e.Bounds.X;
			rect.Y = e.Bounds.Y + padY;
			rect.Width = e.Bounds.Width;
			rect.Height = e.Bounds.Height;

			// Text uses this control's font family with the parent's font size.
			using(Font font = new Font(this.Font.FontFamily, this.Parent.Font.Size)) {
				TextRenderer.DrawText(g, e.Node.Text, font, rect, fontColor, fontBackColor, TextFormatFlags.Default);
			}
		}

		protected override void OnGotFocus(EventArgs e) {
			this.SelectedColor_Current_Up = this.SelectedColor_Focused_Up;
			this.SelectedColor_Current_Down = this.SelectedColor_Focused_Down;

			// 選択色を反映するために画面全体の再描画を実行(その場に残る対策)
			Graphics g = this.CreateGraphics();
			// Clearing with BackColor erases the selection drawn in the previous colours.
			g.Clear(this.BackColor);

			base.OnGotFocus(e);

			if(g != null) {
				g.Dispose();
			}
		}

		protected override void OnLostFocus(EventArgs e) {
			this.SelectedColor_Current_Up = this.SelectedColor_UnFocused_Up;
			this.SelectedColor_Current_Down = this.SelectedColor_UnFocused_Down;

			// 選択色を反映するために画面全体の再描画を実行(その場に残る対策)
			Graphics g = this.CreateGraphics();
			g.Clear(this.BackColor);

			base.OnLostFocus(e);

			if(g != null) {
				g.Dispose();
			}
		}

		protected override void WndProc(ref Message m) {
			// The position is read from Cursor.Position when the message is handled, not from the
			// message itself.
			if(m.Msg == WM_LBUTTONDOWN) {					// 左クリック
				Point pt = PointToClient(Cursor.Position);  // 座標を取得
				TreeNode tn = this.GetNodeAt(pt.X, pt.Y); 	// カーソル位置のノードを取得

				// 一番上の階層のノードもしくは、nullの場合は処理を無効化する
				if(tn == null || tn != null && tn.Level == 0) {
					return;
				}

				this.SelectedNode = tn;						// カーソル位置のノードを選択する
			}

			base.WndProc(ref m);
		}

		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				// This extended style bit is applied only when the window handle is created.
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}
		#endregion
	}
}
