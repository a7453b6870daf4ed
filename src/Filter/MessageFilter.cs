/*
 * Filters log messages in two ways. It keeps the set of distinct message texts seen with the
 * subset selected for display, and it keeps on/off flags for event outcomes. Add fills both sets
 * on a normal load but only the full set during a search. CheckStateChange_AllItem sets every flag
 * and also rebuilds the selection as either all known messages or none. Filtering is off only when
 * every flag is on and both sets have the same size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class MessageFilter : BaseFilter {
        #region Memeber

        /// <summary>
        /// Every distinct message text produced by LogInfo.GetString_Message.
        /// </summary>
        private HashSet<string> _syslogList;
        /// <summary>
        /// Message texts currently selected for display.
        /// </summary>
        private HashSet<string> _filterList;


        #region IPSET
        /// <summary>
        /// Outcome flags for each operation, such as success or failure. A value of true selects
        /// that outcome.
        /// </summary>
        public bool IPSet_Success;
        public bool IPSet_Failed;
        #endregion

        #region CONFIG
        public bool Config_Success;
        public bool Config_Failed;
        #endregion

        #region INITIALIZE
        public bool Initialize_Success;
        public bool Initialize_Failed;
        #endregion

        #region RESTART
        public bool Restart_Success;
        public bool Restart_Failed;
        #endregion

        #region FWUP
        public bool FWUp_Success;
        public bool FWUp_Failed;
        #endregion

        public bool Watch_Start;
        public bool Watch_Stop;
        public bool Find_NewNode;
        public bool Node_Online;
        public bool Node_Offline;
        public bool Initialize_Detected;
        public bool Config_Detected;
        public bool FWUp_Detected;

        #region Get Syslog
        public bool GetSyslog_Success;
        public bool GetSyslog_Failed;
        #endregion

        #region Application
        public bool Application_Start;
        public bool Application_Close;
        #endregion

        #region Mail
        public bool EmailAlert_Success;
        public bool EmailAlert_Failed;
        #endregion

        /// <summary>
        /// Selects entries for which no specific outcome applies.
        /// </summary>
        public bool NotAvailable;
        #endregion

        #region Property
        public HashSet<string> FilterList
        {
            get { return _filterList; }
            set { _filterList = value; }
        }
        public HashSet<string> SyslogList
        {
            get { return _syslogList; }
            set { _syslogList = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageFilter()
        {
            _syslogList = new HashSet<string>();
            _filterList = new HashSet<string>();
            // The two sets must exist before this call, because it clears and refills _filterList.
            // Reordering these lines would make it throw a NullReferenceException.
            CheckStateChange_AllItem(true);
        }
        #endregion

        #region 読み込み

        /// <summary>
        /// Syslogをリストに追加する
        /// </summary>
        /// <param name="infoList">ログ情報</param>
        /// <param name="fromSearch">検索から呼び出されるか</param>
        public void Add(List<LogInfo> infoList, bool fromSearch) {
            for(int i = 0;i < infoList.Count;i ++) {
                // The message text is the set key, so identical messages from different entries
                // become one item.
                string message = infoList[i].GetString_Message();
                // Only messages not seen before are added. A known message keeps its current
                // selection state.
                if(_syslogList.Add(message)) {
                    // During a search, new messages join only the full set. That leaves the counts
                    // unequal, so Filtering reports true.
                    if (!fromSearch) {
                        // フィルタリスト側にも追加する
                        _filterList.Add(message);
                    }
                }
            }
        }

        #endregion

        #region Use Public Method
        /// <summary>
        /// 全項目を許可状態を変更する
        /// </summary>
        /// <param name="state">Onなら全項目表示する</param>
        public void CheckStateChange_AllItem(bool state)
        {
            IPSet_Success = state;
            IPSet_Failed = state;
            Config_Success = state;
            Config_Failed = state;
            Initialize_Success = state;
            Initialize_Failed = state;
            Restart_Success = state;
            Restart_Failed = state;
            FWUp_Success = state;
            FWUp_Failed = state;
            Watch_Start = state;
            Watch_Stop = state;
            Find_NewNode = state;
            Node_Online = state;
            Node_Offline = state;
            Initialize_Detected = state;
            Config_Detected = state ;
            FWUp_Detected = state;

            GetSyslog_Success = state;
            GetSyslog_Failed = state;

            Application_Start = state;
            Application_Close = state;

            EmailAlert_Success = state;
            EmailAlert_Failed = state;

            NotAvailable = state;


            // 全項目を有効化する場合は、フィルタリストに現在リストを追加する
            if(state) {
                // Turning everything on rebuilds the selection as a copy of every known message.
                // Clearing first drops any entries that are no longer in _syslogList.
                _filterList.Clear();
                foreach(string msg in _syslogList) {
                    _filterList.Add(msg);
                }
            } else {
                // Turning everything off leaves no message selected. Filtering then reports true
                // as long as _syslogList is not empty.
                _filterList.Clear();
            }

        }
        #endregion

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

        #region Use Private Method

        /// <summary>
        /// フィルタ状態を確認
        /// </summary>
        /// <returns></returns>
        private bool Check_FilterEnabled() {
            bool result = true;
            // All 25 flags must be true and the counts must match. For example, with every flag on
            // but 10 known messages and 9 selected, filtering stays active.
            if (IPSet_Success && IPSet_Failed && Config_Success && Config_Failed && Initialize_Success && Initialize_Failed &&
                Restart_Success && Restart_Failed && FWUp_Success && FWUp_Failed && Watch_Start && Watch_Stop && Find_NewNode && Node_Online && Node_Offline &&
                Initialize_Detected && Config_Detected && FWUp_Detected && GetSyslog_Success && GetSyslog_Failed && Application_Start && Application_Close
                && EmailAlert_Success && EmailAlert_Failed && NotAvailable && (_filterList.Count == _syslogList.Count)) {
                result = false;
            }
            return result;
        }
        #endregion
    }
}
