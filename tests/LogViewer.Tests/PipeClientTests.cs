/*
 * Runs PipeClient against a separate service process started under mono. Each test writes
 * tab-separated records to a file, starts the service on that file and waits for its "Serving"
 * line before using the client. Dispose kills the process and removes the folder. The checks cover
 * the date list, how each record field maps onto a LogInfo, a reply large enough to arrive in
 * pieces, and a missing service.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using LogViewer.Log;
using Xunit;

namespace LogViewer.Tests
{
    /// <summary>
    /// Runs PipeClient against the stand-in syslog service in stubs/SyslogService. The tests of one
    /// class run one after another, so the stand-in of one test is gone before the next starts.
    /// </summary>
    public class PipeClientTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder for the records file.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Process service;

        void StartService(params string[] records)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "records.txt");
            // The file is written as UTF-8 without a byte order mark, so the first record starts
            // with its timestamp and the Japanese text round-trips.
            File.WriteAllLines(file, records, new UTF8Encoding(false));

            // The test assembly sits in tests/LogViewer.Tests/bin/<configuration>/net48.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // The folder above net48 is named after the build configuration, and the service is
            // looked up under the same one.
            string configuration = dir.Parent.Name;
            // The loop walks up from the test output folder to the folder holding the solution
            // file.
            while (!File.Exists(Path.Combine(dir.FullName, "LogViewer.slnx")))
            {
                dir = dir.Parent;
            }
            string exe = Path.Combine(dir.FullName, "stubs", "SyslogService", "bin", configuration, "net48", "SyslogService.exe");
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", exe, file))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Standard output is redirected so the test can read the service's first line.
            service = Process.Start(start);
            // The first line comes once the pipe exists; Connect then waits for it to answer.
            Assert.StartsWith("Serving", service.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            if (service != null)
            {
                // The service is killed and waited for before its records folder is deleted.
                service.Kill();
                service.WaitForExit();
            }
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GetDateList_And_GetDataOfDate_ReadTheServiceRecords()
        {
            // A record with 500-character content. Repeating it 3000 times makes the single large
            // reply that is read further down.
            string bulk = "2024-02-01 10:00:00\t14\tbulk\tapp\t000000000001\t00:00:00:00:00:01\tM\t" + new string('x', 500) + "\t10.0.0.1";
            StartService(new[]
            {
                "2024-01-30 08:15:02\t13\tswitch-01\tkernel\t001122334455\t0a:1b:2c:3d:4e:5f\tXG-1000\tリンクアップ port 3\t192.168.0.10",
                "2024-01-31 23:59:59\t11\tswitch-01\tsshd\t001122334455\t0a:1b:2c:3d:4e:5f\tXG-1000\tlogin failed\t192.168.0.10",
            }.Concat(Enumerable.Repeat(bulk, 3000)).ToArray());
            var client = new PipeClient();

            var dates = client.GetDateList();
            // One date for each distinct record date, in ascending order.
            Assert.Equal(new[] { "20240130", "20240131", "20240201" }, dates.Select(d => d.Date));
            Assert.Equal(new[] { "2024/01/30", "2024/01/31", "2024/02/01" }, dates.Select(d => d.Name));
            Assert.True(dates.All(d => d.HasSyslog));

            var entry = Assert.Single(client.GetDataOfDate(dates[0]));
            Assert.Equal(Level.SyslogNotice, entry.Level);
            Assert.Equal(EventNumber.FirmwareSyslog, entry.EventType);
            // The record time is read as UTC.
            Assert.Equal(new DateTime(2024, 1, 30, 8, 15, 2, DateTimeKind.Utc), entry.TimeStamp);
            Assert.Equal(13, entry.Pri);
            // SyslogDate is rebuilt from the timestamp in "MMM dd HH:mm:ss" form.
            Assert.Equal("Jan 30 08:15:02", entry.SyslogDate);
            Assert.Equal("switch-01", entry.HostName);
            Assert.Equal("kernel", entry.Tag);
            Assert.Equal("リンクアップ port 3", entry.Content);
            // The Ethernet address is read back in uppercase.
            Assert.Equal("0A:1B:2C:3D:4E:5F", entry.EthernetAddress);
            Assert.Equal("XG-1000", entry.Model);
            // The 12 hex digits "001122334455" become six bytes.
            Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 }, entry.HostId);
            Assert.Equal(0xC0A8000Au, entry.IpAddress);
            Assert.Equal("2024/01/30", entry.FileName);

            // As syslog PRI, 11 gives severity 11 % 8 = 3, an error, and 13 gives 13 % 8 = 5, a
            // notice.
            Assert.Equal(Level.SyslogError, client.GetDataOfDate(dates[1]).Single().Level);
            // About 1.6 MB in one reply, which the pipe delivers in pieces.
            Assert.Equal(3000, client.GetDataOfDate(dates[2]).Count(e => e.Content.Length == 500));
            // A date with no records gives an empty list, not null.
            Assert.Empty(client.GetDataOfDate(new LogFileInfo { Date = "20240202", Name = "2024/02/02" }));
            Assert.True(client.SetLogMode(1));
        }

        [Fact]
        public void GetDateList_WithoutTheService_ReturnsNull()
        {
            // No service process is started here, so GetDateList returns null.
            Assert.Null(new PipeClient().GetDateList());
        }
    }
}
