/*
 * Holds on/off flags for two groups of log levels: four generic levels and the eight syslog
 * severities. Every flag starts on. Filtering is active when any flag is off. Get_FilteringText
 * lists the enabled levels in one comma-separated line. A generic level and its syslog counterpart
 * share a single slot in that text, and the generic label wins when both are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class LevelFilter : BaseFilter {
        #region Member

        /// <summary>
        /// Generic levels. Setting a flag to true selects entries of that level.
        /// </summary>
        public bool Error;
        public bool Warning;
        public bool Information;
        public bool Unknown;

        /// <summary>
        /// Syslog severities, from Emergency down to Debug.
        /// </summary>
        public bool SyslogEmergency;
        public bool SyslogAlert;
        public bool SyslogCritical;
        public bool SyslogError;
        public bool SyslogWarning;
        public bool SyslogNotice;
        public bool SyslogInformation;
        public bool SyslogDebug;

        #endregion


        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LevelFilter()
        {
            // With every level enabled, a new filter reports Filtering as false.
            CheckStateChange_AllItem(true);            
        }
        #endregion

        #region Use Public Method

        /// <summary>
        /// 全項目を有効状態を変更する
        /// </summary>
        /// <param name="state"></param>
        public void CheckStateChange_AllItem( bool state ) {
            Error = state;
            Warning = state;
            Information = state;
            Unknown = state;

            SyslogEmergency = state;
            SyslogAlert = state;
            SyslogCritical = state;
            SyslogError = state;
            SyslogWarning = state;
            SyslogNotice = state;
            SyslogInformation = state;
            SyslogDebug = state;

        }


        #region Property
        /// <summary>
        /// フィルタリングが有効か
        /// </summary>
        public bool Filtering {
            get {
                return Check_FilterEnabled();
            }

        }
        #endregion

        #endregion

        #region Use Private Method

        /// <summary>
        /// フィルタ状態を確認
        /// </summary>
        /// <returns></returns>
        private bool Check_FilterEnabled() {
            bool result = true;
            // All twelve flags must be true for filtering to be off. Any one false flag makes this
            // return true.
            if (Error && Warning && Information && SyslogEmergency && SyslogAlert && SyslogCritical && SyslogError
                && SyslogWarning && SyslogNotice && SyslogInformation && SyslogDebug && Unknown) {
                result = false;
            }
            return result;
        }

        #endregion

        #region Convert

        /// <summary>
        /// フィルタ表示文字列を取得
        /// </summary>
        /// <returns></returns>
        public string Get_FilteringText() {

            // Labels go from most to least severe, and each is followed by ", ".
            StringBuilder sb = new StringBuilder();

            if(SyslogEmergency) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogEmergency));
            }
            if (SyslogAlert) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogAlert));
            }
            if (SyslogCritical) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogCritical));
            }


            // Error and SyslogError share one slot. With Error set, the SyslogError label is left
            // out even if that flag is set too; with Error clear and SyslogError set, the syslog
            // label appears. Warning and Information work the same way.
            if (Error) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_Error));
            } else if (SyslogError) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogError));
            }
            

            if (Warning) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_Warning));
            } else if(SyslogWarning) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogWarning));
            }

            if (SyslogNotice) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogNotice));
            }

            if (Information) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_Information));
            } else if (SyslogInformation) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogInformation));
            }

            if (SyslogDebug) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Level_SyslogDebug));
            }
           
            if(Unknown) {
                sb.Append(string.Format("{0}, ", Properties.Resources.Unknown));
            }


            // Each entry ends with ", ", so cutting two characters removes the last separator.
            // When nothing is enabled, the builder stays empty and the result is an empty string.
            if (sb.Length > 0) {
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }


        #endregion


    }
}
