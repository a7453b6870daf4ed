/*
 * Base for popups whose checkboxes each map to one filter setting. Subclasses call Add_Item or
 * Add_ValueItems to add a box together with its write-back action, and Set_FilterStatus later
 * hands each box's tick to that action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LogViewer.Filter
{
    /// <summary>
    /// 一覧の項目ごとに、チェック状態をフィルタへ書き戻す処理を持つフィルタ
    /// </summary>
    public class ItemCheckFilterDialog : CheckFilterBaseDialog
    {
        /// <summary>項目ごとのフィルタ更新処理 (一覧と同じ順)</summary>
        private List<Action<bool>> _setStates = new List<Action<bool>>();

        public ItemCheckFilterDialog(Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
        }

        /// <summary>
        /// 項目を追加する
        /// </summary>
        /// <param name="label">表示文字列</param>
        /// <param name="isChecked">今のフィルタの状態</param>
        /// <param name="setState">OK時にチェック状態をフィルタへ書き戻す処理</param>
        protected void Add_Item(string label, bool isChecked, Action<bool> setState)
        {
            Add_CheckBox(label, isChecked);
            // Kept in step with Add_CheckBox so the i-th action belongs to the i-th box; a box
            // added any other way would shift the pairing.
            _setStates.Add(setState);
        }

        /// <summary>
        /// ログに現れる値を一覧にする。チェックされた値がフィルタの値リストに入る
        /// (ログにない値はフィルタの今の状態のまま)。未設定の値は一覧と同じく空欄で表示する
        /// </summary>
        protected void Add_ValueItems(List<LogInfo> logInfoList, Func<LogInfo, string> value, HashSet<string> filterList)
        {
            foreach (string item in logInfoList.Select(value).Distinct().OrderBy(item => item))
            {
                // The null-setting value is shown blank, but the action still adds or removes the
                // original value, so the filter list keeps matching it.
                string label = (string.Compare(item, Properties.Resources.NullSetting) == 0) ? "" : item;
                Add_Item(label, filterList.Contains(item), state =>
                {
                    if (state) filterList.Add(item);
                    else filterList.Remove(item);
                });
            }
        }

        public override void Set_FilterStatus()
        {
            // Pairs each action with the checked state at the same index of CheckedList.
            for (int i = 0; i < _setStates.Count; i++)
            {
                _setStates[i](CheckedList.GetItemChecked(i));
            }
        }
    }
}
