/*
 * Keeps the set of model names seen in log entries and the subset selected for display. Add fills
 * both sets on a normal load, but only the full set when called from a search. Filtering is active
 * whenever the sizes differ, and Check_All makes them equal again. Get_FilteringText joins the
 * selected models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class ModelFilter : BaseFilter {
        #region Member

        //フィルタ対象となるモデルリスト
        private HashSet<string> _modelList;
        /// <summary>
        /// Models currently selected. Filtering compares only this set's count with the count of
        /// _modelList.
        /// </summary>
        private HashSet<string> _filterList;
        #endregion

        #region Constructor

        public ModelFilter() {
            _modelList = new HashSet<string>();
            _filterList = new HashSet<string>();
        }

        #endregion

        #region Public Use Method

        /// <summary>
        /// フィルタリングが有効か
        /// </summary>
        public bool Filtering {
            get {
                return Check_FilterEnabled();
            }
           
        }
        /// <summary>
        /// 全項目有効にする
        /// </summary>
        public void Check_All() {
            // Selects every known model. The HashSet skips models that are already selected.
            foreach(string model in _modelList) {
                _filterList.Add(model);
            }
        }
        #endregion

        #region Use Private Method

        /// <summary>
        /// フィルタ状態を確認
        /// </summary>
        /// <returns></returns>
        private bool Check_FilterEnabled() {
            // For example, 6 known models with 6 selected means no filtering, while 6 with 4 means
            // filtering is active.
            if(_modelList.Count == _filterList.Count) {
                return false;
            }
            return true;
        }
        #endregion

        #region Property
        /// <summary>
        /// 全モデルのリスト
        /// </summary>
        public HashSet<string> ModelList
        {
            get { return _modelList; }
            set { _modelList = value; }
        }

        /// <summary>
        /// フィルタ対象モデルのリスト
        /// </summary>
        public HashSet<string> FilterList
        {
            get { return _filterList; }
            set { _filterList = value; }
        }
        #endregion

        #region Read

        /// <summary>
        /// モデル情報を追加
        /// </summary>
        /// <param name="infoList">ログインフォリスト</param>
        public void Add(List<LogInfo> infoList, bool fromSearch) {
            for (int i = 0; i < infoList.Count; i++) {
                // Add returns false for a known model, so its selection state is not touched.
                if (_modelList.Add(infoList[i].Model)) {

                    // Models first found by a search stay unselected, which turns Filtering on.
                    if (!fromSearch) {
                        // フィルタリスト側にも追加する
                        _filterList.Add(infoList[i].Model);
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
            foreach(string model in _filterList) {
                sb.Append(model);
                if(vertical) {
                    sb.AppendLine(",");
                } else {
                    sb.Append(", ");
                }
            }
            // Trims the trailing separator: three characters when vertical (a comma plus a
            // two-character line break), two otherwise. An empty selection gives an empty string.
            if(vertical && sb.Length >= 3) {
                sb.Remove(sb.Length - 3, 3);
            } else if(!vertical && sb.Length >= 2) {
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }
        #endregion
    }
}
