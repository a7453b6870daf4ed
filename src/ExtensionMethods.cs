/*
 * Adds a sort helper that picks ascending or descending order from a SortOrder, and a mapping that
 * moves the three basic levels onto their syslog counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LogViewer
{
	/// <summary>拡張メソッド</summary>
	public static class ExtensionMethods
	{
		/// <summary>SortOrderの判定</summary>
		/// <typeparam name="T">T値</typeparam>
		/// <typeparam name="TKey">TKey値</typeparam>
		/// <param name="list">並び替え</param>
		/// <param name="order">昇順か降順</param>
		/// <param name="keySelector">Func</param>
		/// <returns>降順なら降順に、昇順なら昇順に並び替え</returns>
		public static IOrderedEnumerable<T> OrderBy<T, TKey>(
			this IEnumerable<T> list,
			SortOrder order,
			Func<T, TKey> keySelector)
		{
			// SortOrder.None falls through to ascending.
			if (order == SortOrder.Descending)
				return list.OrderByDescending(keySelector);
			return list.OrderBy(keySelector);
		}

		/// <summary>level値の変更</summary>
		/// <param name="level">Level</param>
		/// <returns>Level</returns>
		public static Level ConvertSyslogLevel(this Level level)
		{
			switch (level)
			{
				// For example, Level.Warning (2) becomes Level.SyslogWarning (0x84).
				case Level.Error:
					return Level.SyslogError;
				case Level.Warning:
					return Level.SyslogWarning;
				case Level.Information:
					return Level.SyslogInformation;
				default:
					// None and values that are already syslog levels come back unchanged.
					return level;
			}
		}
	}
}
