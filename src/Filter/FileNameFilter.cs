/*
 * Keeps the set of every log file name added and the subset selected for display. Add puts each
 * name into both sets, so newly added files are always selected. Filtering counts as active only
 * when the two sets differ in size, and Check_All makes them equal again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class FileNameFilter : BaseFilter {
        #region Member

        //フィルタ対象となるファイル名リスト
        private HashSet<string> _fileNameList;
        /// <summary>
        /// Names of the files currently selected for display.
        /// </summary>
        private HashSet<string> _filterList;
        #endregion

        #region Constructor

        public FileNameFilter() {
            _fileNameList = new HashSet<string>();
            _filterList = new HashSet<string>();
        }

        #endregion

        #region Property
        public HashSet<string> FilterList {
            get { return _filterList; }
            set { _filterList = value; }
        }
        public HashSet<string> FileNameList {
            get { return _fileNameList; }
            set { _fileNameList = value; }
        }

        /// <summary>
        /// 全項目有効にする
        /// </summary>
        public void Check_All() {
            // Re-selects every known file name. Names already present are ignored by the HashSet.
            foreach(string name in _fileNameList) {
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
            // Only the counts are compared. For example, 4 known files with 3 selected gives true.
            if(_fileNameList.Count == _filterList.Count) {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// ファイル情報を追加
        /// </summary>
        /// <param name="list">ファイル情報リスト</param>
        public void Add(List<LogFileInfo> list) {
            for (int i = 0; i < list.Count; i++) {
                _fileNameList.Add(list[i].Name);
                // Unlike the other list filters, this has no search flag. A name is always added
                // to the selected set, even one the user had deselected before.
                _filterList.Add(list[i].Name);


            }

        }
    }




}
