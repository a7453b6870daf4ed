/*
 * Requests syslog data through PipeCommunicator and decodes the binary replies into LogFileInfo
 * and LogInfo objects. GetDateList turns a reply of four-byte year-month-day entries into date
 * entries. GetDataOfDate requests the records of one of those dates, using repeated writes and
 * reads on one handle to fetch page after page, and decodes each page with AnalyzeSyslogData.
 * SetLogMode sends a single byte and reports whether the reply says Success. A failed exchange or
 * decode gives null, or false for SetLogMode.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LogViewer.Log
{
    class PipeClient
    {
        #region CONSTS
        /// <summary>
        /// Number of records requested per page. A page with at least this many records makes
        /// GetDataOfDate request the next one.
        /// </summary>
        private const int MAX_SELECT_RECORD = 100000;
        #endregion

        #region PRIVATE FIELDS
        PipeCommunicator _pipeCommunicator;
        #endregion FIELDS


        #region CONSTRUCTOR
        public PipeClient()
        {
            _pipeCommunicator = new PipeCommunicator();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Returns the index of the first zero byte at or after startIndex, or 0 when there is
        /// none. Example: data 'a', 'b', 0 with startIndex 0 gives 2.
        /// </summary>
        private int GetNullIndex(byte[] data, int startIndex)
        {
            int count = 0;
            bool bFound = false;

            count = startIndex;
            for (; count < data.Length; count++)
            {
                if (0 == data[count])
                {
                    bFound = true;
                    break;
                }
            }

            if(false == bFound)
            {
                // 0 stands for not found. Callers compute a length from it, and that length is
                // negative for any later start index.
                count = 0;
            }

            return count;
        }
        #endregion

        #region PIPE METHODS
        public List<LogFileInfo> GetDateList()
        {
            List<LogFileInfo> dateList = new List<LogFileInfo>();
            
            PipeRequestData request = new PipeRequestData(
                PipeDefinition.CommandId.GetDateList,
                null
            );
            PipeResponseData response = _pipeCommunicator.PipeTransform(request);

            if (null == response) return null;

            // ResultCheck
            for (int index = 0; index < response.DataSize; index += 4)
            {
                // Each entry is four bytes: a big-endian year followed by a month byte and a day
                // byte.
                LogFileInfo info = new LogFileInfo();
                byte[] dateBytes = new byte[4];
                Array.Copy(response.Data, index, dateBytes, 0, 4);
                byte[] year = new byte[2];
                Array.Copy(dateBytes, 0, year, 0, 2);
                Array.Reverse(year);
                byte month = dateBytes[2];
                byte day = dateBytes[3];
                // Date is YYYYMMDD for a four-digit year, the same form Get_Date_String produces.
                // Name then gets slashes from the same two inserts as Check_FileNameDate, giving
                // YYYY/MM/DD.
                info.Date = string.Format("{0:d2}{1:d2}{2:d2}", BitConverter.ToUInt16(year, 0), month, day);
                info.HasSyslog = true;

                info.Name = info.Date;
                info.Name = info.Name.Insert(info.Name.Length - 2, "/");
                info.Name = info.Name.Insert(info.Name.Length - 5, "/");

                dateList.Add(info);

            }

            return dateList; 
        }

        /// <summary>
        /// Analyze syslog.
        /// <para>Analyze syslog.</para>
        /// </summary>
        /// <param name="data"></param>
        /// <returns>LogInfoList</returns>
        private List<LogInfo> AnalyzeSyslogData(LogFileInfo requestLogInfo, byte[] data)
        {
            List<LogInfo> syslogList = new List<LogInfo>();
            char[] charsToTrim = { '\0', '\r', '\n' };
            int currentIndex = 0;
            int nextIndex = 0;

            try 
            { 
                // The first four bytes of the data are skipped. Records start at index 4 and
                // follow one another up to the end of the data.
                currentIndex = 4;
                while (currentIndex < data.Length)
                {
                    LogInfo syslog = new LogInfo();

                    byte pri = data[currentIndex];
                    syslog.Pri = pri;
                    // The low three bits of the priority are the syslog severity; adding
                    // SyslogEmergency (128) keeps these levels apart from the file log levels, so
                    // severity 3 becomes 131.
                    syslog.Set_Level((byte)((pri & 0x07) + (int)Level.SyslogEmergency));
                    currentIndex++;

                    // Each text field ends in a zero byte, and the copied length includes that
                    // zero, which TrimEnd then removes. If no zero is left, GetNullIndex returns
                    // 0, the length goes negative, the allocation throws, and the catch turns the
                    // whole page into null.
                    nextIndex = GetNullIndex(data, currentIndex);
                    byte[] syslogDateBytes = new byte[nextIndex - currentIndex + 1];
                    Array.Copy(data, currentIndex, syslogDateBytes, 0, syslogDateBytes.Length);
                    syslog.SyslogDate = Encoding.UTF8.GetString(syslogDateBytes);
                    syslog.SyslogDate = syslog.SyslogDate.TrimEnd(charsToTrim);

                    currentIndex = nextIndex + 1;
                    nextIndex = GetNullIndex(data, currentIndex);
                    byte[] hostNameBytes = new byte[nextIndex - currentIndex + 1];
                    Array.Copy(data, currentIndex, hostNameBytes, 0, hostNameBytes.Length);
                    syslog.HostName = Encoding.UTF8.GetString(hostNameBytes);
                    syslog.HostName = syslog.HostName.TrimEnd(charsToTrim);

                    currentIndex = nextIndex + 1;
                    nextIndex = GetNullIndex(data, currentIndex);
                    byte[] tagBytes = new byte[nextIndex - currentIndex + 1];
                    Array.Copy(data, currentIndex, tagBytes, 0, tagBytes.Length);
                    syslog.Tag = Encoding.UTF8.GetString(tagBytes);
                    syslog.Tag = syslog.Tag.TrimEnd(charsToTrim);

                    currentIndex = nextIndex + 1;
                    // Fixed-width fields follow: six host id bytes, then six MAC bytes formatted
                    // as colon-separated upper-case hex.
                    byte[] hostId = new byte[6];
                    Array.Copy(data, currentIndex, hostId, 0, hostId.Length);
                    syslog.HostId = hostId;
                    currentIndex += 6;

                    byte[] macAddress = new byte[6];
                    Array.Copy(data, currentIndex, macAddress, 0, macAddress.Length);
                    syslog.EthernetAddress = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", macAddress[0], macAddress[1], macAddress[2], macAddress[3], macAddress[4], macAddress[5]);
                    currentIndex += 6;

                    nextIndex = GetNullIndex(data, currentIndex);
                    byte[] modelBytes = new byte[nextIndex - currentIndex + 1];
                    Array.Copy(data, currentIndex, modelBytes, 0, modelBytes.Length);
                    syslog.Model = Encoding.UTF8.GetString(modelBytes);
                    syslog.Model = syslog.Model.TrimEnd(charsToTrim);

                    currentIndex = nextIndex + 1;
                    nextIndex = GetNullIndex(data, currentIndex);
                    byte[] contentBytes = new byte[nextIndex - currentIndex + 1];
                    Array.Copy(data, currentIndex, contentBytes, 0, contentBytes.Length);
                    syslog.Content = Encoding.UTF8.GetString(contentBytes);
                    syslog.Content = syslog.Content.TrimEnd(charsToTrim);

                    currentIndex = nextIndex + 1;
                    byte[] ipAddressBytes = new byte[4];
                    Array.Copy(data, currentIndex, ipAddressBytes, 0, ipAddressBytes.Length);
                    // The four address bytes and the eight timestamp bytes below are big-endian
                    // and are reversed before BitConverter reads them.
                    Array.Reverse(ipAddressBytes);
                    syslog.IpAddress = BitConverter.ToUInt32(ipAddressBytes, 0);
                    currentIndex += 4;

                    byte[] timestampBytes = new byte[8];
                    Array.Copy(data, currentIndex, timestampBytes, 0, timestampBytes.Length);
                    Array.Reverse(timestampBytes);
                    UInt64 timestamp = BitConverter.ToUInt64(timestampBytes, 0);
                    // Seconds since 1970 are taken as UTC here, while the file decoders use an
                    // unspecified kind.
                    syslog.TimeStamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp);
                    currentIndex += 8;

                    syslog.EventType = EventNumber.FirmwareSyslog;
                    syslog.FileName = requestLogInfo.Name;
                    syslogList.Add(syslog);
                }
            }
            catch
            {
                // Any decoding exception, such as one from a truncated record, discards the whole
                // page.
                return null;
            }

            return syslogList;
        }

        /// <summary>
        /// Returns all syslog records for requestLogInfo.Date, which must be eight digits YYYYMMDD.
        /// Returns null when any write, read or page decode fails, and records from earlier pages
        /// are then discarded.
        /// </summary>
        public List<LogInfo> GetDataOfDate(LogFileInfo requestLogInfo)
        {
            List<LogInfo> syslogDataList = new List<LogInfo>();

            // The request holds three items, each a tag byte, a length byte and a big-endian
            // value. Tag 0 is the start day and tag 1 the end day, both this date as year, month
            // and day; tag 2 is the page size of 100000.
            byte[] requestData = new byte[18];
            bool errorOccured = false;

            string year = requestLogInfo.Date.Substring(0, 4);
            string month = requestLogInfo.Date.Substring(4, 2);
            string day = requestLogInfo.Date.Substring(6, 2);

            // short.Parse throws on a year that is not a number, and this method does not catch
            // that exception.
            byte[] yearByte = BitConverter.GetBytes(short.Parse(year));
            Array.Reverse(yearByte);

            requestData[0] = 0;
            requestData[1] = 4; // start day string length
            Array.Copy(yearByte, 0, requestData, 2, 2);
            requestData[4] = Convert.ToByte(month, 10);
            requestData[5] = Convert.ToByte(day, 10);

            requestData[6] = 1;
            requestData[7] = 4; // end day string length
            Array.Copy(yearByte, 0, requestData, 8, 2);
            requestData[10] = Convert.ToByte(month, 10);
            requestData[11] = Convert.ToByte(day, 10);

            byte[] maxItemNumByte = BitConverter.GetBytes(MAX_SELECT_RECORD);
            Array.Reverse(maxItemNumByte);
            requestData[12] = 2;
            requestData[13] = 4;
            Array.Copy(maxItemNumByte, 0, requestData, 14, 4);


            DebugLog.Output("Request {0} syslog", requestLogInfo.Date);

            Func<PipeHandle, PipeResponseData> pipeCommand = (handle) =>
            {
                List<LogInfo> page;
                do
                {
                    byte[] request;
                    // The first page uses the 18-byte request. Later pages append a tag 3 item
                    // holding the number of records received so far, so after one full page the
                    // offset is 100000.
                    if(0 == syslogDataList.Count)
                    {
                        request = new byte[requestData.Length];
                        Array.Copy(requestData, request, requestData.Length);
                    }
                    else
                    {
                        request = new byte[requestData.Length + 6];
                        Array.Copy(requestData, request, requestData.Length);
                        byte[] idx = BitConverter.GetBytes(syslogDataList.Count);
                        Array.Reverse(idx);
                        request[18] = 3;
                        request[19] = 4;
                        Array.Copy(idx, 0, request, 20, 4);
                    }

                    PipeRequestData req = new PipeRequestData(
                        PipeDefinition.CommandId.GetSyslog,
                        request
                    );

                    bool result = handle.Write(req);
                    if (false == result)
                    {
                        // Errors are reported through the captured errorOccured flag, which is
                        // checked after PipeTransform returns.
                        errorOccured = true;
                        break;
                    }

                    PipeResponseData response = handle.Read();
                    if (null == response)
                    {
                        errorOccured = true;
                        break;
                    }

                    Console.WriteLine("Response Length {0}", response.DataSize);
                    page = AnalyzeSyslogData(requestLogInfo, response.Data);
                    if (null == page)
                    {
                        errorOccured = true;
                        break;
                    }
                    Console.WriteLine("Response List {0}", page.Count);
                    // Pages accumulate in the captured syslogDataList, whose count also supplies
                    // the offset for the next request.
                    syslogDataList.AddRange(page);

                    // request the next block while the response is full
                } while (page.Count >= MAX_SELECT_RECORD);

                return null;
            };

            // All pages are exchanged on one handle inside this call, and errorOccured and
            // syslogDataList are read only after it returns.
            _pipeCommunicator.PipeTransform(pipeCommand);

            if (true == errorOccured) return null;

            return syslogDataList;
        }

        public bool SetLogMode(byte on)
        {
            PipeRequestData request = new PipeRequestData(
                PipeDefinition.CommandId.SetDebugMode,
                new byte[] { on }
            );

            PipeResponseData response = _pipeCommunicator.PipeTransform(request);

            if (null == response) return false;

            // A missing reply or any result other than Success gives false.
            return (PipeDefinition.ResponseResult.Success == response.Result);
        }

        #endregion
    }
}
