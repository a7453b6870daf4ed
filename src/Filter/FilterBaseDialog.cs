/*
 * Base form for column filter dialogs: it places itself under a column and closes with OK or
 * Cancel from its buttons. It also closes as Cancel when it loses focus before any result is
 * chosen. The column's screen position and size come in through the constructor and are read once,
 * in OnLoad, to set the location before Load handlers run. Subclasses add their own controls and
 * reuse Btn_OK and Btn_Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LogViewer.Filter
{
    public class FilterBaseDialog : Form
    {
        /// <summary>
        /// Screen position and size of the column the dialog belongs to; the parameterless
        /// constructor leaves both at zero.
        /// </summary>
        Point _parentColumnLocation;
        Size _parentColumnSize;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="columnLocation">フィルタ先カラムの位置</param>
        public FilterBaseDialog(Point columnLocation, Size columnSize) : base()
        {
            InitializeComponent();

            FontSetter.Fix(this);

            this._parentColumnLocation = columnLocation;
            this._parentColumnSize = columnSize;
        }

        protected override void OnLoad(EventArgs e)
        {
            Set_MyLocation();

            base.OnLoad(e);
        }

        public FilterBaseDialog() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A loss of focus while no button has chosen a result closes the dialog as Cancel.
        /// DialogResult is set before Close so the caller sees Cancel; an OK or Cancel already
        /// chosen is kept when the closing dialog deactivates.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// 表示するフィルタウィンドウの位置を決める
        /// 親カラムの下に、右端を揃えて表示するのが基本
        /// ダイアログのサイズから考えて画面に収まらない場合はスクリーンの端に寄せる
        /// </summary>
        private void Set_MyLocation()
        {
            // 基本の指定位置は親カラムの下(右端揃え)
            Point location = new Point(_parentColumnLocation.X + _parentColumnSize.Width-Size.Width, _parentColumnLocation.Y + _parentColumnSize.Height);
            this.Location = location;

            // The left and right checks use the full screen bounds, while the bottom check uses
            // the working area, which leaves out the taskbar.
            Screen srn = Screen.FromControl(this);

            // 画面左から外れる場合
            if (this.Location.X < srn.Bounds.X)
            {
                this.Location = new Point(srn.Bounds.X, this.Location.Y);
            }

            // 画面右から外れる場合
            if (this.Location.X + Size.Width > (srn.Bounds.X + srn.Bounds.Width))
            {
                this.Location = new Point(srn.Bounds.X + srn.Bounds.Width - Size.Width, this.Location.Y);
            }

            // 画面の下から外れる場合
            if (this.Location.Y + Size.Height > Screen.GetWorkingArea(this).Bottom)
            {
                // Moves the dialog to sit above the column instead of below it; X keeps any clamp
                // from the earlier checks.
                this.Location = new Point(this.Location.X, _parentColumnLocation.Y - this.Size.Height);
            }
        }

        // ダイアログ内の状態を、フィルタに設定する.
        public virtual void Set_FilterStatus()
        {
            // Does nothing here; a subclass can override it.
            return;
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Set before Close so the deactivate that follows finds a result and leaves OK in
            // place.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FilterBaseDialog));
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            resources.ApplyResources(Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            resources.ApplyResources(Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterBaseDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Button Btn_Cancel;
        protected System.Windows.Forms.Button Btn_OK;
    }
}
