using LogViewer.Filter;

namespace LogViewer.DetailSearch
{
    partial class Dialog_DetailSerach_Result
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_DetailSerach_Result));
            this.Button_Close = new System.Windows.Forms.Button();
            this.Button_SaveToCsv = new System.Windows.Forms.Button();
            this.Button_SaveToLogViewer = new System.Windows.Forms.Button();
            this.Panel_Main = new System.Windows.Forms.Panel();
            this._ListView = new LogViewer.FormItems.LogListView_Grep();
            this.ImageList_Icon = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Panel_Main.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Button_Close
            // 
            resources.ApplyResources(this.Button_Close, "Button_Close");
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // Button_SaveToCsv
            // 
            resources.ApplyResources(this.Button_SaveToCsv, "Button_SaveToCsv");
            this.Button_SaveToCsv.Name = "Button_SaveToCsv";
            this.Button_SaveToCsv.UseVisualStyleBackColor = true;
            this.Button_SaveToCsv.Click += new System.EventHandler(this.Button_SaveToCsv_Click);
            // 
            // Button_SaveToLogViewer
            // 
            resources.ApplyResources(this.Button_SaveToLogViewer, "Button_SaveToLogViewer");
            this.Button_SaveToLogViewer.Name = "Button_SaveToLogViewer";
            this.Button_SaveToLogViewer.UseVisualStyleBackColor = true;
            this.Button_SaveToLogViewer.Click += new System.EventHandler(this.Button_SaveToLogViewer_Click);
            // 
            // Panel_Main
            // 
            resources.ApplyResources(this.Panel_Main, "Panel_Main");
            this.Panel_Main.Controls.Add(this._ListView);
            this.Panel_Main.Name = "Panel_Main";
            // 
            // _ListView
            // 
            resources.ApplyResources(this._ListView, "_ListView");
            this._ListView.FullRowSelect = true;
            this._ListView.Name = "_ListView";
            this._ListView.OwnerDraw = true;
            this._ListView.SortIndex = 2;
            this._ListView.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this._ListView.UseCompatibleStateImageBehavior = false;
            this._ListView.View = System.Windows.Forms.View.Details;
            this._ListView.VirtualMode = true;
            this._ListView.HeaderDropdown += new System.EventHandler<SpritButtonListView.HeaderDropdownArgs>(this._ListView_HeaderDropdown);
            // 
            // ImageList_Icon
            // 
            this.ImageList_Icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList_Icon.ImageStream")));
            this.ImageList_Icon.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList_Icon.Images.SetKeyName(0, "Error.png");
            this.ImageList_Icon.Images.SetKeyName(1, "Warining.png");
            this.ImageList_Icon.Images.SetKeyName(2, "Information.png");
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Error.png");
            this.imageList1.Images.SetKeyName(1, "Warining.png");
            this.imageList1.Images.SetKeyName(2, "Information.png");
            // 
            // Dialog_DetailSerach_Result
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.Panel_Main);
            this.Controls.Add(this.Button_SaveToLogViewer);
            this.Controls.Add(this.Button_SaveToCsv);
            this.Controls.Add(this.Button_Close);
            this.Name = "Dialog_DetailSerach_Result";
            this.Load += new System.EventHandler(this.Dialog_DetailSerach_Result_Load);
            this.Panel_Main.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.Button Button_SaveToCsv;
        private System.Windows.Forms.Button Button_SaveToLogViewer;
        private System.Windows.Forms.Panel Panel_Main;
        private LogViewer.FormItems.LogListView_Grep _ListView;
        private System.Windows.Forms.ImageList ImageList_Icon;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ImageList imageList1;
    }
}
