/*
 * Shows the result of a detail search in a list view, lets the user narrow it with per-column
 * header filters, and raises events when the user asks to save. Set_NewLog must be called before
 * the header filters or save buttons are used: it stores the DetailSearchLog, loads its entries
 * under a progress dialog, seeds the model, Ethernet address, host name and file name filter
 * candidates, and fills _filteringLogList. Each header filter dialog reads _log and its FilterMgr,
 * and on OK its closed handler commits the filter and calls Reload_ListView, which refilters a
 * clone of _log.LogList and refreshes the status bar. Set_DisplayStatus restores size, position
 * and column widths from WindowSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LogViewer.Log;

namespace LogViewer.DetailSearch
{
    /// <summary>
    /// 詳細検索結果画面クラス
    /// </summary>
    public partial class Dialog_DetailSerach_Result : Form
    {
        /// <summary>
        /// Upper bound passed to Set_LogInfo in Set_NewLog; when the returned recordCount is above
        /// it, for example 10001, Set_NewLog shows the over-limit message formatted with that count
        /// after the progress dialog closes.
        /// </summary>
        const int MAX_RECORDS = 10000;
        /// <summary>
        /// 詳細検索結果ログ
        /// </summary>
        DetailSearchLog _log;
        /// <summary>
        /// フィルタリングログリスト
        /// </summary>
        List<LogInfo> _filteringLogList;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog_DetailSerach_Result()
        {
            // Must run first, because the controls used below (_ListView, imageList1) are only
            // created inside InitializeComponent.
            InitializeComponent();

            // Applied after InitializeComponent so that it acts on controls that already exist.
            FontSetter.Fix(this);


            // Row icons in the list view are taken from imageList1, whose images are keyed
            // Error.png, Warining.png and Information.png in the designer.
            _ListView.SmallImageList = this.imageList1;

        }
#endregion

        #region イベントハンドラ

        /// <summary>
        /// ロード時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void Dialog_DetailSerach_Result_Load(object sender, EventArgs e)
        {
        }
#endregion


        #region プロパティ

        /// <summary>
        /// カラム幅セット
        /// </summary>
        public ColumnsWidth ColumnsWidthSet { get { return _ListView.ColumnsWidth; } }

        /// <summary>
        /// ListView
        /// </summary>
        public LogViewer.FormItems.LogListView LogListView { get { return this._ListView; } }

        /// <summary>
        /// 詳細検索結果ログ
        /// </summary>
        public DetailSearchLog Log { get { return _log; } }

        /// <summary>
        /// フィルタリングログリスト
        /// </summary>
        public List<LogInfo> FilteringResult { get { return _filteringLogList; } }
        #endregion


        #region メソッド
        /// <summary>
        /// ウインドウ位置を復元する
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="setting">ウインドウ設定情報</param>
        public void Set_DisplayStatus(Form parent, WindowSettings setting)
        {
            // サイズを取得
            Size = setting.SearchWindowSize;

            // アプリケーションのメインウインドウの中央に配置
            if (setting.SearchWindowFirst)
            {
                // Centers the dialog over the parent. For example, with parent Left 100 and Width
                // 1200 and this Width 800, Left becomes 100 + (1200 - 800) / 2 = 300; Top is
                // computed the same way from the heights.
                this.Left = parent.Left + (parent.Width - this.Width) / 2;
                // Width and Height here already reflect the Size assigned from
                // setting.SearchWindowSize just above, so centering uses the restored size.
                this.Top = parent.Top + (parent.Height - this.Height) / 2;
            }
            else
            {
                // Negative saved coordinates are pulled back to 0 before the right and bottom edge
                // checks. The clamped values are stored back into setting.SearchWindowLocation,
                // and Location is later set from it.
                if (setting.SearchWindowLocation.X < 0)
                {
                    setting.SearchWindowLocation.X = 0;
                }
                if (setting.SearchWindowLocation.Y < 0)
                {
                    setting.SearchWindowLocation.Y = 0;
                }

                // Keeps the right edge inside the working area of the screen that holds this form.
                // For example, with a working width of 1920, window width 800 and saved X 1500,
                // 1500 + 800 = 2300 exceeds 1920, so X becomes 1920 - 800 = 1120.
                if ((setting.SearchWindowLocation.X + setting.SearchWindowSize.Width) > Screen.GetWorkingArea(this).Width)
                {
                    // The comparison and the new X use only the working area's Width, not its left
                    // coordinate.
                    setting.SearchWindowLocation.X = Screen.GetWorkingArea(this).Width - setting.SearchWindowSize.Width;
                }
                // Same rule for the bottom edge. For example, with a working height of 1040,
                // window height 600 and saved Y 700, 700 + 600 = 1300 exceeds 1040, so Y becomes
                // 440.
                if ((setting.SearchWindowLocation.Y + setting.SearchWindowSize.Height) > Screen.GetWorkingArea(this).Height)
                {
                    // As with X, only the working area's Height is used, not its top coordinate.
                    setting.SearchWindowLocation.Y = Screen.GetWorkingArea(this).Height - setting.SearchWindowSize.Height;
                }

                // 位置を取得
                Location = setting.SearchWindowLocation;
            }

            // カラムの幅を初期化
            _ListView.ColumnsWidth = setting.SearchListColumnWidth;
        }

        /// <summary>
        /// ログ情報をセットする
        /// </summary>
        /// <param name="log">ログ</param>
        public void Set_NewLog(DetailSearchLog log)
        {
            // Written inside the work lambda and read after ShowDialog returns; the lambda
            // captures both locals, so the values it sets are visible here.
            bool recordOver = false;
            // Filled by Set_LogInfo through ref. It is compared with MAX_RECORDS and then passed
            // to the over-limit message.
            int recordCount = 0;

            // Every later filter dialog, Reload_ListView and Set_StatusLabel read this log, so it
            // must be set before any of them can run.
            this._log = log;
            // Filters from any earlier use of this FilterMgr are cleared first, so the header
            // check marks set on the next line start from the cleared state.
            this._log.FileInfo.FilterMgr.ClearFilter();

            // Syncs each column header's filter check mark with the FilterMgr that was just
            // cleared.
            _ListView.SetColumnChecked(_log.FileInfo.FilterMgr);
            // Clears the sort state (index -1, no order), overriding the designer's default of
            // column 2 descending.
            _ListView.SetSortStatus(-1 , SortOrder.None);

            // 別スレッドで実施する処理
            Action method = () =>
            {
                // ----------------------------------------------------------
                // ログ情報設定
                // ----------------------------------------------------------
                int foundCount = 0;
                // MAX_RECORDS is passed as the limit. recordCount and foundCount come back through
                // ref, and only recordCount is used after this call.
                _log.Set_LogInfo(MAX_RECORDS, ref recordCount, ref foundCount);
                // The limit is exceeded only when recordCount is strictly greater than
                // MAX_RECORDS; a count equal to it raises no warning.
                if(recordCount > MAX_RECORDS)
                {
                    // Only sets the flag here. The message box is shown on the UI thread after the
                    // progress dialog has closed.
                    recordOver = true;
                }

                // ----------------------------------------------------------
                // フィルタ条件を設定する
                // ----------------------------------------------------------
                _log.FileInfo.FilterMgr.ModelFilter.Add(_log.LogList ,false );
                // Like the model filter above, these calls give the filters the values found in
                // the loaded LogList, so the header dialogs can offer them as choices.
                _log.FileInfo.FilterMgr.EthernetAddressFilter.Add(_log.LogList, false);
                // Same as the Ethernet address filter, fed from the same LogList with the same
                // false argument.
                _log.FileInfo.FilterMgr.HostNameFilter.Add(_log.LogList, false);
                // Unlike the other three, the file name filter is built from _log.FileList rather
                // than LogList and takes no second argument.
                _log.FileInfo.FilterMgr.FileNameFilter.Add(_log.FileList);

                // ----------------------------------------------------------
                // フィルタリング
                // ----------------------------------------------------------
                _filteringLogList = _log.FileInfo.FilterMgr.Filtering_Log(LogInfoCollection.Get_CloneLogList(_log.LogList));

                // ListView反映処理
                this.Invoke(new Action(() =>
                {

                    // LogListにセットする
                    _ListView.Reload(_filteringLogList);
            
                    // ステータスバーの状態に反映
                    this.Set_StatusLabel();
                }));
            };

            // 進捗表示ダイアログ
            using (var progress = new Dialog_DetailSearch_Progress(method, this) { Owner = this, StartPosition = FormStartPosition.CenterParent })
            {
                // Blocks until the progress dialog closes, so the recordOver check below runs only
                // afterwards. The work lambda is handed to the dialog, and its Invoke call puts
                // the ListView reload and status update on this form's thread.
                progress.ShowDialog();
            }
            
            // 上限をこえ
            if(recordOver)
            {
                #region  メッセージを取得
                // The message is built from recordCount, so it reports the count Set_LogInfo
                // returned, not MAX_RECORDS.
                var message = string.Format(Properties.Resources.Msg_DetailLogOver ,recordCount);
                #endregion

                // メッセージ出力
                MessageBox.Show(message ,Properties.Resources.ApplicationName
                                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// ListViewを更新する
        /// </summary>
        private void Reload_ListView()
        {
            // Recomputes the filtered list from a clone of the full _log.LogList each time, so
            // results follow the current filter settings rather than the previous filtered result.
            // Each filter dialog's OK path calls this method.
            _filteringLogList = _log.FileInfo.FilterMgr.Filtering_Log(LogInfoCollection.Get_CloneLogList(_log.LogList));

            // フィルタリング
            _ListView.Reload(_filteringLogList);
            
            // ステータスバーの状態に反映
            Set_StatusLabel();
        }

        /// <summary>
        /// ステータスバーのテキストをセットする
        /// </summary>
        private void Set_StatusLabel()
        {
            // With no active filtering the status bar shows only the total count. Otherwise it
            // shows the total and the filtered count, which relies on _filteringLogList having
            // been set by Set_NewLog or Reload_ListView.
            if (_log.FileInfo.FilterMgr.Filtering_To_Grep == false)
            {
                // ステータスバーの状態に反映
                StatusLabel.Text = string.Format(Properties.Resources.StatusBar_Text_Default, _log.LogList.Count);
            }
            else
            {
                // ステータスバーの状態に反映
                StatusLabel.Text = string.Format(Properties.Resources.StatusBar_Text_Filtering, _log.LogList.Count, _filteringLogList.Count);
            }
        }
        #endregion 
        
        #region イベント処理



        /// <summary>
        /// LogViewer保存
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void Button_SaveToLogViewer_Click(object sender, EventArgs e)
        {
            // The form does no saving itself; it only raises the SaveToLogViewer event.
            Save_To_LogViewer();
        }


        /// <summary>
        /// Csv保存
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void Button_SaveToCsv_Click(object sender, EventArgs e)
        {
            // Like the LogViewer save, this only raises the SaveToCSV event.
            Save_To_CSV();
        }

        /// <summary>
        /// クローズイベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            // Closes the form; resources created in the designer are released in the Dispose
            // override.
            Close();
        }
        #endregion


        #region SaveToLogViewer デリゲート
        /// <summary>
        /// LogViewer保存時に発生するイベント
        /// </summary>
        public event EventHandler<EventArgs> SaveToLogViewer;


        /// <summary>
        /// CSV保存時に発生するイベント
        /// </summary>
        public event EventHandler<EventArgs> SaveToCSV;
        #endregion


        #region 保存イベント発生
        /// <summary>
        /// LogViewer保存
        /// </summary>
        private void Save_To_LogViewer()
        {
            // Raised only when a handler is attached; with no subscriber the button click does
            // nothing.
            if (this.SaveToLogViewer != null)
            {
                // The form itself is passed as sender, so a handler can read Log and
                // FilteringResult from it.
                this.SaveToLogViewer(this, new EventArgs());
            }
        }

        /// <summary>
        /// CSV保存
        /// </summary>
        private void Save_To_CSV()
        {
            // Same pattern as Save_To_LogViewer: with no subscriber, nothing happens.
            if (this.SaveToCSV != null)
            {
                // Sender is this form, with empty event arguments.
                this.SaveToCSV(this, new EventArgs());
            }
        }


        #endregion

        #region ヘッダドロップダウンイベントハンドラ

        /// <summary>
        /// ヘッダドロップダウンイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void _ListView_HeaderDropdown(object sender, SpritButtonListView.HeaderDropdownArgs e)
        {
            // 条件カウント結果
            List<LogInfo> countLogList = new List<LogInfo>();

            // カラム
            ColumnHeader column = _ListView.Columns[e.Column];

            // ダミーフラグ
            bool dummy_flag = false;
            // TopItem is null when the list is empty, and the X position and the height below both
            // read TopItem.Bounds, so a dummy item is created to get valid bounds.
            if (_ListView.TopItem == null)
            {
                // アイテムがない場合は、高さを取得するためのダミーアイテムを作成
                _ListView.CreateDummyItem();

                dummy_flag = true;
            }

            // フィルタ画面の左上に表示する座標を取得する
            int point_x = Location.X + SystemInformation.FrameBorderSize.Width + Panel_Main.Location.X + Panel_Main.Margin.Left + _ListView.Margin.Left + _ListView.TopItem.Bounds.X + _ListView.Column_PointX(e.Column);
            // Screen Y of the top of the list: form top, frame border, caption bar, panel position
            // and the margins, so the filter dialog opens over the list header.
            int point_y = Location.Y + SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight + Panel_Main.Location.Y + Panel_Main.Margin.Top + _ListView.Margin.Top;
            Point point = new Point(point_x, point_y);

            // フィルタ画面のサイズを取得
            Size size = new Size(column.Width, _ListView.TopItem.Bounds.Y);

            // ダミーを削除
            if (dummy_flag)
            {
                // The dummy item is removed only after both the X position and the height have
                // been read from TopItem.Bounds; removed earlier, it would leave TopItem null.
                _ListView.DeleteDummyItem();
            }

            // 子画面
            var name = column.Text;
            // Stays null when the header text matches none of the column resource strings, and
            // then no dialog is shown.
            LogViewer.Filter.FilterBaseDialog child = null;
            // The column is picked by comparing its header text with the localized resource name;
            // string.Compare returns 0 only for an exact, case-sensitive match.
            if (string.Compare(name, Properties.Resources.Column_FileName) == 0)
            {// ファイル名
                // Each branch passes a clone of the full log list together with that column's own
                // filter to Filtering_Log_WithoutMe, then passes the result and the filter to the
                // dialog.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.FileNameFilter);

                // The dialog is given the header position and size computed above, plus the live
                // filter object that its Set_FilterStatus later updates.
                child = new LogViewer.Filter.FilterDialog_Filename(countLogList, _log.FileInfo.FilterMgr.FileNameFilter, point, size);
                // Subscribing before Show ensures the handler runs when the dialog closes; that
                // handler also disposes the dialog.
                child.FormClosed += new FormClosedEventHandler(fileName_FormClosed);
            }
            else if (string.Compare(name, Properties.Resources.Column_Level) == 0)
            {// レベル
                // Same pattern as the file name branch, for the level filter.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.LevelFilter);

                child = new LogViewer.Filter.FilterDialog_Level(countLogList, _log.FileInfo.FilterMgr.LevelFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(level_FormClosed);
            }
            else if (string.Compare(name, Properties.Resources.Column_TimeStamp) == 0)
            {// 時刻
                // Same pattern, using the time stamp filter.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.TimeStampFilter);

                child = new LogViewer.Filter.FilterDialog_TimeStamp(countLogList, _log.FileInfo.FilterMgr.TimeStampFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(time_FormClosed);

            }
            else if (string.Compare(name, Properties.Resources.Column_EventType) == 0)
            {// イベント種別
                // Same pattern, using the event type filter.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.EventTypeFilter);

                child = new LogViewer.Filter.FilterDialog_EventType(countLogList, _log.FileInfo.FilterMgr.EventTypeFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(eType_FormClosed);
            }
            else if (string.Compare(name, LogViewer.Properties.Resources.Column_Model) == 0)
            {
                // Same pattern, using the model filter seeded in Set_NewLog.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.ModelFilter);

                child = new LogViewer.Filter.FilterDialog_Model(countLogList, _log.FileInfo.FilterMgr.ModelFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(model_FormClosed);
            }
            else if (string.Compare(name, LogViewer.Properties.Resources.Column_EthernetAddr) == 0)
            {
                // Same pattern, using the Ethernet address filter seeded in Set_NewLog.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.EthernetAddressFilter);

                child = new LogViewer.Filter.FilterDialog_EthernetAddr(countLogList, _log.FileInfo.FilterMgr.EthernetAddressFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(ether_FormClosed);
            }
            else if (string.Compare(name, LogViewer.Properties.Resources.Column_HostName) == 0)
            {
                // Same pattern, using the host name filter seeded in Set_NewLog.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.HostNameFilter);

                child = new LogViewer.Filter.FilterDialog_HostName(countLogList, _log.FileInfo.FilterMgr.HostNameFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(host_FormClosed);
            }
            else if (string.Compare(name, LogViewer.Properties.Resources.Column_Message) == 0)
            {// メッセージ
                // Same pattern, using the message filter.
                countLogList = _log.FileInfo.FilterMgr.Filtering_Log_WithoutMe(LogInfoCollection.Get_CloneLogList(_log.LogList), _log.FileInfo.FilterMgr.MessageFilter);

                child = new LogViewer.Filter.FilterDialog_Message(countLogList, _log.FileInfo.FilterMgr.MessageFilter, point, size);
                child.FormClosed += new FormClosedEventHandler(msg_FormClosed);
            }

            // Only a matched column opens a dialog; an unmatched header does nothing.
            if(child != null)
            {
                // The column index is stored in Tag so the closed handler can update the check
                // mark on the right header; each handler casts it back to int.
                child.Tag = e.Column;
                // Show is modeless, so this method returns at once, and the FormClosed handler
                // finishes the work later.
                child.Show();
            }
        }

        /// <summary>
        /// ファイル名クローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void fileName_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_Filename work = (LogViewer.Filter.FilterDialog_Filename)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Only OK commits the filter. Set_FilterStatus must run before SetCheckStatus and
            // Reload_ListView, because both read the filter state it writes. Any other result
            // leaves the filter unchanged, and the dialog is disposed in every case.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.FileNameFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// レベルクローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void level_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_Level work = (LogViewer.Filter.FilterDialog_Level)sender;

            // カラム番号
            int column = (int)work.Tag;

            // As in fileName_FormClosed: on OK, commit the level filter first, then update the
            // header mark and refilter.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.LevelFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// 時刻クローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void time_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_TimeStamp work = (LogViewer.Filter.FilterDialog_TimeStamp)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the time stamp filter: Set_FilterStatus, then the check mark from
            // TimeStampFilter.Filtering, then the reload.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.TimeStampFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// イベント種別クローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void eType_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_EventType work = (LogViewer.Filter.FilterDialog_EventType)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the event type filter; cancelling only disposes the dialog.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.EventTypeFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// 機器名クローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void model_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_Model work = (LogViewer.Filter.FilterDialog_Model)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the model filter. Reload_ListView refilters from the full LogList, so
            // loosening this filter can bring back rows hidden earlier.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.ModelFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// Ethernetアドレスクローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void ether_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_EthernetAddr work = (LogViewer.Filter.FilterDialog_EthernetAddr)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the Ethernet address filter, using the column index read from Tag.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.EthernetAddressFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// ホスト名クローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void host_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_HostName work = (LogViewer.Filter.FilterDialog_HostName)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the host name filter; the dialog is disposed whatever the result.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.HostNameFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }

        /// <summary>
        /// メッセージクローズ時イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void msg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // フィルタ情報画面
            LogViewer.Filter.FilterDialog_Message work = (LogViewer.Filter.FilterDialog_Message)sender;

            // カラム番号
            int column = (int)work.Tag;

            // Same order for the message filter. The status bar is updated by Reload_ListView
            // through Set_StatusLabel.
            if (work.DialogResult == DialogResult.OK)
            {// 「OK」押下時
                // フィルタ情報を反映させる
                work.Set_FilterStatus();

                // カラムのチェック状態を反映
                _ListView.SetCheckStatus(column, _log.FileInfo.FilterMgr.MessageFilter.Filtering);

                // ListView再読み込み
                Reload_ListView();
            }

            // フィルタ画面を破棄
            work.Dispose();
        }
        #endregion
    }
}
