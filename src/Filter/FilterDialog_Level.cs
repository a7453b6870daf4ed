/*
 * Popup filter for the level column. It offers one checkbox per LevelItems group that occurs in
 * the log entries, labelled with the first level's display text. On OK it writes the tick into
 * every flag of the group by reference through Flag, so Syslog error, warning and information
 * share a box with the plain levels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LogViewer.Filter
{
    /// <summary>
    /// レベルフィルタ
    /// </summary>
    public class FilterDialog_Level : ItemCheckFilterDialog
    {
        /// <summary>
        /// 一覧の項目 (Syslogのエラー、警告、情報は通常のレベルと一つの項目にまとめる)
        /// </summary>
        private static readonly Level[][] LevelItems = {
            new[] { Level.SyslogEmergency },
            new[] { Level.SyslogAlert },
            new[] { Level.SyslogCritical },
            new[] { Level.Error, Level.SyslogError },
            new[] { Level.Warning, Level.SyslogWarning },
            new[] { Level.SyslogNotice },
            new[] { Level.Information, Level.SyslogInformation },
            new[] { Level.SyslogDebug },
            new[] { Level.None },
        };

        private LevelFilter _filter;

        public FilterDialog_Level(List<LogInfo> logInfoList, LevelFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            _filter = filter;
            // ログに現れるレベルだけを一覧にする
            foreach (Level[] levels in LevelItems)
            {
                // A group is listed when any entry has any of its levels; e.g. logs holding only
                // SyslogWarning still show the group labelled with Warning's text.
                if (logInfoList.Any(info => levels.Contains(info.Level)))
                {
                    string label = new LogInfo() { Level = levels[0] }.GetString_Level().Trim();
                    // The initial tick is read from the first level's flag only, while the
                    // write-back sets every level of the group to the same state.
                    Add_Item(label, Flag(levels[0]), state =>
                    {
                        foreach (Level level in levels) Flag(level) = state;
                    });
                }
            }
            Set_CB_All_State();
        }

        /// <summary>レベルに対応するフィルタのフラグ</summary>
        private ref bool Flag(Level level)
        {
            // Returns a reference into _filter, so callers can read or assign the flag directly;
            // Level.None and any level not named here map to Unknown.
            switch (level)
            {
                case Level.Error: return ref _filter.Error;
                case Level.Warning: return ref _filter.Warning;
                case Level.Information: return ref _filter.Information;
                case Level.SyslogEmergency: return ref _filter.SyslogEmergency;
                case Level.SyslogAlert: return ref _filter.SyslogAlert;
                case Level.SyslogCritical: return ref _filter.SyslogCritical;
                case Level.SyslogError: return ref _filter.SyslogError;
                case Level.SyslogWarning: return ref _filter.SyslogWarning;
                case Level.SyslogNotice: return ref _filter.SyslogNotice;
                case Level.SyslogInformation: return ref _filter.SyslogInformation;
                case Level.SyslogDebug: return ref _filter.SyslogDebug;
                default: return ref _filter.Unknown;
            }
        }
    }
}
