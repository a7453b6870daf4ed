using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LogViewer.DetailSearch {
  partial class Dialog_Base_Text {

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
    private TextBox TB_NewItem;
    private Button Button_Add;
    private Button Button_Delete;
    protected ListBox ItemList;
    private Label Line;

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_Base_Text));
      this.ItemList = new System.Windows.Forms.ListBox();
      this.TB_NewItem = new System.Windows.Forms.TextBox();
      this.Button_Add = new System.Windows.Forms.Button();
      this.Button_Delete = new System.Windows.Forms.Button();
      this.Line = new System.Windows.Forms.Label();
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
      // ItemList
      // 
      resources.ApplyResources(this.ItemList, "ItemList");
      this.ItemList.FormattingEnabled = true;
      this.ItemList.Name = "ItemList";
      this.ItemList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
      // 
      // TB_NewItem
      // 
      resources.ApplyResources(this.TB_NewItem, "TB_NewItem");
      this.TB_NewItem.Name = "TB_NewItem";
      this.TB_NewItem.TextChanged += new System.EventHandler(this.TB_NewItem_TextChanged);
      // 
      // Button_Add
      // 
      resources.ApplyResources(this.Button_Add, "Button_Add");
      this.Button_Add.Name = "Button_Add";
      this.Button_Add.UseVisualStyleBackColor = true;
      this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
      // 
      // Button_Delete
      // 
      resources.ApplyResources(this.Button_Delete, "Button_Delete");
      this.Button_Delete.Name = "Button_Delete";
      this.Button_Delete.UseVisualStyleBackColor = true;
      this.Button_Delete.TextChanged += new System.EventHandler(this.TB_NewItem_TextChanged);
      this.Button_Delete.Click += new System.EventHandler(this.Button_Delete_Click);
      // 
      // Line
      // 
      resources.ApplyResources(this.Line, "Line");
      this.Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Line.Name = "Line";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.Line);
      this.Controls.Add(this.Button_Delete);
      this.Controls.Add(this.Button_Add);
      this.Controls.Add(this.TB_NewItem);
      this.Controls.Add(this.ItemList);
      this.Name = "Dialog_Base_Text";
      this.Controls.SetChildIndex(this.Button_OK, 0);
      this.Controls.SetChildIndex(this.Button_Cancel, 0);
      this.Controls.SetChildIndex(this.ItemList, 0);
      this.Controls.SetChildIndex(this.TB_NewItem, 0);
      this.Controls.SetChildIndex(this.Button_Add, 0);
      this.Controls.SetChildIndex(this.Button_Delete, 0);
      this.Controls.SetChildIndex(this.Line, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
