/*
 * Test helper that creates a unique temporary folder and writes log files into it with the
 * program's own exporter. The written files can then be read back and compared with what was
 * written. Entry builds a LogInfo from a readable timestamp, and Rows flattens entries into
 * comparable strings. Jan31 and Jan30 are fixed entry sets, deliberately out of time order and
 * sharing MAC addresses and host names across the two days. Dispose deletes the folder and
 * everything in it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LogViewer.Log;

namespace LogViewer.Tests
{
    /// <summary>A temp folder holding log files written with the program's own Export.Output_LogViewer.</summary>
    sealed class TestLogs : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. Each instance therefore gets its own
        /// folder, and tests running side by side do not collide.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lvtest_" + Guid.NewGuid().ToString("N"));

        public TestLogs() { Directory.CreateDirectory(Folder); }

        /// <summary>Writes entries as a log file with the header date yyyyMMdd; returns its path.</summary>
        public string Write(string fileName, string date, params LogInfo[] entries)
        {
            string path = Path.Combine(Folder, fileName);
            // Only Date is set on the file info. A failed export throws here, so the test fails at
            // setup rather than later on a missing file.
            if (!Export.Output_LogViewer(path, entries, new LogFileInfo { Date = date }))
                throw new InvalidOperationException("Output_LogViewer failed: " + path);
            return path;
        }

        public void Dispose()
        {
            // The folder is deleted recursively. The Exists check keeps Dispose from throwing if
            // the folder is already gone.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }

        public static LogInfo Entry(Level level, string time, EventNumber eventType, string model, string mac, string host)
        {
            // Timestamps must match "yyyy-MM-dd HH:mm:ss" exactly. ParseExact throws
            // FormatException on any other shape.
            return new LogInfo
            {
                Level = level,
                TimeStamp = DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                EventType = eventType,
                Model = model,
                EthernetAddress = mac,
                HostName = host,
            };
        }

        /// <summary>The fields a log file keeps, one string per entry, to compare lists.</summary>
        public static string[] Rows(IEnumerable<LogInfo> entries)
        {
            // Enums join by name, and "s" prints a sortable time. The first Jan31 entry becomes
            // "Error|2024-01-31T10:00:00|Config_Failed|ModelA|00:11:22:33:44:55|ホスト1".
            return entries.Select(e => string.Join("|", e.Level, e.TimeStamp.ToString("s"), e.EventType, e.Model, e.EthernetAddress, e.HostName)).ToArray();
        }

        // The two dated logs most tests use.
        public static readonly LogInfo[] Jan31 =
        {
            Entry(Level.Error, "2024-01-31 10:00:00", EventNumber.Config_Failed, "ModelA", "00:11:22:33:44:55", "ホスト1"),
            Entry(Level.Information, "2024-01-31 09:00:00", EventNumber.Application_Start, "ModelA", "00:11:22:33:44:55", "PC"),
            Entry(Level.Warning, "2024-01-31 11:30:00", EventNumber.Node_Offline, "ModelB", "AA:11:22:33:44:55", "HostB"),
            Entry(Level.Error, "2024-01-31 11:00:00", EventNumber.Restart_Failed, "ModelB", "00:11:22:33:44:55", "HostC"),
        };

        /// <summary>
        /// Holds four Error entries and one Information entry. Two entries share the MAC
        /// CC:11:22:33:44:55 and three share the host HostC.
        /// </summary>
        public static readonly LogInfo[] Jan30 =
        {
            Entry(Level.Error, "2024-01-30 23:59:59", EventNumber.Restart_Failed, "ModelA", "CC:11:22:33:44:55", "HostC"),
            Entry(Level.Error, "2024-01-30 20:00:00", EventNumber.FWUp_Failed, "ModelA", "00:11:22:33:44:66", "HostC"),
            Entry(Level.Error, "2024-01-30 21:00:00", EventNumber.IPSet_Failed, "ModelB", "00:11:22:33:44:55", "HostB"),
            Entry(Level.Error, "2024-01-30 08:00:00", EventNumber.Config_Failed, "ModelA", "CC:11:22:33:44:55", "HostC"),
            Entry(Level.Information, "2024-01-30 13:00:00", EventNumber.Find_NewNode, "ModelB", "BB:11:22:33:44:55", "HostB"),
        };
    }
}
