/*
 * Defines the serializable settings that RegistryManager stores: window sizes, positions, the tree
 * view width and list column widths, plus a most-recently-used file list. Constructors set the
 * defaults, and Check_MyMember repairs null column-width objects after loading.
 * ApplicationSettings keeps FileHistory newest first, with at most five unique paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LogViewer.Log;

namespace LogViewer
{
	/// <summary>
	/// ウィンドウの設定値クラス
	/// </summary>
	[Serializable]
	public class WindowSettings
	{
		/// <summary>TreeViewの横の長さ</summary>
		public int TreeViewWidth;
		/// <summary>MainWindowのサイズ</summary>
		public Size MainWindowSize;
		/// <summary>MainWindowの座標</summary>
		public Point MainWindowLocation;
		/// <summary>初期化したかどうか</summary>
		public bool MainWindowFirst = true;
		/// <summary>リストビューの横の列</summary>
		public ColumnsWidth MainListColumnWidth;
		/// <summary>SearchWindowのサイズ</summary>
		public Size SearchWindowSize;
		/// <summary>SearchWindowの座標</summary>
		public Point SearchWindowLocation;
		/// <summary>初期化したかどうか</summary>
		public bool SearchWindowFirst = true;
		/// <summary>リストビューの横の列</summary>
		public ColumnsWidth SearchListColumnWidth;

		/// <summary>デフォルトのプロパティ</summary>
		public WindowSettings()
		{
			// 初期値
			TreeViewWidth = 145;
			MainWindowSize = new Size(930, 520);
			MainWindowLocation = new Point(0, 0);
			MainListColumnWidth = new ColumnsWidth();

			SearchWindowSize = new Size(850, 530);
			SearchWindowLocation = new Point(0, 0);
			SearchListColumnWidth = new ColumnsWidth();
		}
		
		/// <summary>初期化していないとき初期化する</summary>
		public void Check_MyMember()
		{
			// Needed after deserialization, which restores fields without running this class's
			// constructor or field initializers.
			if (MainListColumnWidth == null) { MainListColumnWidth = new ColumnsWidth(); }
			if (SearchListColumnWidth == null) { SearchListColumnWidth = new ColumnsWidth(); }
		}
	}

	/// <summary>ListもしくはSearchViewの列の横のサイズ</summary>
	[Serializable]
	public class ColumnsWidth
	{
		/// <summary>path</summary>
		public int ColumnWidth_Path;
		/// <summary>status</summary>
		public int ColumnWidth_Level;
		/// <summary>TimeStamp</summary>
		public int ColumnWidth_TimeStamp;
		/// <summary>Event Type</summary>
		public int ColumnWidth_EventType;
		/// <summary>HostName</summary>
		public int ColumnWidth_HostName;
		/// <summary>Ethernet Address</summary>
		public int ColumnWidth_EthernetAddress;
		/// <summary>Model</summary>
		public int ColumnWidth_Model;
		/// <summary>Message</summary>
		public int ColumnWidth_Message;

		/// <summary>default</summary>
		public ColumnsWidth()
		{
			// Every width starts at -1 until a real width is stored.
			ColumnWidth_Path = -1;
			ColumnWidth_Level = -1;
			ColumnWidth_TimeStamp = -1;
			ColumnWidth_EventType = -1;
			ColumnWidth_Model = -1;
			ColumnWidth_EthernetAddress = -1;
			ColumnWidth_HostName = -1;
			ColumnWidth_Message = -1;
		}
	}

	/// <summary>
	/// アプリケーションの設定値クラス
	/// </summary>
	[Serializable]
	public class ApplicationSettings
	{
		/// <summary>HISTORY_MAX_NUM</summary>
		const int HISTORY_MAX_NUM = 5;

		/// <summary>ファイルの履歴情報</summary>
		public List<LogFileInfo> FileHistory;

		/// <summary>デフォルトのプロパティ</summary>
		public ApplicationSettings()
		{
			FileHistory = new List<LogFileInfo>();
		}

		/// <summary>ファイルの履歴情報に追加</summary>
		/// <param name="info">ファイルの履歴情報</param>
		public void Add_FileHistory(LogFileInfo info)
		{
			// A path already present (compared case-sensitively) is moved to the front with the
			// new info, e.g. adding C to [A,B,C,D,E] gives [C,A,B,D,E].
			for (int i = FileHistory.Count - 1; i >= 0; i--)
			{
				if (String.Compare(FileHistory[i].FilePath, info.FilePath) == 0)
				{
					FileHistory.RemoveAt(i);
					FileHistory.Insert(0, info);
					return;
				}
			}

			// For a new path when five entries exist, the oldest is dropped first, so adding F to
			// [A,B,C,D,E] gives [F,A,B,C,D].
			if (FileHistory.Count >= HISTORY_MAX_NUM)
			{
				FileHistory.RemoveAt(FileHistory.Count - 1);		// 開く最大数より一つ少ない数だけ保存しておく
			}

			FileHistory.Insert(0, info);
		}

		/// <summary>ファイルの履歴情報を削除</summary>
		/// <param name="filePath">ファイルの履歴情報</param>
		public void Remove_FileHistory(string filePath)
		{
			// Walking backwards keeps the remaining indices valid during removal, so every entry
			// with that path is removed, not just the first.
			for (int i = FileHistory.Count - 1; i >= 0; i--)
			{
				if (String.Compare(FileHistory[i].FilePath, filePath) == 0)
				{
					FileHistory.RemoveAt(i);
				}
			}
		}
	}
}
