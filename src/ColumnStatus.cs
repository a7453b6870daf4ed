/*
 * Holds per-column header state, where each entry pairs a column index with two tri-state flags,
 * and AddInfo merges new state into the entry with the same index.
 */
using System.Collections.Generic;
using System.Linq;

namespace LogViewer
{
	/// <summary>列のステータスクラス</summary>
	public class ColumnStatusCollection : List<ColumnStatus>
	{

		/// <summary>情報を追加する</summary>
		/// <param name="cs">keyを追加</param>
		/// <returns>情報</returns>
		public ColumnStatus AddInfo(ColumnStatus cs)
		{
			var target = this.Where(status =>
				status.ColumnIndex == cs.ColumnIndex);

			if (target.Any())
			{
				// State.None means leave as is: passing Checked=True with SplitButton=None updates
				// only Checked on the stored entry.
				if (cs.SplitButton != State.None)
					target.First().SplitButton = cs.SplitButton;
				if (cs.Checked != State.None)
					target.First().Checked = cs.Checked;

				return target.First();
			}
			else
			{
				// With no entry for that index, the caller's own object is stored, so later merges
				// change that same object.
				this.Add(cs);
				return cs;
			}
		}
	}
	/// <summary>列のステータス</summary>
	public class ColumnStatus
	{
		/// <summary>列のインデックス</summary>
		public int ColumnIndex;
		/// <summary>スプリットのボタン</summary>
		public State SplitButton;
		/// <summary>チェック</summary>
		public State Checked;

		/// <summary>デフォルトのプロパティ</summary>
		public ColumnStatus()
		{
			ColumnIndex = -1;
			SplitButton = State.None;
			Checked = State.None;
		}
	}
}
