/*
 * Shows a list of labels with check boxes under a filter column, plus a select-all box kept in
 * step with the items. Subclasses add labels through Add_CheckBox and read the checked ones back
 * through CheckItems. A click on an item goes through CheckedList_MouseDown, which toggles that
 * item and recomputes the select-all state. A click on the select-all box pushes its state onto
 * every item, and its CheckedChanged handler disables OK whenever the box ends up Unchecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LogViewer.Filter
{
    /// <summary>
    /// CheckBoxで選ぶ形のフィルタ
    /// </summary>
    public class CheckFilterBaseDialog : FilterBaseDialog
    {
        public CheckFilterBaseDialog(System.Drawing.Point columnLocation, System.Drawing.Size columnSize) : base(columnLocation, columnSize)
        {
            InitializeComponent();

            // Runs again after this class's controls exist, because the base constructor's call
            // ran before they were created.
            FontSetter.Fix(this);
        }

        public CheckFilterBaseDialog() : base()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        /// <summary>
        /// チェックされている項目の一覧
        /// </summary>
        public HashSet<string> CheckItems
        {
            get
            {
                HashSet<string> set = new HashSet<string>();
                // Builds a new set on each get, so duplicate labels collapse into one entry.
                foreach (var checkedItem in CheckedList.CheckedItems)
                {
                    set.Add(checkedItem as string);
                }

                return set;
            }
        }

        /// <summary>
        /// チェックボックスの追加
        /// </summary>
        /// <param name="label"></param>
        protected void Add_CheckBox(string label, bool isChecked)
        {
            CheckedList.Items.Add(label, isChecked);
        }

        private void CB_SelectAll_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so the toggle happens here; from Indeterminate, Checked reads
            // true, so one click clears it to Unchecked.
            CB_SelectAll.Checked = !CB_SelectAll.Checked;
        }

        private void CB_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Indeterminate skips the loop, so a partial selection set by Set_CB_All_State is left
            // as it is.
            if (CB_SelectAll.CheckState == CheckState.Checked
                || CB_SelectAll.CheckState == CheckState.Unchecked)
            {
                for (int i = 0; i < CheckedList.Items.Count; i++)
                {
                    CheckedList.SetItemChecked(i, (CB_SelectAll.CheckState == CheckState.Checked));
                }
            }

            this.Btn_OK.Enabled = !(CB_SelectAll.CheckState == CheckState.Unchecked);
        }

        protected void Set_CB_All_State()
        {
            int itemCount = 0;
            int isCheckedCount = 0;

            itemCount = CheckedList.Items.Count;
            // Example: 3 items with 2 checked gives Indeterminate; 3 of 3 gives Checked.
            isCheckedCount = CheckedList.CheckedItems.Count;
            // An empty list also lands here.
            if (isCheckedCount == 0)
            {
                CB_SelectAll.CheckState = CheckState.Unchecked;
            }
            else if (isCheckedCount == itemCount)
            {
                CB_SelectAll.CheckState = CheckState.Checked;
            }
            else
            {
                CB_SelectAll.CheckState = CheckState.Indeterminate;
            }
        }

        protected void CheckedList_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value when the click lands below the last item.
            int index = this.CheckedList.IndexFromPoint(e.Location);
            if (index < 0)
            {
                return;
            }
            this.CheckedList.SetItemChecked(index, !this.CheckedList.GetItemChecked(index));
            Set_CB_All_State();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after the base constructor has created Btn_OK and Btn_Cancel, so this class's
        /// resources can be reapplied to them; CheckOnClick off with SelectionMode None leaves all
        /// item toggling to CheckedList_MouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckFilterBaseDialog));
            this.CB_SelectAll = new System.Windows.Forms.CheckBox();
            this.CheckedList = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // Btn_Cancel
            // 
            resources.ApplyResources(Btn_Cancel, "Btn_Cancel");
            // 
            // Btn_OK
            // 
            resources.ApplyResources(Btn_OK, "Btn_OK");
            // 
            // CB_SelectAll
            // 
            resources.ApplyResources(this.CB_SelectAll, "CB_SelectAll");
            this.CB_SelectAll.AutoCheck = false;
            this.CB_SelectAll.Name = "CB_SelectAll";
            this.CB_SelectAll.UseVisualStyleBackColor = true;
            this.CB_SelectAll.CheckedChanged += new System.EventHandler(this.CB_SelectAll_CheckedChanged);
            this.CB_SelectAll.Click += new System.EventHandler(this.CB_SelectAll_Click);
            // 
            // CheckedList
            // 
            resources.ApplyResources(this.CheckedList, "CheckedList");
            this.CheckedList.BackColor = System.Drawing.SystemColors.Control;
            this.CheckedList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CheckedList.CheckOnClick = false;
            this.CheckedList.FormattingEnabled = true;
            this.CheckedList.Name = "CheckedList";
            this.CheckedList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.CheckedList.MouseDown += new MouseEventHandler(CheckedList_MouseDown);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CheckedList);
            this.Controls.Add(this.CB_SelectAll);
            this.Name = "CheckFilterBaseDialog";
            this.Controls.SetChildIndex(this.CB_SelectAll, 0);
            this.Controls.SetChildIndex(this.Btn_Cancel, 0);
            this.Controls.SetChildIndex(this.Btn_OK, 0);
            this.Controls.SetChildIndex(this.CheckedList, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.CheckBox CB_SelectAll;
        public CheckedListBox CheckedList;
    }
}
