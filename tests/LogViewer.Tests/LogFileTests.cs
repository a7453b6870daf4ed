/*
 * Tests how LogFileManager finds and reads event logs on disk. Files are written through TestLogs
 * as a 16-byte dated header followed by records. The tests cover listing a folder, where only
 * names of the form amcevt_yyyyMMdd.aml with a real date and a valid header are kept, newest
 * first. They also cover the header check, reading records, and listing again after files change.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LogViewer.Log;
using Xunit;

namespace LogViewer.Tests
{
    public class LogFileTests
    {
        /// <summary>
        /// Reading back drops an application event's model, address and host, so the expected rows
        /// are rebuilt with only level, timestamp and event type.
        /// </summary>
        static LogInfo[] AsRead(LogInfo[] written)
        {
            // Application events carry no device: their device fields are read back as NullSetting.
            return written.Select(e => e.EventType == EventNumber.Application_Start
                ? new LogInfo { Level = e.Level, TimeStamp = e.TimeStamp, EventType = e.EventType } : e).ToArray();
        }

        [Fact]
        public void StartOnFolder_ListsValidDatedLogsNewestFirstAndReadsTheFirst()
        {
            using (var logs = new TestLogs())
            {
                logs.Write("amcevt_20240130.aml", "20240130", TestLogs.Jan30);
                logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
                // The name matches the pattern, but the bad header keeps the file out of the list.
                File.WriteAllBytes(Path.Combine(logs.Folder, "amcevt_20240129.aml"), Encoding.ASCII.GetBytes("xx this is not a log file"));
                // The content is valid, but the prefix differs, so the file is not listed.
                logs.Write("evt_20240128.aml", "20240128", TestLogs.Jan30);

                string folder = "";
                // The folder reaches the manager the way the program gets it, through the -R
                // argument.
                Assert.True(ProgramTests.Check_Args(new[] { "-R" + logs.Folder }, ref folder));
                var manager = new LogFileManager();
                var list = manager.Get_LogFileList(folder);

                // Names are the file-name date formatted as yyyy/MM/dd, newest first. The 29th and
                // the "evt_" file are left out.
                Assert.Equal(new[] { "2024/01/31", "2024/01/30" }, list.Select(f => f.Name));
                Assert.Equal(new[] { "20240131", "20240130" }, list.Select(f => f.Date));
                Assert.All(list, f => Assert.Equal(ParentNode.Date, f.Parent));

                var entries = manager.Analyze_LogData(list[0]);
                Assert.Equal(TestLogs.Rows(AsRead(TestLogs.Jan31)), TestLogs.Rows(entries));
                Assert.All(entries, e => Assert.Equal("2024/01/31", e.FileName));
            }
        }

        [Fact]
        public void Check_FileHeader_TellsMissingInvalidHeaderOnlyAndValidFiles()
        {
            using (var logs = new TestLogs())
            {
                var manager = new LogFileManager();
                Func<string, LogFileInfo> info = path => new LogFileInfo { FilePath = path };

                Assert.Equal(Result.FileNotExists, manager.Check_FileHeader(info(Path.Combine(logs.Folder, "none.aml"))));

                string bad = Path.Combine(logs.Folder, "bad.aml");
                // This file is long enough, but its bytes do not form a valid header.
                File.WriteAllBytes(bad, Encoding.ASCII.GetBytes("xl01234567890123456789012345"));
                Assert.Equal(Result.InvalidFile, manager.Check_FileHeader(info(bad)));

                string headerOnly = logs.Write("empty.aml", "20240131");
                // A header alone is 16 bytes. With no record after it, the file is still refused.
                Assert.Equal(16, new FileInfo(headerOnly).Length);
                Assert.Equal(Result.InvalidFile, manager.Check_FileHeader(info(headerOnly)));

                var valid = info(logs.Write("valid.aml", "20231205", TestLogs.Jan31));
                Assert.Equal(Result.Complete, manager.Check_FileHeader(valid));
                // Date comes from the header, "20231205", even though the records are from
                // 2024/01/31 and the name holds no date.
                Assert.Equal("20231205", valid.Date);
            }
        }

        [Fact]
        public void Get_LogFileList_SkipsNamesThatAreNotAValidDate()
        {
            using (var logs = new TestLogs())
            {
                foreach (string name in new[] { "amcevt_20241332.aml", "amcevt_20240131.AML", "AMCEVT_20240131.aml",
                                                 "amcevt_2024013.aml", "amcevt_202401311.aml", "amcevt_20240131.txt", "amcevt_20240229.aml" })
                {
                    logs.Write(name, "20240131", TestLogs.Jan31);
                }
                // Only the exact lowercase prefix and extension with eight digits forming a real
                // date are kept. 20240229 is a valid leap day, while 20241332 is not a date.
                Assert.Equal(new[] { "2024/02/29" }, new LogFileManager().Get_LogFileList(logs.Folder).Select(f => f.Name));
                // A folder that does not exist gives an empty list.
                Assert.Empty(new LogFileManager().Get_LogFileList(Path.Combine(logs.Folder, "missing")));
            }
        }

        [Fact]
        public void Analyze_LogData_ReadsWholeRecordsAndRefusesAnUnreadableFile()
        {
            using (var logs = new TestLogs())
            {
                var manager = new LogFileManager();
                // An entry written with an empty host name.
                var noHost = TestLogs.Entry(Level.Warning, "2024-01-31 12:00:00", EventNumber.Watch_Stop, "", "01:02:03:04:05:06", "");
                string path = logs.Write("cut.aml", "20240131", TestLogs.Jan30[0], noHost);
                // A record cut off at the end of the file is dropped.
                using (var fs = new FileStream(path, FileMode.Append)) fs.Write(new byte[] { 0, 0, 0, 0, 0x65, 0xBA, 0, 0, 1, 1, 0, 0x11 }, 0, 12);

                var entries = manager.Analyze_LogData(new LogFileInfo { FilePath = path });
                // The empty host is read back as the text "null", and the truncated 12-byte tail
                // yields no entry.
                Assert.Equal(TestLogs.Rows(new[] { TestLogs.Jan30[0], TestLogs.Entry(Level.Warning, "2024-01-31 12:00:00", EventNumber.Watch_Stop, "", "01:02:03:04:05:06", "null") }),
                             TestLogs.Rows(entries));

                // A timestamp out of range cannot be read: the whole file is refused (null).
                string broken = logs.Write("broken.aml", "20240131", TestLogs.Jan31);
                // Bytes 16 to 23 are the first eight bytes after the 16-byte header. Setting them
                // all to 0x7F makes the first record's timestamp unreadable.
                byte[] bytes = File.ReadAllBytes(broken);
                for (int i = 16; i < 24; i++) bytes[i] = 0x7F;
                File.WriteAllBytes(broken, bytes);
                // A single unreadable record makes the whole read return null rather than a
                // partial list.
                Assert.Null(manager.Analyze_LogData(new LogFileInfo { FilePath = broken }));
            }
        }

        [Fact]
        public void Refresh_ListsAddedDatedFilesAndDropsRemovedOnes()
        {
            using (var logs = new TestLogs())
            {
                var manager = new LogFileManager();
                string jan30 = logs.Write("amcevt_20240130.aml", "20240130", TestLogs.Jan30);
                logs.Write("amcevt_20240131.aml", "20240131", TestLogs.Jan31);
                // The same manager is used again below, so each call lists the folder afresh
                // rather than reusing the earlier result.
                Assert.Equal(2, manager.Get_LogFileList(logs.Folder).Count);

                logs.Write("amcevt_20240201.aml", "20240201", TestLogs.Jan31);
                File.Delete(jan30);
                Assert.Equal(new[] { "2024/02/01", "2024/01/31" }, manager.Get_LogFileList(logs.Folder).Select(f => f.Name));
            }
        }
    }
}
