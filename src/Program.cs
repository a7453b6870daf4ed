/*
 * Starts the log viewer as a single instance and configures it from command-line switches. Main
 * first tries to take a named mutex without waiting. If another process already holds it, Main
 * looks for a running copy of the same executable, brings its window forward and exits. Otherwise
 * Check_Args scans the arguments twice, first for -D to start debug logging and then for -R, -L
 * and -P, and only a valid -R folder lets MainForm open with that path. Switches are matched on
 * their first two characters, ignoring case, and each value is whatever follows the switch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LogViewer
{
	/// <summary>
	/// ログビューア起動用クラス
	/// </summary>
	static class Program
	{
		/// <summary>起動プロセス重複防止用グローバル名前付きミューテックス</summary>
		const string uniqueName = "Global\\LSL_LOG_VIEWER";
		/// <summary>起動プロセス重複防止用ローカル名前付きミューテックス</summary>
		const string localName = "Local\\LSL_LOG_VIEWER";

		// e-model対応 -START-
		/// <summary>スタンダードシリーズ製品ID</summary>
		const int PID_STANDARD = 0x33A;
		/// <summary>e-modelシリーズ製品ID</summary>
		const int PID_EMODEL = 0x1CD;
		/// <summary>ProSeriesシリーズ製品ID</summary>
		const int PID_PROFESSIONAL = 0x2D8;
		// e-model対応 -END-

		static Mutex _mutex;			//起動プロセス重複防止用
		/// <summary>
		/// Both mutexes sit in static fields, so they stay referenced for the life of the process.
		/// </summary>
		static Mutex _localMutex;		//起動プロセス重複防止用
		
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			//ミューテックスを作成
			//プロセス間で共有して使うので名前を決める
			MutexAccessRule rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl,
				AccessControlType.Allow);

			// The rule grants full control to the Everyone SID, so processes running under other
			// accounts can open the same named mutexes too.
			MutexSecurity security = new MutexSecurity();
			security.AddAccessRule(rule);

			bool createFlag;
			//ミューテックスの生成
			_mutex = new Mutex(false, uniqueName, out createFlag, security);
			_localMutex = new Mutex(false, localName, out createFlag, security);

			//起動中か調べる
			//他の人がミューテックスを取っていたらfalse
			if (_localMutex.WaitOne(0, false) == false)
			{
				//ミューテックスを取れなかった場合
				//ミューテックスを開放
				_mutex.Close();
				// Both handles are closed before the search, so this instance holds neither mutex
				// while it hands control to the running copy.
				_mutex = null;
				_localMutex.Close();
				_localMutex = null;

				//現在のプロセスが何者か調べる
				Process runningProcess = GetLogViewerProcess();

				//すでに起動済みか調べて、表示状態にする
				if (runningProcess != null)
				{
					//生きてるプロセスならフォアグラウンドに表示
					SetForeGround(runningProcess.MainWindowHandle);
				}
				// The second instance exits without parsing its own arguments, so switches passed
				// to it are not forwarded to the running copy.
				return;
			}

			// 引数のチェック
			string filePath = "";
			// filePath receives the -R folder; Check_Args fails when -R is missing or names a
			// folder that doesn't exist.
			if (!Check_Args(args, ref filePath))
			{
				DebugLog.Output("Invalid args!!");
				DebugLog.Output("---------------end    {0}---------------\r\n\r\n", DateTime.Now);
				return;
			}
			DebugLog.Output("Application start");

			//プロセスが誰もいないなら起動
			Application.Run(new MainForm(filePath));
		}

		/// <summary>
		/// 現在起動しているプロセス取得
		/// </summary>
		/// <returns>対象プロセス</returns>
		static Process GetLogViewerProcess()
		{
			//現在起動中のプロセス
			Process curproc = Process.GetCurrentProcess();
			// A candidate must share this process's name, have the same executable path (compared
			// ignoring case) and have a different process ID.
			int currentId = curproc.Id;
			Process[] procs = Process.GetProcessesByName(curproc.ProcessName);
			foreach (Process proc in procs)
			{
				//同じプロセスIDなら自分自身を探すようなので触らない
				if (proc.Id != currentId
					&& String.Compare(proc.MainModule.FileName, curproc.MainModule.FileName, true) == 0) {
					//ドンピシャなら表示状態にする
					return proc;
				}
			}

			//見つからなかった
			return null;
		}
		/// <summary>
		/// フォアグラウンド表示に変更。
		/// タスクバーに最小化して表示されている場合も、フォアグラウンドにする
		/// </summary>
		/// <param name="hWnd">対象プロセスのハンドル</param>
		static void SetForeGround(IntPtr hWnd)
		{
			//最大化表示かどうか
			if (NativeMethods.IsZoomed(hWnd))
			{
				//常に最大化で表示する
				NativeMethods.ShowWindowAsync(hWnd, NativeMethods.SW_SHOW);
			}
			else
			{
				//最小化している場合は元に戻して表示する
				NativeMethods.ShowWindowAsync(hWnd, NativeMethods.SW_RESTORE);
			}
			//プロセスをフォアグラウンドに表示する
			NativeMethods.SetForegroundWindow(hWnd);
		}

		/// <summary>
		/// Nativeメソッドをまとめたクラス
		/// </summary>
		private class NativeMethods
		{
			/// <summary>
			/// SW_SHOW keeps a maximized window maximized, while SW_RESTORE brings a minimized
			/// window back to its previous size.
			/// </summary>
			public const int SW_SHOW = 5;
			public const int SW_RESTORE = 9;

			/// <summary>
			/// 指定したウィンドウハンドル(hWnd)からウィンドウのタイトル列(キャプション)を取得します。
			/// </summary>
			/// <param name="hWnd">ウィンドウハンドル</param>
			/// <param name="lpString">キャプションを受け取るStringBuilderオブジェクト</param>
			/// <param name="nMaxCount">キャプションの長さ</param>
			/// <returns>成功なら0以外、失敗なら0</returns>
			[DllImport("USER32.DLL", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode)]
			public static extern int GetWindowText(IntPtr hWnd,
				System.Text.StringBuilder lpString, int nMaxCount);

			/// <summary>引数に渡した関数にハンドルを返します</summary>
			/// <param name="hWnd">ハンドルを受け取る引数</param>
			/// <param name="lParam">引数</param>
			/// <returns>int</returns>
			public delegate int EnumerateWindowsCallback(
				IntPtr hWnd, int lParam);

			/// <summary>
			/// 全てのトップレベルウィンドウに対してコールバック関数を実行していきます。
			/// </summary>
			/// <param name="lpEnumFunc">
			/// ウィンドウハンドル毎に呼び出される
			/// アプリケーション定義のコールバック関数。
			/// </param>
			/// <param name="lParam">コールバック関数に渡される引数値。</param>
			/// <returns>成功なら0以外、失敗なら0</returns>
			[DllImport("USER32.DLL")]
			public static extern int EnumWindows(
				EnumerateWindowsCallback lpEnumFunc, int lParam);

			/// <summary>
			/// 指定されたウィンドウのスレッドを作成したスレッドのIDと、
			/// 作成したプロセスのIDを取得
			/// </summary>
			/// <param name="hWnd">ウィンドウのハンドル</param>
			/// <param name="procId">プロセスIDが設定される変数</param>
			/// <returns>スレッドのID</returns>
			[DllImport("USER32.DLL")]
			public static extern uint GetWindowThreadProcessId(
				IntPtr hWnd, out uint procId);

			/// <summary>指定されたウィンドウが最大化(ZOOM)かどうか</summary>
			/// <param name="hWnd">ウィンドウのハンドル</param>
			/// <returns>ウィンドウが最大化口かどうか</returns>
			[DllImport("USER32.DLL")]
			public static extern bool IsZoomed(IntPtr hWnd);

			/// <summary>指定したウィンドウをシステムの最前面 (および入力フォーカス) にもってきます</summary>
			/// <param name="hWnd">フォーカスを当てるウィンドウを指す</param>
			/// <returns>成功したとき true</returns>
			[DllImport("USER32.DLL")]
			public static extern bool SetForegroundWindow(IntPtr hWnd);

			/// <summary>
			/// 最大化や最小化などのウィンドウの状態を変更します
			/// </summary>
			/// <param name="hWnd">ハンドル</param>
			/// <param name="nCmdShow">フラグ</param>
			/// <returns>成功したとき ture</returns>
			[DllImport("USER32.DLL")]
			public static extern bool ShowWindowAsync(IntPtr hWnd,
				int nCmdShow);
		}

		/// <summary>引数を解析して-Rが含まれていなければfalseを返却</summary>
		/// <param name="args">引数</param>
		/// <returns>ログフォルダの必須チェック</returns>
		static bool Check_Args(string[] args, ref string filePath)
		{
			// Stays false unless some -R argument names an existing folder.
			bool repos = false;

			//最初にデバッグログのチェックをしておく
			foreach (string arg in args)
			{
				//DebugModeを更新
				if (ArgHeader_Compare(arg, "-D"))
				{
					//デバッグログの起動引数の取得
					DebugLog.DebugMode mode = DebugLog.CheckArgument(arg);

					//デバッグログの起動
					DebugLog.Start(mode);

					//起動開始ログ
					DebugLog.Output("---------------start {0}---------------", DateTime.Now);

					// 引数の内容の出力
					for (int i = 0; i < args.Count(); i++)
					{
						DebugLog.Output("arg[{0}] = {1}", i, args[i]);
					}
				}
			}

			//Reposによるツール起動か
			foreach (string arg in args)
			{
				// Second pass: arguments are handled in command-line order, so with several -R
				// switches filePath ends up as the last one when all exist, while the first
				// missing folder aborts with false.
				if (ArgHeader_Compare(arg, "-R"))
				{
					//LogFolderチェック
					if (Check_LogFolder(arg, ref filePath))
					{
						repos = true;
					}
					else
					{
						return false;
					}
				}
				else if (ArgHeader_Compare(arg, "-L"))
				{
					// A failure in -L handling is only logged and never stops startup.
					Check_Language(arg);
				}
				else if (ArgHeader_Compare(arg, "-P"))
				{
					//e-model対応 -START-
					int id = Check_ProductId(arg);
					// Check_ProductId parses decimal text, so "-P826" matches PID_STANDARD
					// (0x33A), "-P461" matches PID_EMODEL (0x1CD) and "-P728" matches
					// PID_PROFESSIONAL (0x2D8). Any other number leaves IsEmodel as it was, and
					// non-numeric text makes int.Parse throw a FormatException out of Main.
					switch (id)
					{
						case PID_STANDARD:
						case PID_PROFESSIONAL:
							IsEmodel = false;
							break;

						case PID_EMODEL:
							IsEmodel = true;
							break;

						default:
							break;
					}
					//e-model対応 -END-
				}
			}

			return repos;
		}

		/// <summary>
		/// プロダクトID取得
		/// </summary>
		/// <param name="arg">引数</param>
		/// <returns>プロダクトID</returns>
		static int Check_ProductId(string arg)
		{
			// Only the text after the two-character switch is parsed, in int.Parse's default
			// decimal style.
			return int.Parse(arg.Remove(0, 2));
		}
		/// <summary>
		/// ログフォルダの存在チェック
		/// </summary>
		/// <param name="arg">引数</param>
		/// <returns>ブール</returns>
		static bool Check_LogFolder(string arg, ref string filePath)
		{
			// Everything after "-R" is the path, so it must follow the switch with no space, e.g.
			// "-RC:\Logs" gives "C:\Logs"; filePath is set even when the check below fails.
			filePath = arg.Remove(0, 2);
			DebugLog.Output("File Path = {0}", filePath);
			//引数で渡されるパスは存在しているはず
			if (!Directory.Exists(filePath))
			{
				DebugLog.Output("{0} is not exists", filePath);
				return false;
			}

			return true;
		}

		/// <summary>言語の設定</summary>
		/// <param name="arg"></param>
		static void Check_Language(string arg)
		{
			string language = arg.Remove(0, 2);
			DebugLog.Output("Language = {0}", language);
			try
			{
				// An unknown culture name throws CultureNotFoundException, which is caught below,
				// so neither culture default changes and FontSetter.SetCulture is skipped.
				CultureInfo clInfo = new CultureInfo(language);
				// Because these are set inside Check_Args, they take effect before MainForm is
				// constructed.
				CultureInfo.DefaultThreadCurrentCulture = clInfo;
				CultureInfo.DefaultThreadCurrentUICulture = clInfo;
				FontSetter.SetCulture(language);
			}
			catch (Exception ex)
			{
				DebugLog.Output(ex.Message);
			}
		}

		/// <summary>デバッグメッセージのモード取得</summary>
		/// <param name="arg"></param>
		/// <param name="debugMode"></param>
		static void Check_DebugMessage(string arg, ref string debugMode)
		{

			debugMode = arg.Remove(0, 2);
		}

		/// <summary>アーギュメントのヘッダー部分(2文字)の比較(ケース付き)</summary>
		/// <param name="arg">引数</param>
		/// <param name="str">比較する文字列</param>
		/// <returns>それぞれのアーギュメントがTrueなのかFalseなのかのブール</returns>
		static bool ArgHeader_Compare(string arg, string str) {
			// Substring throws ArgumentOutOfRangeException for an argument shorter than two
			// characters; the comparison ignores case, so "-r" matches "-R".
			string s = arg.Substring(0, 2);
			if (String.Compare(s, str, true) == 0)
				return true;
			return false;
		}

		/// <summary>e-model版か</summary>
		public static bool IsEmodel = false;
	}
}
