/*
 * Main log viewer window: it lists available logs in a tree, loads the selected one into a
 * filterable, sortable list, and offers open, export, history and detail search. Local log files
 * and, when Program.IsEmodel is set, system-log dates fetched through _pipeClient are merged into
 * one date list. Selecting a child node in the tree is what loads a log: every path (startup,
 * refresh, open, history) ends by rebuilding the tree and letting Select_CurrentNode pick a node,
 * which raises AfterSelect and runs Reload_Display. The unfiltered log lives in
 * _currentLogList_Origin; each display pass filters a clone of it into _currentLogList_Filtering
 * and feeds the list view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogViewer.Log;
using LogViewer.Filter;
using LogViewer.DetailSearch;
using System.IO;

namespace LogViewer
{
	public partial class MainForm : Form
	{
		#region 変数
		//	引数で受け取ったファイルパス
		private string _filePath;
		//
		//	更新ボタンが押された
		private bool _fromRefresh;
		//
		//	ローカル内にあるログファイルリスト
		private List<LogFileInfo> _logFileList;
		//
		//	履歴に残ってるログファイルリスト
		private List<LogFileInfo> _historyFileList;
		//
		//	表示しているログ
		private LogInfoCollection _currentLogList_Origin;
		//
		//	表示しているログ(フィルター後)
		private LogInfoCollection _currentLogList_Filtering;
		//
		//	表示しているログのフィルター管理クラス
		private FilterManager _currentFilterMgr;
		//
		//	ログファイル管理クラス
		private LogFileManager _logFileMgr;
		//
		//	詳細結果 (保持して、最初は空の状態で表示する)
		private DetailSearchLog _detailSearchLog;
		//
		//	詳細結果ダイアログ
		private Dialog_DetailSerach_Result _searchResultDialog;

		//	Window情報
		private WindowSettings _windowSettings;
		//	Application情報
		private ApplicationSettings _appSettings;
		//	ログリスト
		private FormItems.LogListView _LogListView;
		//	システムログ(E-model)用 接続クライアント
		private PipeClient _pipeClient;
		//	現在表示しているListView
		private FormItems.LogListView _currentLogListView;

		#endregion 変数
		#region 初期化
		//------------------------------------------------------------------
		//	初期化
		//------------------------------------------------------------------
		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="filePath">表示するログのパス</param>
		public MainForm(string filePath)
		{
			//	初期値
			_filePath = filePath;
			// Every collection and settings object is created before InitializeComponent, so
			// handlers that fire during or right after layout never see a null field; Load later
			// replaces the settings with stored ones.
			_logFileList = new List<LogFileInfo>();
			_historyFileList = new List<LogFileInfo>();
			_currentLogList_Origin = new LogInfoCollection();
			_currentLogList_Filtering = new LogInfoCollection();
			_currentFilterMgr = new FilterManager();
			_logFileMgr = new LogFileManager();
			_detailSearchLog = new DetailSearchLog();
			_windowSettings = new WindowSettings();
			_appSettings = new ApplicationSettings();

			// Designer controls must exist before FontSetter and the tree image list are applied
			// to them.
			InitializeComponent();
			FontSetter.Fix(this);

			//	惜しい中華フォントを直す
			_TreeView.ImageList = imageList_TreeView;
			// The log list view is built in code rather than by the designer; it is only placed
			// into the split container's right panel by Set_LogListView during Load.
			_LogListView = new FormItems.LogListView();
			_LogListView.HeaderDropdown += new EventHandler<SpritButtonListView.HeaderDropdownArgs>(_LogListView_HeaderDropdown);
			_LogListView.ColumnClick += new ColumnClickEventHandler(_LogListView_ColumnClick);

			_LogListView.SmallImageList = imageList1;
			_pipeClient = new PipeClient();
			// DebugMode is tested as a bit flag, so other mode bits may be set at the same time;
			// the matching reset to 0 happens in MainForm_FormClosing under the same test.
			if ((DebugLog.CurrentMode & DebugLog.DebugMode.File) == DebugLog.DebugMode.File) {
				_pipeClient.SetLogMode(1);
			}
		}
		#endregion 初期化

		#region Form : Load
		//------------------------------------------------------------------
		//	Form : Load時
		//------------------------------------------------------------------
		/// <summary>
		/// FormLoad時
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Order matters: settings must be loaded first because Set_HistoryMenu reads
			// _appSettings.FileHistory and Set_LogListView reads the stored column widths, and the
			// file list must be gathered before the tree is built from it.
			Load_Settings();
			Set_HistoryMenu();
			Set_LogListView();
			Get_LogFileList();
			Set_TreeViewItem();
		}

		/// <summary>
		/// 設定ファイルから レジストリへの保存のみ対応
		/// </summary>
		private void Load_Settings()
		{
			// A null result falls back to defaults for application settings; window settings are
			// used as returned.
			_appSettings = RegistryManager.Load_AppSettings();
			if (_appSettings == null) {
				_appSettings = new ApplicationSettings();
			}
			
			_windowSettings = RegistryManager.Load_WindowSettings();

			Size = _windowSettings.MainWindowSize;
			// The stored splitter position is applied only when it is at least the left panel's
			// minimum size, so a zero or too small stored width keeps the designer layout.
			if (_windowSettings.TreeViewWidth >= splitContainer1.Panel1MinSize) {
				splitContainer1.SplitterDistance = _windowSettings.TreeViewWidth;
			}
			
			// MainWindowFirst is cleared in Save_WindowSettings on every close, so the stored
			// location is skipped only until the window has been closed once.
			if (_windowSettings.MainWindowFirst == false) {
				Set_WindowLocation(_windowSettings);
			}
		}
		/// <summary>
		/// 位置 サイズに変更する
		/// </summary>
		/// <param name="setting">設定ファイルクラス</param>
		private void Set_WindowLocation(WindowSettings setting)
		{
			//	移動
			if (_windowSettings.MainWindowLocation.X < 0) _windowSettings.MainWindowLocation.X = 0;
			// Negative coordinates are clamped to 0 first; the only caller passes _windowSettings
			// itself, so setting and _windowSettings refer to the same object here.
			if (_windowSettings.MainWindowLocation.Y < 0) _windowSettings.MainWindowLocation.Y = 0;
			int	wx = setting.MainWindowLocation.X + this.Width;
			// Keeps the right edge inside the working area: with a working width of 1920, a window
			// width of 800 and a stored X of 1500, wx is 2300, so X becomes 1920 - 800 = 1120.
			if (wx > Screen.GetWorkingArea(this).Width) setting.MainWindowLocation.X = Screen.GetWorkingArea(this).Width - this.Width;
			int wh = setting.MainWindowLocation.Y + this.Height;
			if (wh > Screen.GetWorkingArea(this).Height) setting.MainWindowLocation.Y = Screen.GetWorkingArea(this).Height - this.Height;
			Location = _windowSettings.MainWindowLocation;
		}







		#endregion Form : Load

		#region Form : Closing
		//------------------------------------------------------------------
		//	Form : Closing時
		//------------------------------------------------------------------
		/// <summary>
		/// FormClosing時
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the search result dialog first runs _searchResultDialog_FormClosed, which
			// copies that dialog's size and position into _windowSettings before they are written
			// below.
			if (_searchResultDialog != null && !_searchResultDialog.IsDisposed) {
				_searchResultDialog.Close();
			}
			if (_appSettings != null) {
				RegistryManager.Write_AppSettings(_appSettings);
			}
			if (_windowSettings != null) {
				// Current form state is copied into _windowSettings before the write, otherwise
				// the values loaded at startup would be saved unchanged.
				Save_WindowSettings();
				RegistryManager.Write_WindowSettings(_windowSettings);
			}
			if ((DebugLog.CurrentMode & DebugLog.DebugMode.File) == DebugLog.DebugMode.File) {
				_pipeClient.SetLogMode(0);
			}
			DebugLog.Output("---------------end    {0}---------------", DateTime.Now);
		}


		/// <summary>
		/// 設定を保存する
		/// </summary>
		private void Save_WindowSettings()
		{
			// SplitterDistance is read back as the tree width, matching how Load_Settings restores
			// it.
			_windowSettings.TreeViewWidth			= splitContainer1.SplitterDistance;
			_windowSettings.MainWindowFirst			= false;
			_windowSettings.MainWindowSize			= this.Size;
			_windowSettings.MainWindowLocation		= this.Location;
			_windowSettings.MainListColumnWidth		= _LogListView.ColumnsWidth;
		}
		#endregion Form : Closing

		#region TreeView関連
		//------------------------------------------------------------------
		//	TreeView関連
		//------------------------------------------------------------------
		private void Get_LogFileList()
		{
			// Rebuilds the merged date list from scratch; _logFileList is replaced, so node tags
			// created from the previous list no longer belong to it.
			_logFileList = _logFileMgr.Get_LogFileList(_filePath);
			
			//	Eモデルの場合はここでシステムログのデータを取ってくる
			List<LogFileInfo> sysloglist = null;
			if (Program.IsEmodel) {
				// System-log dates are fetched only in the E-model build; otherwise sysloglist
				// stays null and the merge loop is skipped.
				sysloglist = _pipeClient.GetDateList();
			}

			//	配列変換
			Dictionary<string, LogFileInfo> logfiledic =  _logFileList.ToDictionary(info => info.Date);
			if (sysloglist != null) {
				for (int i = 0; i < sysloglist.Count; i++) {
					//	LogViewer .aml で 時間もシステム側にある場合 フラグを立てる
					if (logfiledic.ContainsKey(sysloglist[i].Date)) {
						// A date present both locally and in the system log stays one entry,
						// flagged with HasSyslog so Set_CurrentLogFile reads both sources for it.
						logfiledic[sysloglist[i].Date].HasSyslog = true;
					} else {
						//	存在しない日時のみファイルリストにそのまま追加
						_logFileList.Add(sysloglist[i]);
					}
				}
			}

			//	再ソート
			_logFileList.Sort(
				delegate(LogFileInfo file1, LogFileInfo file2) {
					// Arguments are swapped (file2 before file1), so the list is in descending
					// string order of Date.
					return string.Compare(file2.Date, file1.Date);
				}
			);
		}
		/// <summary>
		/// Rebuilds the whole tree: date root, an optional childless separator node, then the
		/// file-history root; Select_CurrentNode relies on the date root being first and the
		/// history root being last.
		/// </summary>
		private void Set_TreeViewItem()
		{
			_TreeView.Nodes.Clear();
			// With both lists non-empty there are three roots, with one list only there is one
			// root, and an empty tree leads Select_CurrentNode to reset the display.
			Set_TreeViewItem_Date();

			//	親ノードを区切るのはローカル履歴が一つでも存在する場合だけ
			if (_TreeView.Nodes.Count > 0 && _historyFileList.Count > 0) {
				TreeNode separator = new TreeNode();
				// The separator has no Tag and no parent, so selecting it is ignored by
				// _TreeView_AfterSelect.
				_TreeView.Nodes.Add(separator);
			}

			Set_TreeViewItem_File();

			_TreeView.ExpandAll();
			_TreeView.Refresh();
			// Selecting a node here raises AfterSelect, which is what actually loads and displays
			// the log after a rebuild.
			Select_CurrentNode();
		}
		private void Set_TreeViewItem_Date()
		{
			// No date root is added when there are no dates, which makes the history root Nodes[0]
			// as well as the last node.
			if (_logFileList.Count <= 0) {
				return;
			}

			//	親ノード
			TreeNode parent = new TreeNode();
			// Reload_Display and Select_CurrentNode identify this root by comparing its Text with
			// the same resource string, so the text doubles as the root's identity.
			parent.Text = Properties.Resources.TreeView_Date;
			parent.ImageIndex = (int)TreeIconNum.Date;

			TreeNode _date;
			foreach (LogFileInfo item in _logFileList) {
				_date = new TreeNode();
				_date.Text = item.Name;
				_date.ImageIndex = (int)TreeIconNum.Day;
				// The LogFileInfo is kept in Tag so selection, sorting and history code can get
				// back to it from the node.
				_date.Tag = item;
				parent.Nodes.Add(_date);
			}
			_TreeView.Nodes.Add(parent);
		}
		private void Set_TreeViewItem_File()
		{
			if (_historyFileList.Count <= 0) {
				return;
			}

			//	親ノード
			TreeNode parent = new TreeNode();
			parent.Text = Properties.Resources.TreeView_File;
			parent.ImageIndex = (int)TreeIconNum.Files;

			TreeNode _file;
			foreach (LogFileInfo item in _historyFileList) {
				_file = new TreeNode();
				_file.Text = item.Name;
				_file.ImageIndex = (int)TreeIconNum.File;
				_file.Tag = item;
				// The tooltip shows the full path because only the file name is used as the node
				// text.
				_file.ToolTipText = item.FilePath;
				parent.Nodes.Add(_file);
			}
			_TreeView.Nodes.Add(parent);
		}
		private void _TreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			DebugLog.Output("_TreeView_AfterSelect : {0}", e.Node.Name);
			// Only child nodes load a log; roots and the separator have no parent. The node's
			// parent text tells Reload_Display which kind of entry it is.
			if (e.Node.Parent != null) {
				Reload_Display(e.Node.Parent.Text, e.Node.Tag as LogFileInfo, _fromRefresh);
			}
			// The refresh flag is consumed by the first selection after a refresh, so only that
			// one load is forced.
			_fromRefresh = false;
		}
		#endregion TreeView

		#region ログファイル情報取得
		//------------------------------------------------------------------
		//	ログファイル情報取得
		//------------------------------------------------------------------
		/// <summary>
		/// プログレスバーダイアログが必要だから別スレッドで表示する
		/// </summary>
		private bool Reload_Display(string parentNodeName, LogFileInfo info, bool force)
		{
			// Returns true only when the log was loaded and shown; a node without a LogFileInfo
			// tag or under an unknown root returns false without touching the display.
			if (info == null) {
				return false;
			}
			//	タイトル情報 及び 読み込む情報先の切り替え

			string title = Properties.Resources.ApplicationName;
			
			
			//	返却値
			Result result = Result.None;

			// 親ノードが日時データか
			if (string.Compare(parentNodeName, Properties.Resources.TreeView_Date) == 0) {
				title = string.Format(Properties.Resources.MainForm_Title, info.Date);
			}
			// ファイル名
			else if (string.Compare(parentNodeName, Properties.Resources.TreeView_File) == 0) {
				// History entries whose header date equals HeaderDateTime_Null get a title with
				// the file name only; others show both date and name.
				if (string.Compare(info.Date, Properties.Resources.HeaderDateTime_Null) == 0) {
					title = string.Format(Properties.Resources.MainForm_Title, info.Name);
				} else {
					title = string.Format(Properties.Resources.MainForm_Title_WithFileName, info.Date, info.Name);
				}
			} else {
				return false;
			}

			//	ムキー
			Action loadLog = () =>
							{
								// When the current file is the same one and force is false,
								// Set_CurrentLogFile returns Complete at once, so the filters,
								// sort state and title below are still reapplied.
								result = Set_CurrentLogFile(info, force);
								if (result != Result.Complete)		{
									return;
								}

								//	 フィルター：コピーしたログデータが参照してくれと言わんばかりにfilterを操作してくで。
								//	 あとはソートすれば良い。
								_currentFilterMgr = info.FilterMgr;
								_currentFilterMgr.ModelFilter.Add(_currentLogList_Origin.LogInfoList, false);
								_currentFilterMgr.EthernetAddressFilter.Add(_currentLogList_Origin.LogInfoList, false);
								_currentFilterMgr.HostNameFilter.Add(_currentLogList_Origin.LogInfoList, false);

								// Control updates are wrapped because loadLog may run away from
								// the UI thread inside the progress dialog; Invoke marshals them
								// back and runs them inline when already on the UI thread.
								Action setCheck = () =>
													{
														_currentLogListView.SetColumnChecked(_currentFilterMgr);

														//	ソートステータスをセット
														_currentLogListView.SetSortStatus(info.SortIndex, info.SortOrder);
														Reload_ListView();

														//	Form Text Set
														this.Text = title;
													};
								if (InvokeRequired) {
									Invoke(setCheck);
								} else {
									setCheck();
								}
								
							};


			// The progress dialog is shown only for a real load; an already loaded file is
			// re-shown directly without a dialog. result is written by the closure and read after
			// this branch returns.
			if (force || IsNeedReloadFile(info)) {
				Dialog_DetailSearch_Progress progress = new Dialog_DetailSearch_Progress(loadLog, this);
				progress.Owner = this;
				progress.StartPosition = FormStartPosition.CenterParent;
				progress.ShowDialog();
			} else {
				loadLog.Invoke();
			}

			//	履歴ファイルリストから削除する
			if (result != Result.Complete) {
				// On failure the entry is dropped from the tree's history list and the tree
				// rebuilt; removal is a no-op for date entries, which are not in that list.
				Remove_HistoryFileList(info);
				//	ツリー再構築時の選択では読み込まない（失敗したログを選び直して繰り返さない）
				_TreeView.AfterSelect -= new TreeViewEventHandler(_TreeView_AfterSelect);
				Get_LogFileList();
				Set_TreeViewItem();
				_TreeView.AfterSelect += new TreeViewEventHandler(_TreeView_AfterSelect);
				string	cap = "";
				// FileNotExists and InvalidFile get specific messages; every other non-Complete
				// result uses the generic read-failure text.
				if (result == Result.FileNotExists) {
					cap = Properties.Resources.Msg_FileNotExists;
				}
				else if (result == Result.InvalidFile) {
					cap = Properties.Resources.Msg_InvaildFile;
				}
				else {
					cap = Properties.Resources.Msg_ReadFileFailed;
				}
				MessageBox.Show(cap, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return (result == Result.Complete);
		}
		private bool IsNeedReloadFile(LogFileInfo info)
		{
			// Two entries count as the same loaded log only if parent kind, name, path and
			// HasSyslog all match, so the same file reached from the date root and from the
			// history root is loaded again.
			LogFileInfo current = _currentLogList_Origin.LogFile;

			if ((current.Parent == info.Parent)
				&& (string.Compare(current.Name, info.Name) == 0)
				&& (string.Compare(current.FilePath, info.FilePath) == 0)
				&& (current.HasSyslog == info.HasSyslog)){
					return false;
			}
			
			return true;
		}
		private Result Set_CurrentLogFile(LogFileInfo info, bool force)
		{
			List<LogInfo> logList = new List<LogInfo>();
			Result result = Result.None;
			//	リロードする必要があるか
			if (!force) {
				// Same identity test as IsNeedReloadFile; without force, re-selecting the shown
				// log keeps the current data without rereading.
				LogFileInfo current = _currentLogList_Origin.LogFile;
				if ((current.Parent == info.Parent)
					&& (string.Compare(current.Name, info.Name) == 0)
					&& (string.Compare(current.FilePath, info.FilePath) == 0)
					&& (current.HasSyslog == info.HasSyslog)) {
					return Result.Complete;
				}
			}

			//
			//	ここではすべて返却値Complete以外は失敗と考える
			//
			//	Eモデルの場合のシステムログ読み込み
			//
			if (info.HasSyslog) {
										// System-log rows are collected first; a null reply simply
										// adds nothing.
										List<LogInfo> tmplist = _pipeClient.GetDataOfDate(info);
										if (tmplist != null) {
											logList.AddRange(tmplist);
										}
			}




			//
			//	Local内にあるファイルの読み込み
			//
			if (File.Exists(info.FilePath)) {
				//  ファーム読み込み
				result = _logFileMgr.Check_FileHeader(info);
				// A failed header check returns that result at once, discarding any system-log
				// rows already gathered for this entry.
				if (result != Result.Complete) {
					return result;
				}

				//	ログデータ作成
				//	Local内にあるファイルの読み込み
				List<LogInfo>	tmplist = _logFileMgr.Analyze_LogData(info);
				if (tmplist != null) {
					logList.AddRange(tmplist);
				}
			}
			//	いずれかに成功したか
			if (logList == null || logList.Count == 0) {
				// Having no rows from either source is reported as FileNotExists, which also
				// covers an existing file that yields no entries.
				result = Result.FileNotExists;
				return result;
			}

			//	表示ファイルの切り替え
			_currentLogList_Origin.LogFile = info;
			_currentLogList_Origin.LogInfoList = logList;

			result = Result.Complete;
			return result;
		}

		/// <summary>
		/// 読み込みに成功したファイルパスだけ保持しておく(ファイルヘッダー情報込み)
		/// </summary>
		private void Add_HistoryFileList(LogFileInfo info)
		{
			// History entries are unique by FilePath; opening a path already present keeps the
			// older LogFileInfo, including its filters and sort state.
			IEnumerable<LogFileInfo> tmpList
				= from file in _historyFileList where (string.Compare(info.FilePath, file.FilePath) == 0) select file;
			if (!tmpList.Any()) {
				info.Parent = ParentNode.File;
				_historyFileList.Add(info);
			}
		}
		/// <summary>
		/// 履歴ファイルリストから削除する
		/// </summary>
		/// <param name="info">対象のファイル情報</param>
		private void Remove_HistoryFileList(LogFileInfo info)
		{
			// Removal uses List.Contains on the instance, not a path comparison.
			if (_historyFileList.Contains(info)) {
				_historyFileList.Remove(info);
			}
		}
		/// <summary>
		/// 現在の情報からツリーの位置合わせを行う
		/// </summary>
		private void Select_CurrentNode()
		{
			int Count = _TreeView.Nodes.Count;
			// An empty tree clears the list by showing an empty LogInfoCollection.
			if (Count <= 0 || _currentLogList_Origin == null) {
				Console.WriteLine("Select_CurrentNode no Origin");
				_currentLogList_Origin = new LogInfoCollection();
				Reload_ListView();
				return;
			}

			// For the date root the match is by Name, for the history root by FilePath; the
			// history root is taken as the last node because the separator may sit between the two
			// roots.
			ParentNode	parent = _currentLogList_Origin.LogFile.Parent;
			//	ここでの0は日時　0以外は履歴ファイル
			if (parent == ParentNode.Date && string.Compare(_TreeView.Nodes[0].Text , Properties.Resources.TreeView_Date) == 0) {
				string name = _currentLogList_Origin.LogFile.Name;
				for (int i = 0; i < _TreeView.Nodes[0].Nodes.Count; i++) {
					TreeNode node = _TreeView.Nodes[0].Nodes[i];
					LogFileInfo info = node.Tag as LogFileInfo;
					//	ファイルパスと親ノード、日時が存在するか検索
					if (parent == ParentNode.Date && info != null && string.Compare(info.Name, name) == 0) {
						_TreeView.SelectedNode = _TreeView.Nodes[0].Nodes[i];
						return;
					}
				}
			}
			else if (parent == ParentNode.File && string.Compare(_TreeView.Nodes[Count - 1].Text , Properties.Resources.TreeView_File) == 0) {
			string path = _currentLogList_Origin.LogFile.FilePath;
			for (int i = 0; i < _TreeView.Nodes[Count - 1].Nodes.Count; i++) {
				TreeNode node = _TreeView.Nodes[Count - 1].Nodes[i];
				LogFileInfo info = node.Tag as LogFileInfo;
				//	ファイルパスと親ノード、日時が存在するか検索
				if (parent == ParentNode.File && info != null && string.Compare(info.FilePath, path) == 0) {
					_TreeView.SelectedNode = _TreeView.Nodes[Count - 1].Nodes[i];
					return;
				}
			}
		}
			//	それでも無効ならどっちかのルート下の最初の子項目を選択する
			if (_TreeView.SelectedNode == null && _TreeView.Nodes.Count > 0 && _TreeView.Nodes[0].Nodes.Count > 0) {
				_TreeView.SelectedNode = _TreeView.Nodes[0].Nodes[0];
			}
		}

		#endregion ログファイル情報取得

		#region LogList 関連
		//------------------------------------------------------------------
		//	LogList 関連
		//------------------------------------------------------------------
		//	標準のリストビューを格納しておく
		private void Set_LogListView()
		{
			// Panel2 is emptied first so only one list view is ever docked there.
			splitContainer1.Panel2.Controls.Clear();
			splitContainer1.Panel2.Controls.Add(_LogListView);
			_LogListView.Dock = DockStyle.Fill;
			// Column widths saved on the last close are restored here, which is why Load_Settings
			// must run before this.
			_LogListView.ColumnsWidth = _windowSettings.MainListColumnWidth;
			_currentLogListView = _LogListView;
		}
		
		private void _LogListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			//	現在表示しているテキストファイルからもらってきた数値を
			//	クソーさないように保存
			TreeNode node = _TreeView.SelectedNode;
			if (node == null) {
				return;
			}
			LogFileInfo info = node.Tag as LogFileInfo;
			if (info == null) {
				return;
			}
			info.SortIndex = _currentLogListView.SortIndex;
			info.SortOrder = _currentLogListView.SortOrder;
		}

		//  リストビューの表示を再更新する
		private void Set_FilteringStatus()
		{
			//  堅い奴を共有して柔らかいやつにフィルターをかける
			_currentLogList_Filtering.LogFile = _currentLogList_Origin.LogFile;
			// Filtering runs on a clone, so the unfiltered origin list is never changed by
			// filters.
			_currentLogList_Filtering.LogInfoList = _currentFilterMgr.Filtering_Log(_currentLogList_Origin.Clone_LogInfoList());
		}
		//	現在のリストをリロードする
		private void Reload_ListView()
		{
			// Filtering runs before the list reload, and the status label comes last because it
			// reads the filtered count.
			Set_FilteringStatus();
			_currentLogListView.Reload(_currentLogList_Filtering.LogInfoList);

			Set_StatusLabel();
		}


		#endregion LogList 関連

		#region LogList ソート/フィルター
		//------------------------------------------------------------------
		//	LogList ソート/フィルター
		//------------------------------------------------------------------
		//	フィルターダイアログを開く
		private void _LogListView_HeaderDropdown(object sender, SpritButtonListView.HeaderDropdownArgs e)
		{
			// Opens the filter dialog for the clicked column, positioned just over that header.
			List<LogInfo> filteringLog = new List<LogInfo>();

			//--------------------------
			//	見出しフィルター			
			ColumnHeader header = _currentLogListView.Columns[e.Column];

			bool needDummy = false;
			// An empty list has no TopItem to measure, so a dummy row is added for the measurement
			// and removed again afterwards.
			if (_currentLogListView.TopItem == null) {
				_currentLogListView.CreateDummyItem();
				needDummy = true;
			}

			// Position is built from the form's screen location plus frame border, caption, menu
			// height, tree panel width, splitter width, margins and the column's X offset, putting
			// the dialog at the clicked column's left edge.
			Point pos = new Point(	Location.X 
										+ SystemInformation.FrameBorderSize.Width
										+ splitContainer1.Margin.Left
										+ splitContainer1.Panel1.Width
										+ splitContainer1.SplitterWidth
										+ _currentLogListView.Margin.Left
										+ _currentLogListView.TopItem.Bounds.X  
										+ _currentLogListView.Column_PointX(e.Column),
									Location.Y
										+ SystemInformation.FrameBorderSize.Height
										+ SystemInformation.CaptionHeight
										+ menuStrip.Margin.Top
										+ menuStrip.Size.Height
										+ splitContainer1.Margin.Top
										+ _currentLogListView.Margin.Top
								);
			// The first row's Y is the header height, so the size covers the header: a 120 pixel
			// wide column with rows starting at Y 24 gives 120 by 24.
			Size _size = new Size(header.Width, _currentLogListView.TopItem.Bounds.Y);
			if (needDummy) {
				_currentLogListView.DeleteDummyItem();
			}
#region FilterDialog switch
			string text = header.Text;
			FilterBaseDialog dlg = null;
			if (string.Compare(text, Properties.Resources.Column_Level) == 0) {
				// Candidates are filtered by every filter except the one being edited, so the
				// dialog offers values still reachable under the other filters.
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.LevelFilter);
				dlg = new FilterDialog_Level(	filteringLog, _currentFilterMgr.LevelFilter,
												pos, _size);
				// The Tag action updates this column's check mark once the dialog is accepted;
				// FilterFormClosed runs it.
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.LevelFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_TimeStamp) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.TimeStampFilter);
				dlg = new FilterDialog_TimeStamp(	filteringLog, _currentFilterMgr.TimeStampFilter, 
													pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.TimeStampFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_EventType) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.EventTypeFilter);
				dlg = new FilterDialog_EventType(filteringLog, _currentFilterMgr.EventTypeFilter, 
													pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.EventTypeFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_Model) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.ModelFilter);
				dlg = new FilterDialog_Model(	filteringLog, _currentFilterMgr.ModelFilter, 
												pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.ModelFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_EthernetAddr) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.EthernetAddressFilter);
				dlg = new FilterDialog_EthernetAddr(filteringLog, _currentFilterMgr.EthernetAddressFilter, 
													pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.EthernetAddressFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_HostName) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.HostNameFilter);
				dlg = new FilterDialog_HostName(filteringLog, _currentFilterMgr.HostNameFilter, 
													pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.HostNameFilter.Filtering);
										});
			}
			else if (string.Compare(text, Properties.Resources.Column_Message) == 0) {
				filteringLog = _currentFilterMgr.Filtering_Log_WithoutMe(_currentLogList_Origin.Clone_LogInfoList(), _currentFilterMgr.MessageFilter);
				dlg = new FilterDialog_Message(	filteringLog, _currentFilterMgr.MessageFilter,
												pos, _size);
				dlg.Tag = new Action(() => {
											_currentLogListView.SetCheckStatus(e.Column, _currentFilterMgr.MessageFilter.Filtering);
										});
			}
#endregion FilterDialog switch

			if (dlg != null) {
				dlg.FormClosed += FilterFormClosed;
				// The dialog is modeless; its result is handled in FilterFormClosed.
				dlg.Show();
			}
		}
		private void FilterFormClosed(object sender, FormClosedEventArgs e)
		{
			FilterBaseDialog dlg = (FilterBaseDialog)sender;
			// Only OK applies the change: Set_FilterStatus runs first so the Tag action reads the
			// new Filtering state, and the list reload comes last. Any other result leaves filters
			// as they were.
			if (dlg.DialogResult == DialogResult.OK) {
				Action tmp = dlg.Tag as Action;

				dlg.Set_FilterStatus();
				if (tmp != null) {
					tmp();
				}
				Reload_ListView();
			}
			// The dialog is disposed on every close.
			dlg.Dispose();
		}

		#endregion LogList ソート/フィルター

		#region File操作
		//------------------------------------------------------------------
		//	File操作
		//------------------------------------------------------------------
		//	開く
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog()) {
				// The E-model build offers its wider file filter.
				if (Program.IsEmodel) {
					ofd.Filter = Properties.Resources.Ext_LogViewerAll;
				} else {
					ofd.Filter = Properties.Resources.Ext_LogViewer;
				}
				if (ofd.ShowDialog() == DialogResult.OK) {
					LogFileInfo info = new LogFileInfo();
					info.FilePath = ofd.FileName;
					info.Name = Path.GetFileName(info.FilePath);
					info.Parent = ParentNode.File;

					Result result = Result.Complete;
					// Loads without force; on success the tree rebuild selects the history node by
					// path, and that selection's load finds the same file already loaded, so it
					// only reapplies filters and sort and refreshes the list.
					Action loadLog = () => { result = Set_CurrentLogFile(info, false); };
					if (IsNeedReloadFile(info)) {
						Dialog_DetailSearch_Progress progress = new Dialog_DetailSearch_Progress(loadLog, this);
						progress.Owner = this;
						progress.StartPosition = FormStartPosition.CenterParent;
						progress.ShowDialog();
					} else {
						loadLog();
					}

					// Successful opens are stored in the persisted menu history and in the tree's
					// history list; on failure neither changes and the previous log stays shown.
					if (result == Result.Complete) {
						_appSettings.Add_FileHistory(info);
						Set_HistoryMenu();
						Add_HistoryFileList(info);
						Set_TreeViewItem();
					} else {
						MessageBox.Show(string.Format(Properties.Resources.Msg_ReadFileFailed, info.FilePath), 
										Properties.Resources.ApplicationName,
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
					}
				}
			}
		}


		//	クイックエクスポート
		private void exportLogViewerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Exports the rows currently shown in the list, so filters and sort order apply to the
			// output.
			Export_LogViewer(_currentLogListView.DisplayList, _currentLogList_Origin.LogFile);
		}
		private void Export_LogViewer(List<LogInfo> logList, LogFileInfo fileInfo)
		{
			bool ret = true;

			DialogResult diares = DialogResult.Cancel;
			String fileName = null;
			SaveFileDialog sfd = new SaveFileDialog();
			string date;
			try {
				date = fileInfo.Date;
				// Suggested file name: a HeaderDateTime_Null date gives no suffix, any other date
				// becomes "_" followed by the date.
				if (string.Compare(date, Properties.Resources.HeaderDateTime_Null) == 0) {
					date = "";
				}
				else {
					date = "_" + date;
				}
				
				if (Program.IsEmodel) {
					sfd.FileName = string.Format(Properties.Resources.DefaultSaveFileName_AMLX, date);
					sfd.Filter = Properties.Resources.Ext_LogViewerEx;
				}
				else {
					sfd.FileName = string.Format(Properties.Resources.DefaultSaveFileName_AML, date);
					sfd.Filter = Properties.Resources.Ext_LogViewer;
				}
				diares = sfd.ShowDialog();
				fileName = sfd.FileName;
			}
			finally {
				if (sfd != null)	sfd.Dispose();
			}

			// ret starts true and is overwritten by the export action; the message reflects its
			// value after the progress dialog returns.
			if (diares == DialogResult.OK) {
				Action exportLogViewer = () =>
										{
											// The E-model build writes the extended format,
											// matching the filter chosen above.
											ret = Program.IsEmodel ?
													Export.Output_LogViewerEx(fileName, logList.ToArray(), fileInfo)
													: Export.Output_LogViewer(fileName, logList.ToArray(), fileInfo);
										};
				Dialog_DetailSearch_Progress progress = new Dialog_DetailSearch_Progress(exportLogViewer, this);
				progress.Owner = this;
				progress.StartPosition = FormStartPosition.CenterParent;
				progress.ShowDialog();
				
				string cap = ret ? Properties.Resources.Msg_ExportSuccess : Properties.Resources.Msg_ExportFailed;
				MessageBoxIcon icn = ret ? MessageBoxIcon.Information : MessageBoxIcon.Error;
				MessageBox.Show(cap, Properties.Resources.ApplicationName, MessageBoxButtons.OK, icn);
			}
		}
		//	CSVエクスポート
		private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Export_CSV(_currentLogListView);
		}
		private void Export_CSV(FormItems.LogListView listView)
		{
			bool ret = true;
			
			DialogResult diares = DialogResult.Cancel;
			String fileName = null;
			SaveFileDialog sfd = new SaveFileDialog();
			string date;
			try {
				// The date in the suggested name comes from the main window's current log, also
				// when called from the search result dialog.
				date = _currentLogList_Origin.LogFile.Date;
				if (string.Compare(date, Properties.Resources.HeaderDateTime_Null) == 0) {
					date = "";
				} else {
					date = "_" + date;
				}
				sfd.FileName = string.Format(Properties.Resources.DefaultSaveFileName_CSV, date);
				sfd.Filter = Properties.Resources.Ext_CSV;
				diares = sfd.ShowDialog();
				fileName = sfd.FileName;
			}
			finally {
				if (sfd != null) sfd.Dispose();
			}

			if (diares == DialogResult.OK) {
				Action exportCsv = () => {
											// Exports listView.DisplayList, the rows shown by
											// whichever list view was passed in.
											ret = Export.Output_CSV(fileName, listView.DisplayList.ToArray());
										};
				Dialog_DetailSearch_Progress progress = new Dialog_DetailSearch_Progress(exportCsv, this);
				progress.Owner = this;
				progress.StartPosition = FormStartPosition.CenterParent;
				progress.ShowDialog();

				string cap = ret ? Properties.Resources.Msg_ExportSuccess : Properties.Resources.Msg_ExportFailed;
				MessageBoxIcon icn = ret ? MessageBoxIcon.Information : MessageBoxIcon.Error;
				MessageBox.Show(cap, Properties.Resources.ApplicationName, MessageBoxButtons.OK, icn);
			}
		}

		private void clearhistoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears only the persisted menu history; the tree's history list stays as it is.
			_appSettings.FileHistory.Clear();
			Set_HistoryMenu();
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DebugLog.Output("refreshToolStripMenuItem_Click");
			// Forces the next selection's load to reread the file even when the same entry is
			// reselected.
			_fromRefresh = true;
			Get_LogFileList();
			Set_TreeViewItem();
		}

		#endregion File操作

		#region Extra操作
		//------------------------------------------------------------------
		//	Extra操作
		//------------------------------------------------------------------
		private void detailSearchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog receives _detailSearchLog by ref, so it can replace the field with a new
			// result.
			using (Dialog_DetailSearch dlg = new Dialog_DetailSearch(ref _detailSearchLog, _logFileList, _historyFileList)) {
				if (dlg.ShowDialog() == DialogResult.OK) {
					// A single modeless result dialog is kept; a new search reuses the open dialog
					// and only passes it the new log.
					if (_searchResultDialog == null) {
						_searchResultDialog = new Dialog_DetailSerach_Result();
						_searchResultDialog.SaveToCSV += new EventHandler<EventArgs>(resultDlg_SaveToCSV);
						_searchResultDialog.SaveToLogViewer += new EventHandler<EventArgs>(resultDlg_SaveToLogViewer);
						_searchResultDialog.FormClosed += new FormClosedEventHandler(_searchResultDialog_FormClosed);
						_searchResultDialog.Set_DisplayStatus(this, _windowSettings);
						_searchResultDialog.Show(this);
					}
					_searchResultDialog.Set_NewLog(_detailSearchLog);
				}
			}
		}
		private void _searchResultDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Size, position and column widths are kept in _windowSettings so they are saved on
			// exit; the field is nulled so the next search creates a fresh dialog.
			_windowSettings.SearchWindowFirst			= false;
			_windowSettings.SearchWindowSize			= _searchResultDialog.Size;
			_windowSettings.SearchWindowLocation		= _searchResultDialog.Location;
			_windowSettings.SearchListColumnWidth		= _searchResultDialog.ColumnsWidthSet;
			
			_searchResultDialog.Dispose();
			_searchResultDialog = null;
		}
		private void resultDlg_SaveToLogViewer(object sender, EventArgs e)
		{
			Dialog_DetailSerach_Result dlg = (Dialog_DetailSerach_Result)sender;
			// Exports the result dialog's displayed rows with that log's own file info.
			Export_LogViewer(dlg.LogListView.DisplayList, dlg.Log.FileInfo);
		}
		private void resultDlg_SaveToCSV(object sender, EventArgs e)
		{
			Dialog_DetailSerach_Result dlg = (Dialog_DetailSerach_Result)sender;
			Export_CSV(dlg.LogListView);
		}
		#endregion Extra操作

		#region ページ操作
		//------------------------------------------------------------------
		//	ページ操作
		//------------------------------------------------------------------
		private void aboutLogViewerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (Dialog_VersionInfo dlg = new Dialog_VersionInfo()) {
				dlg.ShowDialog();
			}
		}
		#endregion ページ操作

		#region History操作
		/// <summary>
		/// 履歴メニューを作成する
		/// </summary>
		private void Set_HistoryMenu()
		{
			// The menu is rebuilt from _appSettings.FileHistory and disabled when it has no
			// entries.
			historyToolStripMenuItem.DropDownItems.Clear();
			historyToolStripMenuItem.Enabled = false;

			ToolStripMenuItem item;
			foreach (LogFileInfo info in _appSettings.FileHistory) {
				item = new ToolStripMenuItem();
				item.Text = info.Name;
				// The file path in Tag is how historyItem_Click and Remove_History find the entry
				// again.
				item.Tag = info.FilePath;
				item.ToolTipText = info.FilePath;
				item.Click += new EventHandler(historyItem_Click);
				historyToolStripMenuItem.DropDownItems.Add(item);
			}
			if (historyToolStripMenuItem.DropDownItems.Count > 0) {
				historyToolStripMenuItem.Enabled = true;
			}
		}
		private void Remove_History(LogFileInfo info)
		{
			_appSettings.Remove_FileHistory(info.FilePath);

			int Count = historyToolStripMenuItem.DropDownItems.Count;
			for (int i = Count -1; i >= 0; i--) {
				ToolStripItem temp = historyToolStripMenuItem.DropDownItems[i];
				// Searches from the end and removes only the first match; Set_HistoryMenu then
				// rebuilds the menu from settings anyway.
				if (temp.Tag != null && string.Compare((string)temp.Tag, info.FilePath) == 0) {
					historyToolStripMenuItem.DropDownItems.RemoveAt(i);
					break;
				}
			}
			Set_HistoryMenu();
		}

		private void historyItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Tag == null) {
				return;
			}
			string path = item.Tag.ToString();
			IEnumerable<LogFileInfo> tmpList
				= from file in _appSettings.FileHistory where (string.Compare(path, file.FilePath) == 0) select file;
			if (tmpList.Any()) {
				LogFileInfo info = tmpList.First();
				Result result = Result.Complete;
				Action loadLog = () => { result = Set_CurrentLogFile(info, false); };
				if (IsNeedReloadFile(info)) {
					Dialog_DetailSearch_Progress progress = new Dialog_DetailSearch_Progress(loadLog, this);
					progress.Owner = this;
					progress.StartPosition = FormStartPosition.CenterParent;
					progress.ShowDialog();
				} else {
					loadLog();
				}

				//	正常にファイル表示ができた場合
				if (result == Result.Complete) {
					// A successful load is added to the tree's history, and the tree rebuild
					// selects it, which refreshes the list.
					Add_HistoryFileList(info);
					Set_TreeViewItem();
				}
				//	履歴ファイルが見つからない場合 エラーなら削除するかどうか聞くようにする
				else if (result == Result.FileNotExists || result == Result.InvalidFile) {
					string cap = "";
					if (result == Result.FileNotExists) {
						cap = string.Format(Properties.Resources.Msg_FileNotExists_History, info.FilePath);
					}
					else {
						cap = string.Format(Properties.Resources.Msg_InvaildFile_History, info.FilePath);
					}
					if (MessageBox.Show(cap,
											Properties.Resources.ApplicationName,
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Error
						)
						== DialogResult.Yes) {
						Remove_History(info);
					}
				}
				//	ファイル読み込みに失敗
				else if (result == Result.Error) {
					MessageBox.Show(string.Format(Properties.Resources.Msg_ReadFileFailed, info.FilePath)
										, Properties.Resources.ApplicationName
										, MessageBoxButtons.OK
										, MessageBoxIcon.Error);
				}
			}
		}
		#endregion History操作

		#region StatusBar表示
		/// <summary>
		/// ステータスバーに表示している情報を、フィルターの切り替えによって変更する
		/// </summary>
		private void Set_StatusLabel()
		{
			// No date on the current log, as with the empty collection set by Select_CurrentNode,
			// leaves the label blank.
			if (string.IsNullOrEmpty(_currentLogList_Origin.LogFile.Date)) {
				statusLabel.Text = "";
			} else {
				if (!_currentFilterMgr.Filtering) {
					statusLabel.Text = string.Format(Properties.Resources.StatusBar_Text_Default, _currentLogList_Origin.LogInfoList.Count);
				} else {
					// While filtering, both the total and the shown row count are displayed.
					statusLabel.Text = string.Format(Properties.Resources.StatusBar_Text_Filtering, _currentLogList_Origin.LogInfoList.Count, _currentLogList_Filtering.LogInfoList.Count);
				}
			}
		}
		#endregion StatusBar表示

		#region Controlイベント
		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Focus returns to the tree after the splitter is dragged; the splitter itself has
			// TabStop off.
			_TreeView.Focus();
		}
		#endregion Controlイベント
	}
}
