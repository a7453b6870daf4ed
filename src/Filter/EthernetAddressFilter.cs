/*
 * Keeps two sets of Ethernet addresses taken from log entries: every address seen so far, and the
 * subset currently selected for display. Filtering counts as active whenever the two sets differ
 * in size. A normal load puts a new address in both sets, but a load flagged as coming from a
 * search puts it only in the full set. IsMatch tests an address against the selected set, either
 * exactly or field by field with a wildcard. Get_FilteringText joins the selected set into one
 * display string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class EthernetAddressFilter : BaseFilter {
        #region Member

        //フィルタ対象となるアドレスリスト
        private HashSet<string> _ethernetAddrList;
        /// <summary>
        /// Subset of _ethernetAddrList chosen for display. Filtering compares only the counts of
        /// the two sets, not their contents.
        /// </summary>
        private HashSet<string> _filterList;
        #endregion

        #region Constructor

        public EthernetAddressFilter() {
            _ethernetAddrList = new HashSet<string>();
            _filterList = new HashSet<string>();
        }

        #endregion


        #region Property
        /// <summary>
        /// Hands out the live set rather than a copy, so edits made by callers change this filter's
        /// state directly.
        /// </summary>
        public HashSet<string> EthernetAddressList {
            get { return _ethernetAddrList; }
            set { _ethernetAddrList = value; }
        }
        public HashSet<string> FilterList {
            get { return _filterList; }
            set { _filterList = value; }
        }


        #endregion

        #region Use Public Method

        /// <summary>
        /// 全項目有効にする
        /// </summary>
        public void Check_All() {
            // HashSet ignores duplicates, so this only adds the addresses not yet selected. If
            // every selected entry is a known address, the counts end up equal and Filtering
            // becomes false.
            foreach(string addr in _ethernetAddrList) {
                _filterList.Add(addr);
            }
        }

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
            // Equal counts are taken to mean nothing was deselected. For example, 5 known and 5
            // selected returns false, while 5 known and 3 selected returns true.
            if(_ethernetAddrList.Count == _filterList.Count) {
                return false;
            }
            return true;
        }


        #endregion

        #region Filter方法

        /// <summary>
        /// フィルタリング方法
        /// </summary>
        /// <param name="target">フィルタ対象となるアドレス</param>
        /// <returns>マッチの場合True</returns>
        public bool IsMatch(string target) {
            // フィルタ対象と完全一致の場合
            if (_filterList.Where(addr => addr.Equals(target)).Any()) {
                // An exact string match with any selected entry is enough, whatever format the
                // address uses.
                return true;
            }
            // ワイルドカードの場合
            string[] targetOctList = target.Split(':');
            // Wildcard pass: each selected entry is split on ':' and compared field by field with
            // the target. With W standing for the WildCard resource, a filter of 00:11:22:W:W:W
            // accepts 00:11:22:aa:bb:cc.
            foreach (string filter in _filterList) {
                string[] filterOctList = filter.Split(':');
                // Both sides must split into exactly six fields. An address written with other
                // separators can therefore only match exactly.
                if (filterOctList.Count() == targetOctList.Count() && filterOctList.Count() == 6) {
                    if (string.Compare(filterOctList[0], Properties.Resources.WildCard) == 0 || 
                        string.Compare(filterOctList[0], targetOctList[0]) == 0) {

                        if (string.Compare(filterOctList[1], Properties.Resources.WildCard) == 0 ||
                            string.Compare(filterOctList[1], targetOctList[1]) == 0) {

                            if (string.Compare(filterOctList[2], Properties.Resources.WildCard) == 0 ||
                                string.Compare(filterOctList[2], targetOctList[2]) == 0) {

                                if (string.Compare(filterOctList[3], Properties.Resources.WildCard) == 0 ||
                                    string.Compare(filterOctList[3], targetOctList[3]) == 0) {

                                    if (string.Compare(filterOctList[4], Properties.Resources.WildCard) == 0 ||
                                        string.Compare(filterOctList[4], targetOctList[4]) == 0) {

                                        if (string.Compare(filterOctList[5], Properties.Resources.WildCard) == 0 ||
                                            string.Compare(filterOctList[5], targetOctList[5]) == 0) {

                                            // All six positions passed, each either as the
                                            // wildcard or as the same text, so this filter entry
                                            // accepts the target.
                                            return true;
                                        }

                                    }

                                }

                            }

                        }

                    }


                }



            }


            // Reached when no selected entry matched in either pass, and also whenever _filterList
            // is empty.
            return false;
        }


        #endregion

        #region Read

        /// <summary>
        /// Ethernetアドレス情報を追加
        /// </summary>
        /// <param name="infoList">ログインフォリスト</param>
        public void Add(List<LogInfo> infoList, bool fromSearch) {
            for (int i = 0; i < infoList.Count; i++) {
                // HashSet.Add returns false for an address already known. A known address that was
                // deselected therefore stays deselected when it shows up again in later entries.
                if (_ethernetAddrList.Add(infoList[i].EthernetAddress)) {

                    // Addresses first found by a search join only the full set. The counts then
                    // differ, so Filtering reports true until Check_All is called.
                    if (!fromSearch) {
                        // フィルタリスト側にも追加する
                        _filterList.Add(infoList[i].EthernetAddress);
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
            // Items come out in the set's enumeration order. Each one is followed by "," plus a
            // line break when vertical, or by ", " otherwise.
            StringBuilder sb = new StringBuilder();
            foreach (string addr in _filterList) {
                sb.Append(addr);
                if (vertical) {
                    sb.AppendLine(",");
                } else {
                    sb.Append(", ");
                }
            }
            // Drops the trailing separator: three characters for a comma plus a two-character
            // Windows line break, or two for ", ". An empty set gives an empty string.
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
