/*
 * Finds log files in a folder and decodes their binary records into LogInfo lists. Get_LogFileList
 * keeps only files whose name prefix, extension and eight-digit date pass the checks, then calls
 * Check_FileHeader, which reads the magic number and creation date from the 16-byte header.
 * Analyze_LogData reopens a file and picks a record decoder from the same two-byte magic number
 * that IsValidMagicNumber accepts. Analyze_AmlData or Analyze_AmlxData then reads records until
 * the stream ends. Both decoders share ReadBinary and ReadBinaryLine, and records carrying a
 * syslog line are split further by ParseContentAsSyslog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace LogViewer.Log
{
    /// <summary>
    /// This class serves as LogFileInfo management for LogViewer.
    /// </summary>
    public class LogFileManager
    {
        #region CONSTS
        /// <summary>
        /// LogFile HEADER SIZE
        /// </summary>
        public const int HEADER_SIZE = 16;
        /// <summary>
        /// Log DATA SIZE
        /// </summary>
        public const int DATA_SIZE = 48;
        /// <summary>
        /// Byte widths of the header fields, read in this order by Check_FileHeader: 2 magic + 6
        /// host id + 2 year + 1 month + 1 day covers the first 12 of the HEADER_SIZE bytes.
        /// Analyze_LogData skips all 16 before the records.
        /// </summary>
        public const int MAGIC_NUM_LEN = 2;
        public const int HOST_ID_LEN = 6;
        public const int CREATE_DATA_Y_LEN = 2;
        public const int CREATE_DATA_M_LEN = 1;
        public const int CREATE_DATA_D_LEN = 1;
        public const int DATA_COUNT_LEN = 4;
        /// <summary>
        /// Byte widths of the record fields. For the name and content fields the width is an upper
        /// limit, because ReadBinaryLine stops at a zero terminator; the other fields are fixed and
        /// read whole.
        /// </summary>
        public const int DATETIME_LEN = 8;
        public const int LEVEL_LEN = 1;
        public const int EVENT_LEN = 1;
        public const int ETHERNET_LEN = 6;
        public const int HOSTNAME_LEN = 65;
        public const int MACHINENAME_LEN = 65;
        public const int CONTENT_LEN = 1024;
        public const int LOGSIZE_LEN = 2;
        /// <summary>
        /// ERROR_SHARING_VIOLATION
        /// </summary>
        public const int ERROR_SHARING_VIOLATION = 32;
        /// <summary>
        /// ERROR_LOCK_VIOLATION
        /// </summary>
        public const int ERROR_LOCK_VIOLATION = 33;

        #endregion CONSTS

        #region PRIVATE PARAMETERS

        /// <summary>
        /// Log file name header
        /// </summary>
        private const string LOG_FILE_NAME_HEAD = "amcevt_";

        /// <summary>
        /// Compared case-sensitively with the result of Path.GetExtension, which includes the
        /// leading dot, so this resource value must match in dot and letter case.
        /// </summary>
        private string LOG_FILE_NAME_EXTENSION = Properties.Resources.LogFile_Extension;

        #endregion PRIVATE PARAMETERS


        #region CONTRUCTOR
        /// <summary>
        /// Contructor
        /// <para>Contractor</para>
        /// </summary>
        public LogFileManager()
        {
        }

        #endregion CONTRUCTOR
        #region FILE I/F METHODS
        /// <summary>
        /// Get Log File list.
        /// <para>Get Log file list in specified folder.</para>
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns>LogFileList</returns>
        public List<LogFileInfo> Get_LogFileList(string folderPath)
        {
            // Returned empty, not null, when the folder does not exist.
            List<LogFileInfo> allLogFileInfoList = new List<LogFileInfo>();
            if (!Directory.Exists(folderPath)) return allLogFileInfoList;

            // そのフォルダのファイル一覧を取得する
            string[] files = Directory.GetFiles(folderPath, "*");

            // ファイルインスタンスを作って回る
            foreach (string file in files)
            {
                LogFileInfo logFileInfo = new LogFileInfo();
                string fileName = Path.GetFileName(file);

                if (!fileName.StartsWith(LOG_FILE_NAME_HEAD))
                {
                    DebugLog.Output("ChkFileName : Invalid file name header {0}", fileName);
                    continue;
                }

                string extension = Path.GetExtension(file);
                // string.Compare returns 0 only on an exact, case-sensitive match, so an extension
                // that differs only in letter case is skipped.
                if (0 != string.Compare(extension, LOG_FILE_NAME_EXTENSION))
                {
                    DebugLog.Output("ChkFileName : Invalid file extension {0}", fileName);
                    continue;
                }
                
                // Removing the extension and then the prefix leaves only the date part, which for
                // a valid name is eight characters YYYYMMDD.
                string dateFileName = Path.GetFileNameWithoutExtension(fileName);
                dateFileName = dateFileName.Remove(0, LOG_FILE_NAME_HEAD.Length);

                // Name becomes the slash-separated date, or empty when the part is not a parseable
                // eight-character date, which skips the file.
                logFileInfo.Name = Check_FileNameDate(dateFileName);
                if (string.IsNullOrEmpty(logFileInfo.Name))
                {
                    DebugLog.Output("ChkFileName : Invalid file name {0}", fileName);
                    continue;
                }

                // ファイル名を設定
                logFileInfo.FilePath = file;

                // ログファイルの妥当性をチェックし、日付等を設定する
                if (Result.Complete == Check_FileHeader(logFileInfo))
                {
                    // Only files whose header check returns Complete are listed; the other results
                    // drop the file, with only the debug output left behind.
                    logFileInfo.Parent = ParentNode.Date;
                    allLogFileInfoList.Add(logFileInfo);
                }
            }

            // Sorts by full path in descending order. Every kept path shares the folder, prefix,
            // extension and an eight-digit date, so the newest date comes first.
            allLogFileInfoList.Sort((LogFileInfo file1, LogFileInfo file2)=> {
                return string.Compare(file2.FilePath, file1.FilePath);
            });

            return allLogFileInfoList;
        }

        /// <summary>
        /// Check file date from file path.
        /// <para>Check file date from file path.</para>
        /// </summary>
        /// <param name="str"></param>
        /// <returns>String of dates</returns>
        private string Check_FileNameDate(string str)
        {
            // Anything other than exactly eight characters is rejected before the slash insertion,
            // whose offsets depend on that length.
            if (str.Length != 8) return "";

            // Trace for YYYYMMDD: inserting at 6 gives YYYYMM/DD (9 chars), then inserting at 9 -
            // 5 = 4 gives YYYY/MM/DD.
            str = str.Insert(str.Length - 2, "/");
            str = str.Insert(str.Length - 5, "/");

            // 文字列が日付型に変形できるかをトライ
            DateTime dt = new DateTime();
            // TryParse uses the current culture, so the slash form must be readable as a date
            // there. On failure the empty string tells Get_LogFileList to skip the file.
            if (!DateTime.TryParse(str, out dt)) return "";

            // Nameを返す
            return str;
        }

        /// <summary>
        /// Check log file header.
        /// <para>Check log file header and get log file info.</para>
        /// </summary>
        /// <param name="logFileInfo"></param>
        /// <returns>RESULT</returns>
        public Result Check_FileHeader(LogFileInfo logFileInfo)
        {
            // Starts as InvalidFile so the early returns for a bad magic number or a too-short
            // file report that result.
            Result result = Result.InvalidFile;
            FileStream fileStream = null;

            try
            {
                // FileShare.ReadWrite lets the open succeed while other handles have the file open
                // for reading or writing.
                fileStream = new FileStream(logFileInfo.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
               
                byte[] magicNumber = new byte[MAGIC_NUM_LEN];
                // ReadBinary reports only whether any byte was read.
                ReadBinary(fileStream, magicNumber, MAGIC_NUM_LEN);

                // check header
                if (!IsValidMagicNumber(magicNumber))
                {
                    DebugLog.Output("ChkFileHeader : Invalid magic number {0}", logFileInfo.Name);
                    return result;
                }

                // Seeks relative to the current position, which is 2 after the magic number, so
                // the six host id bytes are skipped and the year is read from offset 8.
                fileStream.Seek(HOST_ID_LEN, SeekOrigin.Current);

                byte[] y = new byte[CREATE_DATA_Y_LEN];
                ReadBinary(fileStream, y, CREATE_DATA_Y_LEN);
                // The year is stored big-endian and is reversed so that BitConverter.ToInt16 in
                // Get_Date_String reads it correctly on a little-endian machine.
                Array.Reverse(y);
                
                byte[] m = new byte[CREATE_DATA_M_LEN];
                ReadBinary(fileStream, m, CREATE_DATA_M_LEN);

                byte[] d = new byte[CREATE_DATA_D_LEN];
                ReadBinary(fileStream, d, CREATE_DATA_D_LEN);

                // Date is assigned before the size check, so a file rejected as too small still
                // leaves its Date filled in.
                logFileInfo.Date = Get_Date_String(y, m, d);

                FileInfo finfo = new FileInfo(logFileInfo.FilePath);
                // A file of exactly 16 bytes holds a header but no record data and is rejected as
                // InvalidFile; at least one byte must follow the header.
                if (finfo.Length <= HEADER_SIZE)
                {
                    DebugLog.Output("ChkFileHeader : File size is too small", logFileInfo.Name);
                    return result;
                }

            }
            catch (FileNotFoundException ex)
            {
                DebugLog.Output(ex.Message);
                result = Result.FileNotExists;
                return result;
            }
            catch (Exception ex)
            {
                DebugLog.Output(ex.Message);
                result = Result.Error;
                return result;
            }
            finally
            {
                // Runs on every exit path, including the early returns inside try, so the stream
                // is closed however the check ends.
                if (null != fileStream)
                {
                    fileStream.Close();
                    fileStream = null;
                }
            }
            
            // Reached only when the try block finished without returning or throwing.
            result = Result.Complete;
            return result;
        }
        
        /// <summary>
        /// Get date String.
        /// <para>Get date string from yy mm dd.</para>
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        private string Get_Date_String(byte[] year, byte[] month, byte[] day)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Each part is zero-padded to a fixed width: a year of 987 becomes 0987, and month 7
            // becomes 07. The result is therefore eight digits for any year below 10000.
            int yy = System.BitConverter.ToInt16(year, 0);
            int mm = month[0];
            int dd = day[0];

            stringBuilder.Append(yy.ToString().PadLeft(4,'0'));
            stringBuilder.Append(mm.ToString().PadLeft(2, '0'));
            stringBuilder.Append(dd.ToString().PadLeft(2, '0'));

            return stringBuilder.ToString(); 
        }
        #endregion FILE I/F METHODS


        #region PARSE LOG DATA
        /// <summary>
        /// Analyze log data
        /// <para>Analyze log data and store to list.</para>
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="infoList"></param>
        private void Analyze_AmlData(LogFileInfo logFileInfo, FileStream fileStream, List<LogInfo> infoList)
        {
            // Host and machine names are decoded as Shift_JIS.
            var encoding = Encoding.GetEncoding("Shift_JIS");

            try
            {
                // Reads records back to back until a field read reaches end of stream. A record
                // whose reads reach the end before it is complete is dropped and not added.
                while (true)
                {
                    byte[] dateTime = new byte[DATETIME_LEN]; 
                    if (!ReadBinary(fileStream, dateTime, DATETIME_LEN)) break;
                    // Seconds since 1970 are stored big-endian and are reversed so that
                    // BitConverter.ToInt64 reads them.
                    Array.Reverse(dateTime);
                    
                    byte[] level = new byte[LEVEL_LEN]; 
                    if (!ReadBinary(fileStream, level, LEVEL_LEN)) break;

                    byte[] eventType = new byte[EVENT_LEN]; 
                    if (!ReadBinary(fileStream, eventType, EVENT_LEN)) break;

                    byte[] ethernetAddress = new byte[ETHERNET_LEN];
                    if (!ReadBinary(fileStream, ethernetAddress, ETHERNET_LEN)) break;

                    byte[] hostName = new byte[HOSTNAME_LEN];
                    // Reads up to 65 bytes or through a zero terminator. The unused tail of the
                    // buffer stays zero and is trimmed after decoding.
                    if (!ReadBinaryLine(fileStream, hostName, HOSTNAME_LEN)) break;

                    byte[] machineName = new byte[MACHINENAME_LEN];
                    if (!ReadBinaryLine(fileStream, machineName, MACHINENAME_LEN)) break;

                    LogInfo logInfo = new LogInfo();
                    logInfo.FileName = logFileInfo.Name;
                    // The epoch has DateTimeKind.Unspecified, so the resulting TimeStamp carries
                    // no time zone.
                    DateTime baseTimeStamp = new DateTime(1970, 1, 1, 0, 0, 0);

                    logInfo.EventType = (EventNumber)eventType[0];

                    // For these four event types the MAC, host and model bytes are read but not
                    // decoded, and all three fields show the NullSetting resource text instead.
                    if (logInfo.EventType == EventNumber.Application_Start
                       || logInfo.EventType == EventNumber.Application_Close
                       || logInfo.EventType == EventNumber.EmailAlert_Success
                       || logInfo.EventType == EventNumber.EmailAlert_Failed)
                    {
                        logInfo.HostName = Properties.Resources.NullSetting;
                        logInfo.Model = Properties.Resources.NullSetting;
                        logInfo.EthernetAddress = Properties.Resources.NullSetting;
                    }
                    else
                    {
                        MacAddress mac = new MacAddress();
                        mac.ConvertFromByteArray(ethernetAddress, 0);
                        logInfo.EthernetAddress = mac.ToString();
                        
                        // Trimming trailing zeros removes the padding left after the terminator.
                        // An empty host name is replaced by NullSetting, while an empty model
                        // stays empty.
                        char[] charsToTrim = { '\0' };
                        logInfo.HostName = encoding.GetString(hostName);
                        logInfo.HostName = logInfo.HostName.TrimEnd(charsToTrim);
                        if (logInfo.HostName == "")
                        {
                            logInfo.HostName = Properties.Resources.NullSetting;
                        }
                        logInfo.Model = encoding.GetString(machineName);
                        logInfo.Model = logInfo.Model.TrimEnd(charsToTrim);
                    }

                    // AddSeconds throws for a value beyond the DateTime range. The exception
                    // leaves the loop and reaches Analyze_LogData, which then returns null.
                    logInfo.TimeStamp = baseTimeStamp.AddSeconds(BitConverter.ToInt64(dateTime, 0));

                    logInfo.Set_Level(level[0]);
                    logInfo.Set_EventType(eventType[0]);
                    
                    infoList.Add(logInfo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Decodes records in the same way as Analyze_AmlData, except that each record starts with
        /// a two-byte size and has a content field of up to 1024 bytes after the machine name.
        /// </summary>
        private void Analyze_AmlxData(LogFileInfo logFileInfo, FileStream fileStream, List<LogInfo> infoList)
        {
            var encoding = Encoding.GetEncoding("Shift_JIS");

            try
            {
                while (true)
                {
                    byte[] logSize = new byte[LOGSIZE_LEN];
                    if (!ReadBinary(fileStream, logSize, LOGSIZE_LEN)) break;
                    // The size value is reversed from big-endian order but never used; records are
                    // still delimited by terminators.
                    Array.Reverse(logSize);

                    byte[] dateTime = new byte[DATETIME_LEN];
                    if (!ReadBinary(fileStream, dateTime, DATETIME_LEN)) break;
                    Array.Reverse(dateTime);

                    byte[] level = new byte[LEVEL_LEN];
                    if (!ReadBinary(fileStream, level, LEVEL_LEN)) break;

                    byte[] eventType = new byte[EVENT_LEN];
                    if (!ReadBinary(fileStream, eventType, EVENT_LEN)) break;

                    byte[] ethernetAddress = new byte[ETHERNET_LEN];
                    if (!ReadBinary(fileStream, ethernetAddress, ETHERNET_LEN)) break;

                    byte[] hostName = new byte[HOSTNAME_LEN];
                    if (!ReadBinaryLine(fileStream, hostName, HOSTNAME_LEN)) break;

                    byte[] machineName = new byte[MACHINENAME_LEN];
                    if (!ReadBinaryLine(fileStream, machineName, MACHINENAME_LEN)) break;

                    byte[] content = new byte[CONTENT_LEN];
                    // Content is read for every record, even when it is not decoded, so the stream
                    // stays on record boundaries.
                    if (!ReadBinaryLine(fileStream, content, CONTENT_LEN)) break;

                    LogInfo logInfo = new LogInfo();
                    logInfo.FileName = logFileInfo.Name;
                    DateTime baseTimeStamp = new DateTime(1970, 1, 1, 0, 0, 0);

                    logInfo.EventType = (EventNumber)eventType[0];

                    if (logInfo.EventType == EventNumber.Application_Start
                        || logInfo.EventType == EventNumber.Application_Close
                        || logInfo.EventType == EventNumber.EmailAlert_Success
                        || logInfo.EventType == EventNumber.EmailAlert_Failed)
                    {
                        logInfo.HostName = Properties.Resources.NullSetting;
                        logInfo.Model = Properties.Resources.NullSetting;
                        logInfo.EthernetAddress = Properties.Resources.NullSetting;
                    }
                    else
                    {
                        MacAddress mac = new MacAddress();
                        mac.ConvertFromByteArray(ethernetAddress, 0);
                        logInfo.EthernetAddress = mac.ToString();

                        char[] charsToTrim = { '\0' };
                        logInfo.HostName = encoding.GetString(hostName);
                        logInfo.HostName = logInfo.HostName.TrimEnd(charsToTrim);
                        if (logInfo.HostName == "")
                        {
                            logInfo.HostName = Properties.Resources.NullSetting;
                        }
                        logInfo.Model = encoding.GetString(machineName);
                        logInfo.Model = logInfo.Model.TrimEnd(charsToTrim);

                        // Only firmware syslog records have their content decoded as ASCII and
                        // split as a syslog line. When parsing reaches the host field, that host
                        // replaces the one read from the record. Other events get empty content,
                        // and the four events above leave Content unset.
                        if (EventNumber.FirmwareSyslog == logInfo.EventType)
                        {
                            string contentString = Encoding.ASCII.GetString(content);
                            ParseContentAsSyslog(logInfo, contentString);
                        }
                        else
                        {
                            logInfo.Content = string.Empty;
                        }
                    }

                    // A timestamp out of range is caught here, so the record is still added with
                    // its default TimeStamp.
                    try 
                    { 
                        logInfo.TimeStamp = baseTimeStamp.AddSeconds(BitConverter.ToInt64(dateTime, 0));
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine("test", ex.Message);
                    }
                    logInfo.Set_Level(level[0]);
                    logInfo.Set_EventType(eventType[0]);

                    infoList.Add(logInfo);
                }

            }
            catch (Exception ex)
            {
                // Writes to the console how many records were decoded before the failure.
                Console.WriteLine("current {0}" ,infoList.Count);
                // With no record added yet there is no last entry, and the original exception is
                // rethrown all the same.
                LogInfo lastLogInfo = infoList.LastOrDefault();
                Console.WriteLine("{0}", lastLogInfo?.TimeStamp.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Returns every record of one file, an empty list when no complete record follows the
        /// header, or null on any failure, including an unsupported magic number.
        /// </summary>
        public List<LogInfo> Analyze_LogData(LogFileInfo logFileInfo)
        {
            List<LogInfo> infoList = new List<LogInfo>();
            FileStream fileStream = null;

            DebugLog.Output("Analyze : \"{0}\"", logFileInfo.FilePath);
            try
            {
                fileStream = new FileStream(logFileInfo.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                byte[] magicNumber = new byte[MAGIC_NUM_LEN]; 
                ReadBinary(fileStream, magicNumber, MAGIC_NUM_LEN);

                // Seeks absolutely to the end of the 16-byte header, so the decoders start on the
                // first record however little of the header was read.
                fileStream.Seek(HEADER_SIZE, SeekOrigin.Begin);
                
                // These conditions match IsValidMagicNumber, so every file that Get_LogFileList
                // listed reaches one of the two decoders.
                if ('a' == magicNumber[0] && 'l' == magicNumber[1])
                {
                    Analyze_AmlData(logFileInfo, fileStream, infoList);
                }
                else if (true == Program.IsEmodel && 'a' == magicNumber[0] && 'm' == magicNumber[1])
                {
                    Analyze_AmlxData(logFileInfo, fileStream, infoList);
                }
                else
                {
                    // Thrown only to reach the catch below, which logs it and returns null.
                    throw new Exception("Analyze : Unsupported log file");
                }
            }
            catch (Exception ex)
            {
                DebugLog.Output(ex.Message);
                // Records decoded before a failure are discarded, and the caller sees null.
                infoList = null;
            }
            finally
            {
                if (null != fileStream)
                {
                    fileStream.Close();
                    fileStream = null;
                }
            }

            return infoList;
        }
        
        /// <summary>
        /// Write buffer from read data.
        /// <para>Write buffer from read data.</para>
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="buf"></param>
        /// <param name="length"></param>
        /// <returns>True if any data was read</returns>
        private bool ReadBinary(FileStream stream, byte[] buf, long length)
        {
            // A short read still returns true and leaves the rest of buf as it was, which is zeros
            // for a new array. Only a read of zero bytes, which means end of stream, returns
            // false.
            int readLength = stream.Read(buf, 0, (int)length);
            if (0 == readLength)  return false;

            return true;
        }
        
        /// <summary>
        /// Write buffer from read data with terminator.
        /// <para>Write buffer from read data with terminator.</para>
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="buf"></param>
        /// <param name="length"></param>
        /// <returns>False if the end of the stream was reached</returns>
        private bool ReadBinaryLine(FileStream stream, byte[] buf, long length)
        {
            // Reads one byte at a time so the stream stops right after the terminator, and the
            // terminator itself is stored in buf. Example: bytes 'a', 'b', 0 fill buf[0..2] and
            // return true with the stream three bytes further on. If length bytes pass without a
            // zero, reading stops there and the next byte is read as part of the following field.
            int readLength = 0;

            while (readLength < length)
            {
                byte[] rd = new byte[1];
                int len = stream.Read(rd, 0, 1);
                // Reaching end of stream before a terminator or the limit returns false, even if
                // some bytes were already stored.
                if (0 == len) return false;

                buf[readLength] = rd[0];
                readLength += len;
                // Find terminator
                if (rd[0] == 0) break;
            }

            return true;
        }

        private bool IsValidMagicNumber(byte[] magicNumber)
        {
            // Accepts the same two magic numbers that Analyze_LogData dispatches on; the second is
            // accepted only when Program.IsEmodel is true.
            bool valid = false;

            if ('a' == magicNumber[0] && 'l' == magicNumber[1])
            {
                valid = true;
            }
            else if (true == Program.IsEmodel && 'a' == magicNumber[0] && 'm' == magicNumber[1])
            {
                valid = true;
            }

            return valid;
        }


        #endregion PARSE LOG DATA
        #region SYSLOG
		/// <summary>
		/// Splits a syslog line of the form &lt;PRI&gt;month day time host tag message on single
		/// spaces. Trace for "&lt;13&gt;Mmm D hh:mm:ss host tag text": Pri 13, SyslogDate "Mmm D
		/// hh:mm:ss", HostName "host", Tag "tag", Content "text". Returns true only when every
		/// field is found.
		/// </summary>
		private bool ParseContentAsSyslog(LogInfo info, string contentString)
		{
			bool bResult = false;

			char[] charsToTrim = { '\0' };

			int currentIndex = 0;
			int nextIndex = 0;


			currentIndex = contentString.IndexOf('<');
			if (-1 != currentIndex)
			{
				nextIndex = contentString.IndexOf('>', currentIndex);
				if (-1 != nextIndex)
				{
					currentIndex++;
					string itemString = contentString.Substring(currentIndex, nextIndex - currentIndex);
					ushort priValue = 0;
					// A priority that is not a number from 0 to 65535 becomes 0 and does not stop
					// the parse.
					if (false == ushort.TryParse(itemString, out priValue))
					{
						priValue = 0;
					}

					info.Pri = priValue;

					currentIndex = nextIndex + 1;
					nextIndex = contentString.IndexOf(' ', currentIndex);
					if (-1 != nextIndex)
					{
						// Each field runs from the character after the previous separator up to
						// the next space, so two spaces in a row give an empty field.
						string MonthString = contentString.Substring(currentIndex, nextIndex - currentIndex);
						MonthString = MonthString.TrimEnd(charsToTrim);

						currentIndex = nextIndex + 1;
						nextIndex = contentString.IndexOf(' ', currentIndex);
						if (-1 != nextIndex)
						{
							string DayString = contentString.Substring(currentIndex, nextIndex - currentIndex);
							DayString = DayString.TrimEnd(charsToTrim);

							currentIndex = nextIndex + 1;
							nextIndex = contentString.IndexOf(' ', currentIndex);
							if (-1 != nextIndex)
							{
								string TimeString = contentString.Substring(currentIndex, nextIndex - currentIndex);
								TimeString = TimeString.TrimEnd(charsToTrim);

								info.SyslogDate = string.Format("{0} {1} {2}", MonthString, DayString, TimeString);

								currentIndex = nextIndex + 1;
								nextIndex = contentString.IndexOf(' ', currentIndex);
								if (-1 != nextIndex)
								{
									string hostNameString = contentString.Substring(currentIndex, nextIndex - currentIndex);
									info.HostName = hostNameString.TrimEnd(charsToTrim);

									currentIndex = nextIndex + 1;
									nextIndex = contentString.IndexOf(' ', currentIndex);
									if (-1 != nextIndex)
									{
										string tagString = contentString.Substring(currentIndex, nextIndex - currentIndex);
										info.Tag = tagString.TrimEnd(charsToTrim);

										// The message is everything after the tag, spaces
										// included. The trailing zeros from the fixed 1024-byte
										// buffer are trimmed.
										currentIndex = nextIndex + 1;
										if (currentIndex <= contentString.Length)
										{
											string contents = contentString.Substring(currentIndex, contentString.Length - currentIndex);
											info.Content = contents.TrimEnd(charsToTrim);

											bResult = true;
										}
									}
								}
							}
						}
					}
				}
			}

			// After a partial parse, fields already set keep their values, including Pri and any
			// host name read from the record. Only null or empty fields become empty strings.
			if (false == bResult)
			{
				if (string.IsNullOrEmpty(info.SyslogDate)) info.SyslogDate = string.Empty;
				if (string.IsNullOrEmpty(info.HostName)) info.HostName = string.Empty;
				if (string.IsNullOrEmpty(info.Tag)) info.Tag = string.Empty;
				if (string.IsNullOrEmpty(info.Content)) info.Content = string.Empty;
			}

			return bResult;
		}

        #endregion SYSLOG
    }
}
