/*
 * Round-trips the extended export format. Output_LogViewerEx writes a node-found entry and a
 * syslog entry, and LogFileManager reads them back. Program.IsEmodel is static state shared across
 * tests, hence the "Program.IsEmodel" collection and the reset in Dispose. The second test shows
 * that the header check accepts this format only while IsEmodel is true.
 */
using System;
using System.IO;
using LogViewer.Log;
using Xunit;

namespace LogViewer.Tests
{
    [Collection("Program.IsEmodel")]
    public class ExtendedFormatTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance and therefore its own unique temporary file.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

        public void Dispose()
        {
            // IsEmodel is set back to false so later tests start from the default.
            Program.IsEmodel = false;
            File.Delete(file);
        }

        static LogInfo[] Entries()
        {
            var found = new LogInfo { EventType = EventNumber.Find_NewNode, Level = Level.Information,
                TimeStamp = new DateTime(2024, 1, 30, 9, 0, 0), HostName = "pc-01", Model = "XG-1000",
                EthernetAddress = "00:11:22:33:44:55" };
            // Only the syslog entry carries Pri, SyslogDate, Tag and Content, and these are
            // checked on read[1] alone.
            var syslog = new LogInfo { EventType = EventNumber.FirmwareSyslog, Level = Level.SyslogNotice,
                TimeStamp = new DateTime(2024, 1, 30, 8, 15, 2), HostName = "switch-01", Model = "WA-200",
                EthernetAddress = "0A:1B:2C:3D:4E:5F", Pri = 13, SyslogDate = "Jan 30 08:15:02",
                Tag = "kernel", Content = "link up on port 3" };
            return new[] { found, syslog };
        }

        [Fact]
        public void Output_LogViewerEx_ReadsBackTheSameEntries()
        {
            Program.IsEmodel = true;
            LogInfo[] written = Entries();
            Assert.True(Export.Output_LogViewerEx(file, written, new LogFileInfo { Date = "20240130" }));

            var info = new LogFileInfo { FilePath = file, Name = "export" };
            var manager = new LogFileManager();
            Assert.Equal(Result.Complete, manager.Check_FileHeader(info));
            Assert.Equal("20240130", info.Date);
            var read = manager.Analyze_LogData(info);

            Assert.Equal(written.Length, read.Count);
            for (int i = 0; i < written.Length; i++)
            {
                Assert.Equal(written[i].EventType, read[i].EventType);
                Assert.Equal(written[i].Level, read[i].Level);
                Assert.Equal(written[i].TimeStamp, read[i].TimeStamp);
                Assert.Equal(written[i].HostName, read[i].HostName);
                Assert.Equal(written[i].Model, read[i].Model);
                Assert.Equal(written[i].EthernetAddress, read[i].EthernetAddress);
                // FileName is not written to the file. It comes from the Name of the LogFileInfo
                // being read, "export" here.
                Assert.Equal("export", read[i].FileName);
            }
            Assert.Equal(13, read[1].Pri);
            Assert.Equal("Jan 30 08:15:02", read[1].SyslogDate);
            Assert.Equal("kernel", read[1].Tag);
            Assert.Equal("link up on port 3", read[1].Content);
        }

        [Fact]
        public void Check_FileHeader_WithoutEmodel_RefusesTheExtendedFormat()
        {
            Program.IsEmodel = true;
            Assert.True(Export.Output_LogViewerEx(file, Entries(), new LogFileInfo { Date = "20240130" }));
            // The file is written in the extended mode and then read with it switched off.
            Program.IsEmodel = false;

            Assert.Equal(Result.InvalidFile, new LogFileManager().Check_FileHeader(new LogFileInfo { FilePath = file }));
        }
    }
}
