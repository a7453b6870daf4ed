/*
 * Keeps the set of host names seen in log entries and the subset selected for display. Add fills
 * both sets on a normal load, but only the full set when the entries come from a search. Filtering
 * is active whenever the two sets differ in size, and Check_All makes them equal again.
 * Get_FilteringText joins the selected names for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class HostNameFilter : BaseFilter {
        #region Member

        //フィルタ対象となるホスト名リスト
        private HashSet<string> _hostNameList;
        /// <summary>
        /// Host names currently selected. Filtering compares only this set's count with the count
        /// of _hostNameList.
        /// </summary>
        private HashSet<string> _filterList;
        #endregion

        #region Constructor

        public HostNameFilter() {
            _hostNameList = new HashSet<string>();
            _filterList = new HashSet<string>();
        }

        #endregion

        #region Property
        public HashSet<string> FilterList {
            get { return _filterList; }
            set { _filterList = value; }
        }
        public HashSet<string> HostNameList {
            get { return _hostNameList; }
            set { _hostNameList = value; }
        }

        /// <summary>
        /// 全項目有効にする
        /// </summary>
        public void Check_All() {
            // Adds every known host to the selection. Duplicates are ignored, so afterwards the
            // selection covers the full list.
            foreach(string name in _hostNameList) {
                _filterList.Add(name);
            }
        }
        #endregion

        #region Use Public Method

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
            // Equal sizes mean no host was deselected. For example, 3 known and 2 selected returns
            // true.
            if (_hostNameList.Count == _filterList.Count) {
                return false;
            }
            return true;
        }


        #endregion

        #region Read

        /// <summary>
        /// HostName情報を追加
        /// </summary>
        /// <param name="infoList">ログインフォリスト</param>
        public void Add(List<LogInfo> infoList, bool fromSearch) {
            for (int i = 0; i < infoList.Count; i++) {
                // Add returns false for a host name already known, so an existing selection choice
                // for that host is left as it is.
                if (_hostNameList.Add(infoList[i].HostName)) {

                    // Hosts first found by a search stay unselected, which turns Filtering on.
                    if (!fromSearch) {
                        // フィルタリスト側にも追加する
                        _filterList.Add(infoList[i].HostName);
                    }
                }
            }
        }
        #endregion

        #region Convert

        /// <summary>
        /// フィルタ表示文字列を取得する
        /// </summary>
        /// <returns>フィルタ表示文字列</returns>
        public string Get_FilteringText(bool vertical) {
            StringBuilder sb = new StringBuilder();
            foreach (string name in _filterList) {
                sb.Append(name);
                if (vertical) {
                    sb.AppendLine(",");
                } else {
                    sb.Append(", ");
                }
            }
            // Trims the last separator: three characters for a comma plus a two-character line
            // break, or two for ", ". An empty selection yields an empty string.
            if (vertical && sb.Length >= 3) {
                sb.Remove(sb.Length - 3, 3);
            } else if (!vertical && sb.Length >= 2) {
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }
        #endregion
    }

    
}
