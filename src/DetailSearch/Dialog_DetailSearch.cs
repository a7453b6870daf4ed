/*
 * Shows a dialog where the user chooses which log sets to search (date-selected and file-selected)
 * and edits the per-field filter conditions. All edits go to a clone of the log's filter, so
 * cancelling leaves the log as it was. The constructor fills the list boxes and check boxes from
 * the passed log. Every check box change copies all six enabled flags into the clone and calls
 * Set_Status to refresh the read-only texts and buttons. Each field button opens a sub-dialog on
 * the clone's sub-filter. OK writes the chosen log lists, check states and the clone back into the
 * log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LogViewer.Filter;
using LogViewer.Log;

namespace LogViewer.DetailSearch
{
    /// <summary>
    /// 詳細検索の条件ダイアログ
    /// </summary>
    public class Dialog_DetailSearch : Dialog_Search_Base
    {
        /// <summary>詳細検索ログ (OKで検索対象と条件を書き戻す)</summary>
        private DetailSearchLog _log;
        /// <summary>編集中の検索条件 (キャンセルなら捨てる)</summary>
        private FilterManager _filter;
        /// <summary>日付指定のログ</summary>
        private List<LogFileInfo> _dateList;
        /// <summary>ファイル指定のログ</summary>
        private List<LogFileInfo> _fileList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="log">詳細検索ログ (前回の条件を表示する)</param>
        /// <param name="dateList">日付指定のログ</param>
        /// <param name="fileList">ファイル指定のログ</param>
        public Dialog_DetailSearch(ref DetailSearchLog log, List<LogFileInfo> dateList, List<LogFileInfo> fileList)
        {
            _log = log;
            // The log keeps its own filter untouched until OK, because everything below edits only
            // this copy.
            _filter = log.InnerFilter.Clone();
            _dateList = dateList;
            _fileList = fileList;

            // The controls are created here, so this must run before the list boxes and check
            // boxes are touched below.
            InitializeComponent();
            FontSetter.Fix(this);

            foreach (LogFileInfo info in _dateList)
            {
                ListBox_Date.Items.Add(info.Name);
            }
            foreach (LogFileInfo info in _fileList)
            {
                ListBox_File.Items.Add(info.Name);
            }
            // Setting Checked fires CheckBox_CheckedChanged when the value changes. At that moment
            // CB_Level and the others are still unchecked, so the handler clears every enabled
            // flag in _filter; the filter check boxes then restore them.
            CB_Date.Checked = _log.Checked_Date;
            CB_File.Checked = _log.Checked_File;

            // 元の条件から読む (チェックの変更は編集中の条件すべてに書き込まれるため)
            CB_Level.Checked = log.InnerFilter.LevelFilter.Enabled;
            CB_Timestamp.Checked = log.InnerFilter.TimeStampFilter.Enabled;
            CB_Eventtype.Checked = log.InnerFilter.EventTypeFilter.Enabled;
            CB_DeviceName.Checked = log.InnerFilter.ModelFilter.Enabled;
            CB_EthernetAddress.Checked = log.InnerFilter.EthernetAddressFilter.Enabled;
            CB_HostName.Checked = log.InnerFilter.HostNameFilter.Enabled;
            // Called explicitly because no CheckedChanged fires when every check box stays at its
            // default, and the texts would stay empty.
            Set_Status();
        }

        /// <summary>
        /// 条件の表示とボタンの有効/無効を今の状態に合わせる
        /// </summary>
        private void Set_Status()
        {
            // The texts show the clone's conditions even for unchecked fields; only the buttons
            // follow the check boxes.
            TB_Level.Text = _filter.LevelFilter.Get_FilteringText();
            TB_Timestamp.Text = _filter.TimeStampFilter.Get_FilteringText();
            TB_Eventtype.Text = _filter.EventTypeFilter.Get_FilteringText(false);
            TB_DeviceName.Text = _filter.ModelFilter.Get_FilteringText(false);
            TB_EthernetAddress.Text = _filter.EthernetAddressFilter.Get_FilteringText(false);
            TB_HostName.Text = _filter.HostNameFilter.Get_FilteringText(false);

            Button_Level.Enabled = CB_Level.Checked;
            Button_Timestamp.Enabled = CB_Timestamp.Checked;
            Button_Eventtype.Enabled = CB_Eventtype.Checked;
            Button_DeviceName.Enabled = CB_DeviceName.Checked;
            Button_EthernetAddress.Enabled = CB_EthernetAddress.Checked;
            Button_HostName.Enabled = CB_HostName.Checked;

            // 検索するログが選ばれていなければ検索できない
            Button_OK.Enabled = CB_Date.Checked || CB_File.Checked;
        }

        /// <summary>
        /// 条件ダイアログを開き、OKなら表示を更新する
        /// </summary>
        private void Show_Condition(Form dialog)
        {
            // The sub-dialog is disposed after either OK or Cancel; on Cancel the texts are not
            // refreshed.
            using (dialog)
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Set_Status();
                }
            }
        }

        /// <summary>
        /// Shared by all eight check boxes, including CB_Date and CB_File. Whichever one changed,
        /// all six flags are copied, so the clone always mirrors the current boxes.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _filter.LevelFilter.Enabled = CB_Level.Checked;
            _filter.TimeStampFilter.Enabled = CB_Timestamp.Checked;
            _filter.EventTypeFilter.Enabled = CB_Eventtype.Checked;
            _filter.ModelFilter.Enabled = CB_DeviceName.Checked;
            _filter.EthernetAddressFilter.Enabled = CB_EthernetAddress.Checked;
            _filter.HostNameFilter.Enabled = CB_HostName.Checked;
            Set_Status();
        }

        private void Button_Level_Click(object sender, EventArgs e)
        {
            // Passes the clone's sub-filter, so any change the sub-dialog makes reaches the log
            // only through Button_OK_Click.
            Show_Condition(new Dialog_Search_Level(_filter.LevelFilter));
        }

        private void Button_Timestamp_Click(object sender, EventArgs e)
        {
            Show_Condition(new Dialog_Search_Timestamp(_filter.TimeStampFilter));
        }

        private void Button_Eventtype_Click(object sender, EventArgs e)
        {
            Show_Condition(new Dialog_Search_Eventtype(_filter.EventTypeFilter));
        }

        private void Button_DeviceName_Click(object sender, EventArgs e)
        {
            Show_Condition(new Dialog_Search_DeviceName(_filter.ModelFilter));
        }

        private void Button_EthernetAddress_Click(object sender, EventArgs e)
        {
            Show_Condition(new Dialog_Search_EthernetAddress(_filter.EthernetAddressFilter));
        }

        private void Button_HostName_Click(object sender, EventArgs e)
        {
            Show_Condition(new Dialog_Search_HostName(_filter.HostNameFilter));
        }

        /// <summary>
        /// OK: 検索対象のログと条件を詳細検索ログに書き戻す
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            // Button_OK carries DialogResult.OK from the base class, so the form closes after this
            // handler returns.
            _log.Checked_Date = CB_Date.Checked;
            _log.Checked_File = CB_File.Checked;
            // A new list is built on each OK, so the old FileList object is not modified. With 2
            // date logs and 3 file logs and both boxes checked, it holds 5 entries, date logs
            // first, and duplicates are kept.
            _log.FileList = new List<LogFileInfo>();
            if (_log.Checked_Date)
            {
                _log.FileList.AddRange(_dateList);
            }
            if (_log.Checked_File)
            {
                _log.FileList.AddRange(_fileList);
            }
            // The log now holds the same filter object this dialog edited, not a further copy.
            _log.InnerFilter = _filter;
            _log.Used = true;
        }

        /// <summary>
        /// Button_OK and Button_Cancel are created by the base class; here their resources are
        /// applied again and OK's Click is hooked. The list boxes have SelectionMode.None and are
        /// for display only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_DetailSearch));
            this.GroupBox_Log = new System.Windows.Forms.GroupBox();
            this.CB_Date = new System.Windows.Forms.CheckBox();
            this.ListBox_Date = new System.Windows.Forms.ListBox();
            this.CB_File = new System.Windows.Forms.CheckBox();
            this.ListBox_File = new System.Windows.Forms.ListBox();
            this.GroupBox_Condition = new System.Windows.Forms.GroupBox();
            this.CB_Level = new System.Windows.Forms.CheckBox();
            this.TB_Level = new System.Windows.Forms.TextBox();
            this.Button_Level = new System.Windows.Forms.Button();
            this.CB_Timestamp = new System.Windows.Forms.CheckBox();
            this.TB_Timestamp = new System.Windows.Forms.TextBox();
            this.Button_Timestamp = new System.Windows.Forms.Button();
            this.CB_Eventtype = new System.Windows.Forms.CheckBox();
            this.TB_Eventtype = new System.Windows.Forms.TextBox();
            this.Button_Eventtype = new System.Windows.Forms.Button();
            this.CB_DeviceName = new System.Windows.Forms.CheckBox();
            this.TB_DeviceName = new System.Windows.Forms.TextBox();
            this.Button_DeviceName = new System.Windows.Forms.Button();
            this.CB_EthernetAddress = new System.Windows.Forms.CheckBox();
            this.TB_EthernetAddress = new System.Windows.Forms.TextBox();
            this.Button_EthernetAddress = new System.Windows.Forms.Button();
            this.CB_HostName = new System.Windows.Forms.CheckBox();
            this.TB_HostName = new System.Windows.Forms.TextBox();
            this.Button_HostName = new System.Windows.Forms.Button();
            this.GroupBox_Log.SuspendLayout();
            this.GroupBox_Condition.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox_Log
            // 
            resources.ApplyResources(this.GroupBox_Log, "GroupBox_Log");
            this.GroupBox_Log.Controls.Add(this.CB_Date);
            this.GroupBox_Log.Controls.Add(this.ListBox_Date);
            this.GroupBox_Log.Controls.Add(this.CB_File);
            this.GroupBox_Log.Controls.Add(this.ListBox_File);
            this.GroupBox_Log.Name = "GroupBox_Log";
            this.GroupBox_Log.TabStop = false;
            // 
            // CB_Date
            // 
            resources.ApplyResources(this.CB_Date, "CB_Date");
            this.CB_Date.Name = "CB_Date";
            this.CB_Date.UseVisualStyleBackColor = true;
            this.CB_Date.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // ListBox_Date
            // 
            resources.ApplyResources(this.ListBox_Date, "ListBox_Date");
            this.ListBox_Date.Name = "ListBox_Date";
            this.ListBox_Date.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // CB_File
            // 
            resources.ApplyResources(this.CB_File, "CB_File");
            this.CB_File.Name = "CB_File";
            this.CB_File.UseVisualStyleBackColor = true;
            this.CB_File.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // ListBox_File
            // 
            resources.ApplyResources(this.ListBox_File, "ListBox_File");
            this.ListBox_File.Name = "ListBox_File";
            this.ListBox_File.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // GroupBox_Condition
            // 
            resources.ApplyResources(this.GroupBox_Condition, "GroupBox_Condition");
            this.GroupBox_Condition.Controls.Add(this.CB_Level);
            this.GroupBox_Condition.Controls.Add(this.TB_Level);
            this.GroupBox_Condition.Controls.Add(this.Button_Level);
            this.GroupBox_Condition.Controls.Add(this.CB_Timestamp);
            this.GroupBox_Condition.Controls.Add(this.TB_Timestamp);
            this.GroupBox_Condition.Controls.Add(this.Button_Timestamp);
            this.GroupBox_Condition.Controls.Add(this.CB_Eventtype);
            this.GroupBox_Condition.Controls.Add(this.TB_Eventtype);
            this.GroupBox_Condition.Controls.Add(this.Button_Eventtype);
            this.GroupBox_Condition.Controls.Add(this.CB_DeviceName);
            this.GroupBox_Condition.Controls.Add(this.TB_DeviceName);
            this.GroupBox_Condition.Controls.Add(this.Button_DeviceName);
            this.GroupBox_Condition.Controls.Add(this.CB_EthernetAddress);
            this.GroupBox_Condition.Controls.Add(this.TB_EthernetAddress);
            this.GroupBox_Condition.Controls.Add(this.Button_EthernetAddress);
            this.GroupBox_Condition.Controls.Add(this.CB_HostName);
            this.GroupBox_Condition.Controls.Add(this.TB_HostName);
            this.GroupBox_Condition.Controls.Add(this.Button_HostName);
            this.GroupBox_Condition.Name = "GroupBox_Condition";
            this.GroupBox_Condition.TabStop = false;
            // 
            // CB_Level
            // 
            resources.ApplyResources(this.CB_Level, "CB_Level");
            this.CB_Level.Name = "CB_Level";
            this.CB_Level.UseVisualStyleBackColor = true;
            this.CB_Level.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_Level
            // 
            resources.ApplyResources(this.TB_Level, "TB_Level");
            this.TB_Level.Name = "TB_Level";
            this.TB_Level.ReadOnly = true;
            // 
            // Button_Level
            // 
            resources.ApplyResources(this.Button_Level, "Button_Level");
            this.Button_Level.Name = "Button_Level";
            this.Button_Level.UseVisualStyleBackColor = true;
            this.Button_Level.Click += new System.EventHandler(this.Button_Level_Click);
            // 
            // CB_Timestamp
            // 
            resources.ApplyResources(this.CB_Timestamp, "CB_Timestamp");
            this.CB_Timestamp.Name = "CB_Timestamp";
            this.CB_Timestamp.UseVisualStyleBackColor = true;
            this.CB_Timestamp.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_Timestamp
            // 
            resources.ApplyResources(this.TB_Timestamp, "TB_Timestamp");
            this.TB_Timestamp.Name = "TB_Timestamp";
            this.TB_Timestamp.ReadOnly = true;
            // 
            // Button_Timestamp
            // 
            resources.ApplyResources(this.Button_Timestamp, "Button_Timestamp");
            this.Button_Timestamp.Name = "Button_Timestamp";
            this.Button_Timestamp.UseVisualStyleBackColor = true;
            this.Button_Timestamp.Click += new System.EventHandler(this.Button_Timestamp_Click);
            // 
            // CB_Eventtype
            // 
            resources.ApplyResources(this.CB_Eventtype, "CB_Eventtype");
            this.CB_Eventtype.Name = "CB_Eventtype";
            this.CB_Eventtype.UseVisualStyleBackColor = true;
            this.CB_Eventtype.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_Eventtype
            // 
            resources.ApplyResources(this.TB_Eventtype, "TB_Eventtype");
            this.TB_Eventtype.Name = "TB_Eventtype";
            this.TB_Eventtype.ReadOnly = true;
            // 
            // Button_Eventtype
            // 
            resources.ApplyResources(this.Button_Eventtype, "Button_Eventtype");
            this.Button_Eventtype.Name = "Button_Eventtype";
            this.Button_Eventtype.UseVisualStyleBackColor = true;
            this.Button_Eventtype.Click += new System.EventHandler(this.Button_Eventtype_Click);
            // 
            // CB_DeviceName
            // 
            resources.ApplyResources(this.CB_DeviceName, "CB_DeviceName");
            this.CB_DeviceName.Name = "CB_DeviceName";
            this.CB_DeviceName.UseVisualStyleBackColor = true;
            this.CB_DeviceName.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_DeviceName
            // 
            resources.ApplyResources(this.TB_DeviceName, "TB_DeviceName");
            this.TB_DeviceName.Name = "TB_DeviceName";
            this.TB_DeviceName.ReadOnly = true;
            // 
            // Button_DeviceName
            // 
            resources.ApplyResources(this.Button_DeviceName, "Button_DeviceName");
            this.Button_DeviceName.Name = "Button_DeviceName";
            this.Button_DeviceName.UseVisualStyleBackColor = true;
            this.Button_DeviceName.Click += new System.EventHandler(this.Button_DeviceName_Click);
            // 
            // CB_EthernetAddress
            // 
            resources.ApplyResources(this.CB_EthernetAddress, "CB_EthernetAddress");
            this.CB_EthernetAddress.Name = "CB_EthernetAddress";
            this.CB_EthernetAddress.UseVisualStyleBackColor = true;
            this.CB_EthernetAddress.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_EthernetAddress
            // 
            resources.ApplyResources(this.TB_EthernetAddress, "TB_EthernetAddress");
            this.TB_EthernetAddress.Name = "TB_EthernetAddress";
            this.TB_EthernetAddress.ReadOnly = true;
            // 
            // Button_EthernetAddress
            // 
            resources.ApplyResources(this.Button_EthernetAddress, "Button_EthernetAddress");
            this.Button_EthernetAddress.Name = "Button_EthernetAddress";
            this.Button_EthernetAddress.UseVisualStyleBackColor = true;
            this.Button_EthernetAddress.Click += new System.EventHandler(this.Button_EthernetAddress_Click);
            // 
            // CB_HostName
            // 
            resources.ApplyResources(this.CB_HostName, "CB_HostName");
            this.CB_HostName.Name = "CB_HostName";
            this.CB_HostName.UseVisualStyleBackColor = true;
            this.CB_HostName.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TB_HostName
            // 
            resources.ApplyResources(this.TB_HostName, "TB_HostName");
            this.TB_HostName.Name = "TB_HostName";
            this.TB_HostName.ReadOnly = true;
            // 
            // Button_HostName
            // 
            resources.ApplyResources(this.Button_HostName, "Button_HostName");
            this.Button_HostName.Name = "Button_HostName";
            this.Button_HostName.UseVisualStyleBackColor = true;
            this.Button_HostName.Click += new System.EventHandler(this.Button_HostName_Click);
            // 
            // Button_OK
            // 
            resources.ApplyResources(this.Button_OK, "Button_OK");
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Cancel
            // 
            resources.ApplyResources(this.Button_Cancel, "Button_Cancel");
            // 
            // Dialog_DetailSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupBox_Log);
            this.Controls.Add(this.GroupBox_Condition);
            this.Name = "Dialog_DetailSearch";
            this.GroupBox_Log.ResumeLayout(false);
            this.GroupBox_Condition.ResumeLayout(false);
            this.GroupBox_Condition.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Button_OK and Button_Cancel are not declared here; they are the protected fields
        /// inherited from Dialog_Search_Base.
        /// </summary>
        private System.Windows.Forms.GroupBox GroupBox_Log;
        private System.Windows.Forms.CheckBox CB_Date;
        private System.Windows.Forms.ListBox ListBox_Date;
        private System.Windows.Forms.CheckBox CB_File;
        private System.Windows.Forms.ListBox ListBox_File;
        private System.Windows.Forms.GroupBox GroupBox_Condition;
        private System.Windows.Forms.CheckBox CB_Level;
        private System.Windows.Forms.TextBox TB_Level;
        private System.Windows.Forms.Button Button_Level;
        private System.Windows.Forms.CheckBox CB_Timestamp;
        private System.Windows.Forms.TextBox TB_Timestamp;
        private System.Windows.Forms.Button Button_Timestamp;
        private System.Windows.Forms.CheckBox CB_Eventtype;
        private System.Windows.Forms.TextBox TB_Eventtype;
        private System.Windows.Forms.Button Button_Eventtype;
        private System.Windows.Forms.CheckBox CB_DeviceName;
        private System.Windows.Forms.TextBox TB_DeviceName;
        private System.Windows.Forms.Button Button_DeviceName;
        private System.Windows.Forms.CheckBox CB_EthernetAddress;
        private System.Windows.Forms.TextBox TB_EthernetAddress;
        private System.Windows.Forms.Button Button_EthernetAddress;
        private System.Windows.Forms.CheckBox CB_HostName;
        private System.Windows.Forms.TextBox TB_HostName;
        private System.Windows.Forms.Button Button_HostName;
    }
}
