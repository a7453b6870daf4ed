/*
 * Keeps a column of child check boxes and a tri-state select-all box in step. Adding or clicking a
 * child recounts the children to set the select-all state, and clicking select-all pushes checked
 * or cleared down to every child.
 */
using System;
using System.Windows.Forms;

namespace LogViewer.DetailSearch {
  public partial class Dialog_Base_CheckBox : Dialog_Search_Base {
    public Dialog_Base_CheckBox() {
      InitializeComponent();

      FontSetter.Fix(this);
    }

    protected void Add_CheckBox(CheckBox cb) {
      var count = CheckList.Controls.Count;
      cb.AutoSize = true;
      // Stacks boxes by the count already present: with height 16 and bottom margin 3, the third
      // box lands at y = 2 * 19 = 38.
      cb.Location = new System.Drawing.Point(0, count * (cb.Size.Height + cb.Margin.Bottom));
      cb.Click += CheckBox_Click;

      CheckList.Controls.Add(cb);
      Set_CB_All_State();
    }

    protected void CheckBox_Click(object sender, EventArgs e) {
      Set_CB_All_State();
    }

    protected void Set_CB_All_State() {
      var total = 0;
      var count = 0;

      foreach (var c in CheckList.Controls) {
        if (!(c is CheckBox)) continue;
        var child_CB = (CheckBox)c;

        total += 1;
        if (child_CB.Checked) count += 1;
      }

      // No checked boxes, including an empty list, gives Unchecked; all gives Checked; some gives
      // Indeterminate.
      if (count == 0) {
        CB_SelectAll.CheckState = CheckState.Unchecked;
      } else if (count == total) {
        CB_SelectAll.CheckState = CheckState.Checked;
      } else {
        CB_SelectAll.CheckState = CheckState.Indeterminate;
      }
    }

    protected void CB_All_Click(object sender, EventArgs e) {
      // An Indeterminate box reads as Checked, so clicking it from that state clears every child.
      CB_SelectAll.Checked = !CB_SelectAll.Checked;
    }

    protected void CB_All_CheckedChanged(object sender, EventArgs e) {
      foreach (var c in CheckList.Controls) {
        if (!(c is CheckBox)) continue;
        var child_CB = (CheckBox)c;

        // Indeterminate, set only by a recount, matches neither branch and leaves the children as
        // they are.
        if (CB_SelectAll.CheckState == CheckState.Checked) {
          child_CB.Checked = true;
        } else if (CB_SelectAll.CheckState == CheckState.Unchecked) {
          child_CB.Checked = false;
        }
      }
    }
  }
}
