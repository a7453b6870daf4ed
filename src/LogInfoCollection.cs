/*
 * Holds log records and turns them into display text: LogInfoCollection pairs one LogFileInfo with
 * a list of LogInfo records and can copy that list, and each LogInfo carries the fields of one
 * event. Set_Level and Set_EventType store a raw number and then call the matching GetString
 * method as a range check, falling back to None when it yields the Unknown text. String fields
 * start as the NullSetting resource, which the display getters turn into an empty string. All
 * labels and messages come from Properties.Resources.
 */
using System;
using System.Collections.Generic;
using LogViewer.Log;
using System.Xml.Serialization;

namespace LogViewer {
	[Serializable()]
	public class LogInfoCollection {
		public LogFileInfo LogFile;			// 履歴情報
		public List<LogInfo> LogInfoList;	// ログ情報リスト

		public LogInfoCollection() {
			LogFile = new LogFileInfo();
			LogInfoList = new List<LogInfo>();
		}

		/// <summary>
		/// Only the list is copied: adding or removing items in the clone leaves this collection's
		/// list unchanged, but both lists hold the same LogInfo objects, and LogFile is assigned as
		/// is.
		/// </summary>
		public LogInfoCollection Clone() {
			LogInfoCollection cols = new LogInfoCollection();

			cols.LogFile = this.LogFile;
			cols.LogInfoList = Clone_LogInfoList();

			return cols;
		}

		public List<LogInfo> Clone_LogInfoList() {
			// The List constructor copies element references, so the result shares every LogInfo
			// instance with LogInfoList.
			return new List<LogInfo>(this.LogInfoList);
		}

		public static List<LogInfo> Get_CloneLogList(List<LogInfo> logList) {
			// Same shallow copy for any list; a null logList makes the List constructor throw
			// ArgumentNullException.
			return new List<LogInfo>(logList);
		}


	}

	/// <summary>
	/// The fields from Pri to IpAddress are not set by the constructor and keep their type
	/// defaults, 0 or null, until assigned.
	/// </summary>
	[Serializable()]
	public class LogInfo {
		public string FileName;
		public Level Level;
		public DateTime TimeStamp;
		public EventNumber EventType;
		public string HostName;
		public string EthernetAddress;
		public string Model;


		/// <summary>
		/// Cache for the FirmwareSyslog message; once built it is returned as is, so later changes
		/// to Pri, SyslogDate, HostName, Tag or Content do not show in it.
		/// </summary>
		private string _syslogMessage;
		public ushort Pri;
		public string SyslogDate;
		public string Tag;
		public string Content;
		public byte[] HostId;
		public uint IpAddress;

		public LogInfo() {
			// NullSetting marks an unset string; GetString_Model, GetString_HostName and
			// GetString_EthernetAddr return an empty string for it.
			FileName = Properties.Resources.NullSetting;
			Level = Level.None;
			TimeStamp = new DateTime(1970, 1, 1, 0, 0, 0);
			EventType = EventNumber.None;
			HostName = Properties.Resources.NullSetting;
			EthernetAddress = Properties.Resources.NullSetting;
			Model = Properties.Resources.NullSetting;
		}

		public void Set_Level(int num) {
			// The cast accepts any int: Set_Level(999) yields a Level with no case in
			// GetString_Level, which returns Unknown, so Level ends as None.
			this.Level = (Level)num;

			// enum型は存在しない値をキャストしてもエラーにならないので良判定が難しいし冗長。
			// GetString_Level()を使って文字が取れるなら作成した判定テーブルで値の取得が成功してるはずなので、牽強付会だが使う。
			string str = this.GetString_Level();

			// Unknownが取れたら範囲外判定
			if(String.Compare(str.TrimEnd(), Properties.Resources.Unknown) == 0) {
				Level = Level.None;
			}

		}


		public void Set_EventType(int num) {
			// Same check as Set_Level but without TrimEnd, since GetString_EventType adds no
			// padding; any number without a case there ends as None.
			EventType = (EventNumber)num;

			// enum型は存在しない値をキャストしてもエラーにならないので良判定が難しいし冗長。
			// GetString_Event()を使って文字が取れるなら作成した判定テーブルで値の取得が成功してるはずなので、牽強付会だが使う。
			string str = this.GetString_EventType();

			// Unknownが取れたら範囲外判定
			if(String.Compare(str, Properties.Resources.Unknown) == 0) {
				EventType = EventNumber.None;
			}

		}

		#region getter

		/// <summary>
		/// イベントレベルを文字列で返す。
		/// </summary>
		public string GetString_Level() {
			// This suffix is appended to every label, so callers comparing the result must trim it
			// first.
			string offset = "    ";

			switch(this.Level) {
				case LogViewer.Level.Error:
					return Properties.Resources.Level_Error + offset;

				case LogViewer.Level.Warning:
					return Properties.Resources.Level_Warning + offset;

				case LogViewer.Level.Information:
					return Properties.Resources.Level_Information + offset;

				case LogViewer.Level.SyslogEmergency:
					return Properties.Resources.Level_SyslogEmergency + offset;

				case LogViewer.Level.SyslogAlert:
					return Properties.Resources.Level_SyslogAlert + offset;

				case LogViewer.Level.SyslogCritical:
					return Properties.Resources.Level_SyslogCritical + offset;

				case LogViewer.Level.SyslogError:
					return Properties.Resources.Level_SyslogError + offset;

				case LogViewer.Level.SyslogWarning:
					return Properties.Resources.Level_SyslogWarning + offset;

				case LogViewer.Level.SyslogNotice:
					return Properties.Resources.Level_SyslogNotice + offset;

				case LogViewer.Level.SyslogInformation:
					return Properties.Resources.Level_SyslogInformation + offset;

				case LogViewer.Level.SyslogDebug:
					return Properties.Resources.Level_SyslogDebug + offset;

				// Level.None and any undefined value land here.
				default:
					return Properties.Resources.Unknown + offset;
			}
		}

		public string GetString_TimeStamp() {
			// In a custom format '/' is the current culture's date separator and HH is the 24-hour
			// clock, so the default timestamp reads 1970/01/01 00:00:00 where the separator is
			// '/'.
			return TimeStamp.ToString("yyyy/MM/dd HH:mm:ss");
		}

		public string GetString_Model() {
			// Blank text is shown for the unset marker; any other value, including null, is
			// returned unchanged.
			if(String.Compare(this.Model, Properties.Resources.NullSetting) == 0) {
				return "";
			}

			return Model;
		}

		public string GetString_HostName() {
			if(String.Compare(this.HostName, Properties.Resources.NullSetting) == 0) {
				return "";
			}

			return HostName;
		}

		public string GetString_EthernetAddr() {
			if(String.Compare(this.EthernetAddress, Properties.Resources.NullSetting) == 0) {
				return "";
			}

			return EthernetAddress;
		}

		/// <summary>
		/// イベント番号を文字列で返す。
		/// </summary>
		public string GetString_EventType() {
			switch(this.EventType) {
				// Success and failure of one operation share a single type label, and the three
				// Detected events share the Other label.
				case EventNumber.IPSet_Success:
				case EventNumber.IPSet_Failed:
					return Properties.Resources.EventT_IPSet;

				case EventNumber.Config_Success:
				case EventNumber.Config_Failed:
					return Properties.Resources.EventT_Config;

				case EventNumber.Initialize_Success:
				case EventNumber.Initialize_Failed:
					return Properties.Resources.EventT_Initialize;

				case EventNumber.Restart_Success:
				case EventNumber.Restart_Failed:
					return Properties.Resources.EventT_Restart;

				case EventNumber.FWUp_Success:
				case EventNumber.FWUp_Failed:
					return Properties.Resources.EventT_FWUp;

				case EventNumber.GetSyslog_Success:
				case EventNumber.GetSyslog_Failed:
					return Properties.Resources.EventT_GetSyslog;

				case EventNumber.Watch_Start:
					return Properties.Resources.EventT_WatchStart;

				case EventNumber.Watch_Stop:
					return Properties.Resources.EventT_WatchStop;

				case EventNumber.Find_NewNode:
					return Properties.Resources.EventT_Found;

				case EventNumber.Node_Online:
					return Properties.Resources.EventT_ReFound;

				case EventNumber.Node_Offline:
					return Properties.Resources.EventT_Lost;

				case EventNumber.Initialize_Detected:
				case EventNumber.Config_Detected:
				case EventNumber.FWUp_Detected:
					return Properties.Resources.EventT_Other;

				case EventNumber.Application_Start:
					return Properties.Resources.EventT_ApplicationStart;

				case EventNumber.Application_Close:
					return Properties.Resources.EventT_ApplicationClose;

				case EventNumber.FirmwareSyslog:
					return Properties.Resources.EventT_FirmwareSyslog;

				case EventNumber.EmailAlert_Success:
				case EventNumber.EmailAlert_Failed:
					return Properties.Resources.EventT_EmailAlert;

				// Unknown here is what Set_EventType treats as out of range.
				default:
					return Properties.Resources.Unknown;
			}
		}

		/// <summary>
		/// イベントメッセージを文字列で返す。
		/// </summary>
		public string GetString_Message() {
			// イベント番号ごとにメッセージを返す。
			switch(this.EventType) {
				case EventNumber.IPSet_Success:
					return Properties.Resources.EventM_IPSet_Success;

				case EventNumber.IPSet_Failed:
					return Properties.Resources.EventM_IPSet_Failed;

				case EventNumber.Config_Success:
					return Properties.Resources.EventM_Config_Success;

				case EventNumber.Config_Failed:
					return Properties.Resources.EventM_Config_Failed;

				case EventNumber.Initialize_Success:
					return Properties.Resources.EventM_Init_Success;

				case EventNumber.Initialize_Failed:
					return Properties.Resources.EventM_Init_Failed;

				case EventNumber.Restart_Success:
					return Properties.Resources.EventM_Restart_Success;

				case EventNumber.Restart_Failed:
					return Properties.Resources.EventM_Restart_Failed;

				case EventNumber.FWUp_Success:
					return Properties.Resources.EventM_FWUp_Success;

				case EventNumber.FWUp_Failed:
					return Properties.Resources.EventM_FWUp_Failed;

				case EventNumber.Watch_Start:
					return Properties.Resources.EventM_Watch_Start;

				case EventNumber.Watch_Stop:
					return Properties.Resources.EventM_Watch_Stop;

				case EventNumber.Find_NewNode:
					return Properties.Resources.EventM_Find_NewNode;

				case EventNumber.Node_Online:
					return Properties.Resources.EventM_Node_Online;

				case EventNumber.Node_Offline:
					return Properties.Resources.EventM_Node_Offline;


				case EventNumber.Initialize_Detected:
					return Properties.Resources.EventM_Initialize_Detected;

				case EventNumber.Config_Detected:
					return Properties.Resources.EventM_Config_Detected;

				case EventNumber.FWUp_Detected:
					return Properties.Resources.EventM_FWUp_Detected;


				case EventNumber.GetSyslog_Success:
					return Properties.Resources.EventM_GetSyslog_Success;

				case EventNumber.GetSyslog_Failed:
					return Properties.Resources.EventM_GetSyslog_Failed;


				case EventNumber.Application_Start:
					return Properties.Resources.EventM_LSL_Application_Start;

				case EventNumber.Application_Close:
					return Properties.Resources.EventM_LSL_Application_Close;


				case EventNumber.FirmwareSyslog:
					// Built on first request as <Pri>SyslogDate HostName Tag Content: Pri 13,
					// SyslogDate D, HostName h, Tag t and Content c give "<13>D h t c".
					if(this._syslogMessage == null) {
						this._syslogMessage = string.Format("<{0}>{1} {2} {3} {4}", this.Pri, this.SyslogDate, this.HostName, this.Tag, this.Content);
					}
					return this._syslogMessage;

				case EventNumber.EmailAlert_Success:
					return Properties.Resources.EventM_EmailAlertSuccess;

				case EventNumber.EmailAlert_Failed:
					return Properties.Resources.EventM_EmailAlertFailed;

				// These cases cover the same members as GetString_EventType, so when EventType is
				// set only through Set_EventType, only EventNumber.None reaches here.
				default:
					return Properties.Resources.Unknown;		// 当たらないパターン
			}

		}

		#endregion
	}
}
