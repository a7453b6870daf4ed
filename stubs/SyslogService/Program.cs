// A stand-in for the separate syslog server service that the viewer talks to over a named pipe in
// e-model mode; not part of the product. It serves the records of the file named on its command
// line, one tab-separated record a line:
// time (yyyy-MM-dd HH:mm:ss, UTC), priority, host, tag, host id (12 hex digits),
// MAC (aa:bb:cc:dd:ee:ff), model, content, IP address (dotted).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Text;

namespace SyslogService
{
    class Record
    {
        public DateTime Time;
        public byte Pri;
        public string Host, Tag, Model, Content;
        public byte[] HostId, Mac, Ip;
    }

    static class Program
    {
        // Same value as LogViewer's PipeDefinition.SYSLOG_PIPENAME.
        const string PipeName = @"garlatix\AMC Syslog Server Service";
        const byte Disconnect = 0x00, GetDateList = 0x01, GetSyslog = 0x02, SetDebugMode = 0xff;

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SyslogService.exe <records-file>");
                return 1;
            }
            List<Record> records = File.ReadAllLines(args[0], Encoding.UTF8)
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(Parse).ToList();

            // One server stream for all connections: disposing it between connections would close
            // the listening socket under a client that is already connecting.
            using (var pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 1))
            {
                Console.WriteLine("Serving {0} records on pipe \"{1}\"", records.Count, PipeName);
                while (true)
                {
                    pipe.WaitForConnection();
                    try
                    {
                        Serve(pipe, records);
                    }
                    catch (IOException e)
                    {
                        Console.WriteLine("Connection lost: {0}", e.Message);
                    }
                    pipe.Disconnect();
                }
            }
        }

        static Record Parse(string line)
        {
            string[] f = line.Split('\t');
            return new Record
            {
                Time = DateTime.ParseExact(f[0], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal),
                Pri = byte.Parse(f[1]),
                Host = f[2],
                Tag = f[3],
                HostId = Enumerable.Range(0, 6).Select(i => Convert.ToByte(f[4].Substring(i * 2, 2), 16)).ToArray(),
                Mac = f[5].Split(':').Select(b => Convert.ToByte(b, 16)).ToArray(),
                Model = f[6],
                Content = f[7],
                Ip = IPAddress.Parse(f[8]).GetAddressBytes()
            };
        }

        /// <summary>
        /// Answers requests until the client sends the Disconnect header or closes the pipe.
        /// </summary>
        static void Serve(Stream pipe, List<Record> records)
        {
            byte[] header = new byte[12];
            while (ReadFull(pipe, header) && header[4] != Disconnect)
            {
                // The request's data size is in host order, as PipeRequestData.GetBytes writes it.
                byte[] data = new byte[BitConverter.ToInt32(header, 8)];
                if (!ReadFull(pipe, data))
                {
                    return;
                }
                var reply = new List<byte>();
                bool ok = true;
                try
                {
                    switch (header[4])
                    {
                        case GetDateList:
                            foreach (DateTime date in records.Select(r => r.Time.Date).Distinct().OrderBy(d => d))
                            {
                                AddDate(reply, date);
                            }
                            break;
                        case GetSyslog:
                            AddSyslog(reply, records, data);
                            break;
                        case SetDebugMode:
                            Console.WriteLine("SetDebugMode received: {0}", data[0]);
                            break;
                        default:
                            ok = false;
                            break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Bad request {0}: {1}", header[4], e.Message);
                    reply.Clear();
                    ok = false;
                }
                var message = new List<byte> { 0x4b, 0x4e, 0, 1, header[4], (byte)(ok ? 1 : 0), 0, 0 };
                AddNumber(message, (ulong)reply.Count, 4);
                message.AddRange(reply);
                pipe.Write(message.ToArray(), 0, message.Count);
                pipe.Flush();
            }
        }

        /// <summary>
        /// Reads the tag-length-value request (0 start date, 1 end date, 2 maximum count, 3 offset)
        /// and adds the record count followed by the records of that page.
        /// </summary>
        static void AddSyslog(List<byte> reply, List<Record> records, byte[] data)
        {
            DateTime start = DateTime.MinValue, end = DateTime.MaxValue;
            int max = int.MaxValue, offset = 0;
            for (int i = 0; i + 1 < data.Length; i += 2 + data[i + 1])
            {
                int v = i + 2;
                switch (data[i])
                {
                    case 0: start = new DateTime((data[v] << 8) | data[v + 1], data[v + 2], data[v + 3]); break;
                    case 1: end = new DateTime((data[v] << 8) | data[v + 1], data[v + 2], data[v + 3]); break;
                    case 2: max = (data[v] << 24) | (data[v + 1] << 16) | (data[v + 2] << 8) | data[v + 3]; break;
                    case 3: offset = (data[v] << 24) | (data[v + 1] << 16) | (data[v + 2] << 8) | data[v + 3]; break;
                }
            }
            List<Record> page = records.Where(r => r.Time.Date >= start && r.Time.Date <= end)
                .Skip(offset).Take(max).ToList();
            AddNumber(reply, (ulong)page.Count, 4);
            foreach (Record r in page)
            {
                reply.Add(r.Pri);
                AddString(reply, r.Time.ToString("MMM dd HH:mm:ss", CultureInfo.InvariantCulture));
                AddString(reply, r.Host);
                AddString(reply, r.Tag);
                reply.AddRange(r.HostId);
                reply.AddRange(r.Mac);
                AddString(reply, r.Model);
                AddString(reply, r.Content);
                reply.AddRange(r.Ip);
                AddNumber(reply, (ulong)(r.Time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds, 8);
            }
        }

        static void AddDate(List<byte> output, DateTime date)
        {
            AddNumber(output, (ulong)date.Year, 2);
            output.Add((byte)date.Month);
            output.Add((byte)date.Day);
        }

        /// <summary>
        /// Adds the value big-endian in the given number of bytes.
        /// </summary>
        static void AddNumber(List<byte> output, ulong value, int size)
        {
            for (int shift = (size - 1) * 8; shift >= 0; shift -= 8)
            {
                output.Add((byte)(value >> shift));
            }
        }

        static void AddString(List<byte> output, string text)
        {
            output.AddRange(Encoding.UTF8.GetBytes(text));
            output.Add(0);
        }

        /// <summary>
        /// A pipe read may return fewer bytes than asked, so this reads until the buffer is full;
        /// false when the client has closed the pipe.
        /// </summary>
        static bool ReadFull(Stream pipe, byte[] buffer)
        {
            for (int got = 0, n; got < buffer.Length; got += n)
            {
                if ((n = pipe.Read(buffer, got, buffer.Length - got)) == 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
