using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LogViewer.DetailSearch {
  partial class Dialog_Base_CheckBox {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region コンポーネント デザイナーで生成されたコード
    private CheckBox CB_SelectAll;
    protected Panel CheckList;

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_Base_CheckBox));
      this.CB_SelectAll = new System.Windows.Forms.CheckBox();
      this.CheckList = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // Button_Cancel
      // 
      resources.ApplyResources(this.Button_Cancel, "Button_Cancel");
      // 
      // Button_OK
      // 
      resources.ApplyResources(this.Button_OK, "Button_OK");
      // 
      // CB_SelectAll
      // 
      resources.ApplyResources(this.CB_SelectAll, "CB_SelectAll");
      this.CB_SelectAll.AutoCheck = false;
      this.CB_SelectAll.Name = "CB_SelectAll";
      this.CB_SelectAll.ThreeState = true;
      this.CB_SelectAll.UseVisualStyleBackColor = true;
      this.CB_SelectAll.CheckedChanged += new System.EventHandler(this.CB_All_CheckedChanged);
      this.CB_SelectAll.Click += new System.EventHandler(this.CB_All_Click);
      // 
      // CheckList
      // 
      resources.ApplyResources(this.CheckList, "CheckList");
      this.CheckList.Name = "CheckList";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.CheckList);
      this.Controls.Add(this.CB_SelectAll);
      this.Name = "Dialog_Base_CheckBox";
      this.Controls.SetChildIndex(this.CB_SelectAll, 0);
      this.Controls.SetChildIndex(this.CheckList, 0);
      this.Controls.SetChildIndex(this.Button_OK, 0);
      this.Controls.SetChildIndex(this.Button_Cancel, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
