namespace LogViewer
{
	/// <summary>EventNumber</summary>
	public enum EventNumber
	{
		/// <summary>なし</summary>
		None = 0,
		/// <summary>IP設定成功イベント</summary>
		IPSet_Success = 1,
		/// <summary>IP設定失敗イベント</summary>
		IPSet_Failed = 65,
		/// <summary>Config実行成功イベント</summary>
		Config_Success = 2,
		/// <summary>Config実行失敗イベント</summary>
		Config_Failed = 66,
		/// <summary>Initialize実行成功イベント</summary>
		Initialize_Success = 3,
		/// <summary>Initialize実行失敗イベント</summary>
		Initialize_Failed = 67,
		/// <summary>Restart実行成功イベント</summary>
		Restart_Success = 4,
		/// <summary>Restart実行失敗イベント</summary>
		Restart_Failed = 68,
		/// <summary>FW Up実行成功イベント</summary>
		FWUp_Success = 5,
		/// <summary>FW Up実行失敗イベント</summary>
		FWUp_Failed = 69,
		/// <summary>Syslog取得成功イベント</summary>
		GetSyslog_Success = 6,
		/// <summary>Syslog取得失敗イベント</summary>
		GetSyslog_Failed = 70,
		/// <summary>メール送信成功イベント</summary>
		EmailAlert_Success = 7,
		/// <summary>メール送信失敗イベント</summary>
		EmailAlert_Failed = 71,
		/// <summary>監視開始イベント</summary>
		Watch_Start = 129,
		/// <summary>監視停止イベント</summary>
		Watch_Stop = 130,
		/// <summary>新規機器発見イベント</summary>
		Find_NewNode = 131,
		/// <summary>機器オンラインイベント</summary>
		Node_Online = 132,
		/// <summary>機器オフラインイベント</summary>
		Node_Offline = 133,
		/// <summary>Initializeコマンド受信検出イベント</summary>
		Initialize_Detected = 134,
		/// <summary>Configコマンド受信検出イベント</summary>
		Config_Detected = 135,
		/// <summary>FW Upコマンド受信検出イベント</summary>
		FWUp_Detected = 136,
		/// <summary>アプリケーション起動イベント</summary>
		Application_Start = 193,
		/// <summary>アプリケーション終了イベント</summary>
		Application_Close = 194,
		/// <summary>ファームウェアSyslog</summary>
		FirmwareSyslog = 195
	}

	/// <summary>Level</summary>
	public enum Level
	{
		/// <summary>なし</summary>
		None = 0,
		/// <summary>エラー</summary>
		Error = 1,
		/// <summary>警告</summary>
		Warning = 2,
		/// <summary>情報</summary>
		Information = 3,
		/// <summary>SyslogEmergency</summary>
		SyslogEmergency = 0x80,
		/// <summary>SyslogAlert</summary>
		SyslogAlert = 0x81,
		/// <summary>SyslogCritical</summary>
		SyslogCritical = 0x82,
		/// <summary>SyslogError</summary>
		SyslogError = 0x83,
		/// <summary>SyslogWarning</summary>
		SyslogWarning = 0x84,
		/// <summary>SyslogNotice</summary>
		SyslogNotice = 0x85,
		/// <summary>SyslogInformation</summary>
		SyslogInformation = 0x86,
		/// <summary>SyslogDebug</summary>
		SyslogDebug = 0x87
	}

	/// <summary>Result</summary>
	public enum Result
	{
		/// <summary>ファイル読み込みに対してのNone</summary>
		None,
		/// <summary>成功</summary>
		Complete,
		/// <summary>ファイルが存在しない</summary>
		FileNotExists,
		/// <summary>ファイルが無効</summary>
		InvalidFile,
		/// <summary>エラー</summary>
		Error
	}

	/// <summary>State</summary>
	public enum State
	{
		/// <summary>状態がない</summary>
		None,
		/// <summary>正常</summary>
		True,
		/// <summary>異常</summary>
		False
	}

	/// <summary>TreeIconNum</summary>
	public enum TreeIconNum
	{
		/// <summary>Date</summary>
		Date,
		/// <summary>Day</summary>
		Day,
		/// <summary>Files</summary>
		Files,
		/// <summary>File</summary>
		File
	}

	/// <summary>User</summary>
	public enum User
	{
		/// <summary>履歴から呼び出し</summary>
		None,
		/// <summary>History</summary>
		History,
		/// <summary>ツリービューから</summary>
		TreeView
	}
}
