namespace LogViewer.Properties {
    using System;
    
    
    // 次のクラスは、StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LogViewer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソース参照に対してオーバーライドします。
        ///   このプロパティは、型付きリソース クラス見つけることが使用された
        ///   検索のすべてのリソースの現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Log Viewer - v%1 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MacAddr に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_EthernetAddr {
            get {
                return ResourceManager.GetString("Column_EthernetAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_EventType {
            get {
                return ResourceManager.GetString("Column_EventType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FileName に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_FileName {
            get {
                return ResourceManager.GetString("Column_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HostName に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_HostName {
            get {
                return ResourceManager.GetString("Column_HostName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Level に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_Level {
            get {
                return ResourceManager.GetString("Column_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_Message {
            get {
                return ResourceManager.GetString("Column_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Model に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_Model {
            get {
                return ResourceManager.GetString("Column_Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TimeStamp に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Column_TimeStamp {
            get {
                return ResourceManager.GetString("Column_TimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon,のローカライズされた #Icon に類似した型 (Icon) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Company {
            get {
                object obj = ResourceManager.GetObject("Company", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap,のローカライズされた #PngBitmap に類似した型 (Bitmap) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Company1 {
            get {
                object obj = ResourceManager.GetObject("Company1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Index,SyslogLevel,TimeStamp,NodeName,EventType,Message に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_Header {
            get {
                return ResourceManager.GetString("CSV_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}_{1:00}_{2:00}_{3:00}{4} に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultSaveFileName_AML {
            get {
                return ResourceManager.GetString("DefaultSaveFileName_AML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}_{1:00}_{2:00}_{3:00}{4} に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultSaveFileName_AMLX {
            get {
                return ResourceManager.GetString("DefaultSaveFileName_AMLX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}_{1:00}_{2:00}_{3:00}{4} に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultSaveFileName_CSV {
            get {
                return ResourceManager.GetString("DefaultSaveFileName_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap,のローカライズされた #PngBitmap に類似した型 (Bitmap) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   LogViewer が起動しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Application_Close {
            get {
                return ResourceManager.GetString("EventM_Application_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LogViewer が終了しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Application_Start {
            get {
                return ResourceManager.GetString("EventM_Application_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration が開始されました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Config_Detected {
            get {
                return ResourceManager.GetString("EventM_Config_Detected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Config_Failed {
            get {
                return ResourceManager.GetString("EventM_Config_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Config_Success {
            get {
                return ResourceManager.GetString("EventM_Config_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Eメール送信に失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_EmailAlertFailed {
            get {
                return ResourceManager.GetString("EventM_EmailAlertFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Eメールを送信しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_EmailAlertSuccess {
            get {
                return ResourceManager.GetString("EventM_EmailAlertSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノードが発見されました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Find_NewNode {
            get {
                return ResourceManager.GetString("EventM_Find_NewNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Upgrade が開始されました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_FWUp_Detected {
            get {
                return ResourceManager.GetString("EventM_FWUp_Detected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Upgrade は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_FWUp_Failed {
            get {
                return ResourceManager.GetString("EventM_FWUp_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Upgrade は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_FWUp_Success {
            get {
                return ResourceManager.GetString("EventM_FWUp_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log の取得は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_GetSyslog_Failed {
            get {
                return ResourceManager.GetString("EventM_GetSyslog_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log の取得は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_GetSyslog_Success {
            get {
                return ResourceManager.GetString("EventM_GetSyslog_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings Initialize は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Init_Failed {
            get {
                return ResourceManager.GetString("EventM_Init_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings Initialize は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Init_Success {
            get {
                return ResourceManager.GetString("EventM_Init_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration が開始されました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Initialize_Detected {
            get {
                return ResourceManager.GetString("EventM_Initialize_Detected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IP Address Set は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_IPSet_Failed {
            get {
                return ResourceManager.GetString("EventM_IPSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IP Address Set は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_IPSet_Success {
            get {
                return ResourceManager.GetString("EventM_IPSet_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [%1]LogViewer が起動しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_LSL_Application_Close {
            get {
                return ResourceManager.GetString("EventM_LSL_Application_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [%1]LogViewer が終了しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_LSL_Application_Start {
            get {
                return ResourceManager.GetString("EventM_LSL_Application_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノードは応答がありませんに類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Node_Offline {
            get {
                return ResourceManager.GetString("EventM_Node_Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノードは応答しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Node_Online {
            get {
                return ResourceManager.GetString("EventM_Node_Online", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Restart は失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Restart_Failed {
            get {
                return ResourceManager.GetString("EventM_Restart_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Restart は成功しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Restart_Success {
            get {
                return ResourceManager.GetString("EventM_Restart_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Watch Start に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Watch_Start {
            get {
                return ResourceManager.GetString("EventM_Watch_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Watch Stop に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventM_Watch_Stop {
            get {
                return ResourceManager.GetString("EventM_Watch_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LogViewer 起動 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_ApplicationClose {
            get {
                return ResourceManager.GetString("EventT_ApplicationClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LogViewer 終了 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_ApplicationStart {
            get {
                return ResourceManager.GetString("EventT_ApplicationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Config {
            get {
                return ResourceManager.GetString("EventT_Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Eメール送信 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_EmailAlert {
            get {
                return ResourceManager.GetString("EventT_EmailAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_FirmwareSyslog {
            get {
                return ResourceManager.GetString("EventT_FirmwareSyslog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノード発見 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Found {
            get {
                return ResourceManager.GetString("EventT_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Upgrade に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_FWUp {
            get {
                return ResourceManager.GetString("EventT_FWUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log 取得 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_GetSyslog {
            get {
                return ResourceManager.GetString("EventT_GetSyslog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings Initialize に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Initialize {
            get {
                return ResourceManager.GetString("EventT_Initialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IP Address Set に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_IPSet {
            get {
                return ResourceManager.GetString("EventT_IPSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノード応答無し に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Lost {
            get {
                return ResourceManager.GetString("EventT_Lost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   その他 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Other {
            get {
                return ResourceManager.GetString("EventT_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノード応答あり に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_ReFound {
            get {
                return ResourceManager.GetString("EventT_ReFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Restart に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_Restart {
            get {
                return ResourceManager.GetString("EventT_Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Watch Start に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_WatchStart {
            get {
                return ResourceManager.GetString("EventT_WatchStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Watch Stop に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EventT_WatchStop {
            get {
                return ResourceManager.GetString("EventT_WatchStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSVファイル.csv:*.csv に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ext_CSV {
            get {
                return ResourceManager.GetString("Ext_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高度なログ管理ファイル.lv:*.lv に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ext_LogViewer {
            get {
                return ResourceManager.GetString("Ext_LogViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高度なログ管理ファイル.lv:*.lv に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ext_LogViewerAll {
            get {
                return ResourceManager.GetString("Ext_LogViewerAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高度なログ管理ファイル.lvex:*.lvex に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ext_LogViewerEx {
            get {
                return ResourceManager.GetString("Ext_LogViewerEx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -- --:--:-- に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderDateTime_Null {
            get {
                return ResourceManager.GetString("HeaderDateTime_Null", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap,のローカライズされた #PngBitmap に類似した型 (Bitmap) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Information {
            get {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 (Icon) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon IxtelinLogo {
            get {
                object obj = ResourceManager.GetObject("IxtelinLogo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   エラー に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_Error {
            get {
                return ResourceManager.GetString("Level_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_Information {
            get {
                return ResourceManager.GetString("Level_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アラート に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogAlert {
            get {
                return ResourceManager.GetString("Level_SyslogAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリティカル に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogCritical {
            get {
                return ResourceManager.GetString("Level_SyslogCritical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバッグ に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogDebug {
            get {
                return ResourceManager.GetString("Level_SyslogDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   緊急事態の通知 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogEmergency {
            get {
                return ResourceManager.GetString("Level_SyslogEmergency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogError {
            get {
                return ResourceManager.GetString("Level_SyslogError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogInformation {
            get {
                return ResourceManager.GetString("Level_SyslogInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通知 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogNotice {
            get {
                return ResourceManager.GetString("Level_SyslogNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   警告 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_SyslogWarning {
            get {
                return ResourceManager.GetString("Level_SyslogWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   警告 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Level_Warning {
            get {
                return ResourceManager.GetString("Level_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   .lv に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LogFile_Extension {
            get {
                return ResourceManager.GetString("LogFile_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log Viewer - v%1 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MainForm_Title {
            get {
                return ResourceManager.GetString("MainForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log Viewer - v%1 %2 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MainForm_Title_WithFileName {
            get {
                return ResourceManager.GetString("MainForm_Title_WithFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この履歴は最大表示可能数を超えているため表示できません に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_DetailLogOver {
            get {
                return ResourceManager.GetString("Msg_DetailLogOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル書き込みに失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_ExportFailed {
            get {
                return ResourceManager.GetString("Msg_ExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル書き込みが終了しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_ExportSuccess {
            get {
                return ResourceManager.GetString("Msg_ExportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象となるログファイルが存在しません に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_FileNotExists {
            get {
                return ResourceManager.GetString("Msg_FileNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定されたログファイルは存在しないため表示できません に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_FileNotExists_History {
            get {
                return ResourceManager.GetString("Msg_FileNotExists_History", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの一部が壊れているため、開くことができません。ファイル %n |%i%f に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_InvaildFile {
            get {
                return ResourceManager.GetString("Msg_InvaildFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定されたログファイルがが破損しているため表示できません に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_InvaildFile_History {
            get {
                return ResourceManager.GetString("Msg_InvaildFile_History", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル読み込みに失敗しました に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_ReadFileFailed {
            get {
                return ResourceManager.GetString("Msg_ReadFileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   null に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string NullSetting {
            get {
                return ResourceManager.GetString("NullSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定文字列検索の結果 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SearchResult {
            get {
                return ResourceManager.GetString("SearchResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レディ に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusBar_Text_Default {
            get {
                return ResourceManager.GetString("StatusBar_Text_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   絞込み検索中 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusBar_Text_Filtering {
            get {
                return ResourceManager.GetString("StatusBar_Text_Filtering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日付指定 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeView_Date {
            get {
                return ResourceManager.GetString("TreeView_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル指定 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeView_File {
            get {
                return ResourceManager.GetString("TreeView_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明 に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap,のローカライズされた #PngBitmap に類似した型 (Bitmap) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Warining {
            get {
                object obj = ResourceManager.GetObject("Warining", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ワイルドカード に類似した型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WildCard {
            get {
                return ResourceManager.GetString("WildCard", resourceCulture);
            }
        }
    }
}
