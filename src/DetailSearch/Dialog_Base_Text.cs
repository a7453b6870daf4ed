/*
 * Builds a list of distinct text items, adding from a text box and deleting the selected rows,
 * with each button enabled only while it has something to act on.
 */
using System;
using System.Windows.Forms;

namespace LogViewer.DetailSearch {
  public partial class Dialog_Base_Text : Dialog_Search_Base {

    public Dialog_Base_Text() {
      InitializeComponent();

      FontSetter.Fix(this);
    }

    #region Method
    protected void Add_FilterItem(string newItem) {
      if (ItemList.Items.Contains(newItem) == false) {
        ItemList.Items.Add(newItem);
      }
    }
    #endregion

    #region Event
    private void Button_Add_Click(object sender, EventArgs e) {
      Add_FilterItem(TB_NewItem.Text);
      // Clearing the box raises TextChanged, which disables Add again.
      TB_NewItem.Text = "";
    }

    private void Button_Delete_Click(object sender, EventArgs e) {
      // SelectedIndex gives the first selected row, so removing it repeatedly clears a multi-row
      // selection.
      while (ItemList.SelectedIndex > -1) {
        ItemList.Items.RemoveAt(ItemList.SelectedIndex);
      }
    }

    private void TB_NewItem_TextChanged(object sender, EventArgs e) {
      Button_Add.Enabled = string.IsNullOrEmpty(TB_NewItem.Text) == false;
    }

    private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
      Button_Delete.Enabled = (ItemList.SelectedItems.Count > 0);
    }
    #endregion
  }
}
