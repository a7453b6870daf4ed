/*
 * Writes an array of LogInfo records to a file in one of three formats. The formats are a quoted
 * CSV text file, a binary file starting with the bytes 'a','l', and an extended binary file
 * starting with 'a','m' whose records carry a size prefix and an optional syslog body. The three
 * static methods are independent: each creates or overwrites the file, writes the items in array
 * order, and on any exception logs the message and returns false, possibly leaving a partly
 * written file behind. Both binary writers use the same header layout and store multi-byte numbers
 * with the most significant byte first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using LogViewer.Log;
using LogViewer.Properties;


namespace LogViewer
{
    //------------------------------------------------------------------
    // ログのファイル出力処理
    //------------------------------------------------------------------
    public class Export
    {
        //------------------------------------------------------------------
        // 表示されているログをCSVファイルとして保存する
        //------------------------------------------------------------------
        public static bool Output_CSV( string fileName, LogInfo[] items )
        {
            // Items are written with no filtering, so an empty array gives a file holding only the
            // header line.
            try {
                // The file is overwritten rather than appended to, and Encoding.UTF8 makes
                // StreamWriter put a byte order mark at its start.
                using( var sw = new StreamWriter( fileName, false, Encoding.UTF8 ) ) {
                    // ヘッダ
                    sw.WriteLine( Resources.CSV_Header );
                    // Each line has seven fields. Model, host name and message come from the log,
                    // so they are wrapped in quotes and any quote inside them is doubled.
                    foreach( LogInfo item in items ) {
                        // ログ本体
                        sw.WriteLine( "{0},{1},{2},\"{3}\",{4},\"{5}\",\"{6}\"", item.GetString_Level(), item.GetString_TimeStamp(), item.GetString_EventType(), item.GetString_Model().Replace( "\"", "\"\"" ), item.GetString_EthernetAddr(), item.GetString_HostName().Replace( "\"", "\"\"" ), item.GetString_Message().Replace( "\"", "\"\"" ) );
                    }
                }
            }
            catch( Exception e ) {
                // Any failure, such as a null items array or a path that cannot be written, is
                // reported as false instead of being thrown.
                DebugLog.Output( "Output_CSV Excepotion:{0}", e.Message );
                return false;
            }
            return true;
        }

        //------------------------------------------------------------------
        // 表示されているログをバイナリファイルとして保存する
        //------------------------------------------------------------------
        public static bool Output_LogViewer( string fileName, LogInfo[] items, LogFileInfo fileInfo )
        {
            // Timestamps are stored as seconds counted from this base. DateTime subtraction
            // ignores Kind, so no time zone conversion takes place.
            DateTime baseDate1970 = new DateTime( 1970, 01, 01, 00, 00, 00 );

            try {
                using( var fs = File.Create( fileName ) ) {
                    using( var bw = new BinaryWriter( fs ) ) {
                        byte[] headerMagic   = { (byte)'a', (byte)'l' };                    // バイナリファイルの先頭文字
                        // The header's address field is never filled, so it is written as
                        // HOST_ID_LEN zero bytes.
                        byte[] headerMacAddr = new byte[LogFileManager.HOST_ID_LEN]; // Ethernetアドレス

                        // ヘッダ
                        byte[] headerDate    = new byte[LogFileManager.CREATE_DATA_Y_LEN]; // 日付(年)
                        byte headerMonth     = 0;                                           // 日付(月)
                        byte headerDay       = 0;                                           // 日付(日)
                        // When the file's date text equals the HeaderDateTime_Null resource, year,
                        // month and day are written as zeros. Otherwise the text is passed to
                        // Utilities.Check_DateString and the returned date is used.
                        if( string.Compare( fileInfo.Date, Resources.HeaderDateTime_Null ) == 0 ) {
                            BitConverter.GetBytes( (short)0x0000000 ).CopyTo( headerDate, 0 );
                            headerMonth = 0x00000000;
                            headerDay = 0x00000000;
                        }
                        else {
                            DateTime date        = Utilities.Check_DateString( fileInfo.Date );
                            BitConverter.GetBytes( (short)date.Year ).CopyTo( headerDate, 0 );
                            // On a little-endian host BitConverter gives the low byte first;
                            // reversing the array puts the high byte first, the same order as the
                            // timestamp example below.
                            Array.Reverse( headerDate );
                            headerMonth          = (byte)date.Month;
                            headerDay            = (byte)date.Day;
                        }
                        byte[] headerCount = new byte[LogFileManager.DATA_COUNT_LEN]; // ログの数
                        // Count() on an array returns its Length. With a four-byte field, 300
                        // items (0x0000012C) are written as 00 00 01 2C after the reversal.
                        BitConverter.GetBytes(items.Count()).CopyTo(headerCount, 0);
                        Array.Reverse( headerCount );

                        // ヘッダの配置
                        bw.Write( headerMagic );
                        // The order and sizes of these writes define the header layout, so
                        // changing either one changes the file format.
                        bw.Write( headerMacAddr );
                        bw.Write( headerDate );
                        bw.Write( headerMonth );
                        bw.Write( headerDay );
                        bw.Write( headerCount );

                        // ボディ
                        foreach( LogInfo item in items ) {
                            // byte[]を用意してBitConverterで時刻を作成 1970年基点で取得
                            byte[] body1TimeStamp = new byte[LogFileManager.DATETIME_LEN];
                            // Whole seconds since 1970 are written: the cast drops the
                            // fraction, and times before 1970 give a negative value. One day after
                            // the base is 86400, written 00 00 00 00 00 01 51 80.
                            TimeSpan sinceEpoch = item.TimeStamp - baseDate1970;
                            BitConverter.GetBytes((Int64)sinceEpoch.TotalSeconds).CopyTo(body1TimeStamp, 0);
                            Array.Reverse(body1TimeStamp);

                            // byte[]を用意してBitConverterで警告レベルを作成
                            byte body2Level = (byte)item.Level;

                            // byte[]を用意してBitConverterでイベントタイプを作成
                            byte body3EventType = (byte)item.EventType;

                            // Ethernetアドレスを作成
                            byte[] body4EthernetAddress = new byte[LogFileManager.ETHERNET_LEN];
                            // The log's address text is converted by MacAddress, and the result is
                            // placed into the ETHERNET_LEN buffer from offset 0.
                            var mac = new MacAddress();
                            mac.ConvertFromString( item.EthernetAddress );
                            mac.ConvertToByteArray( body4EthernetAddress, 0 );

                            // ホスト名を作成
                            byte[] body5HostName = Encoding.GetEncoding( "shift_jis" ).GetBytes( item.HostName + "\0" );

                            // モデル名を作成
                            byte[] body6Model = Encoding.GetEncoding( "shift_jis" ).GetBytes( item.Model + "\0" );

                            // 組み立て
                            bw.Write( body1TimeStamp );
                            // Records carry no length prefix. The host name and model are
                            // Shift_JIS text of varying length that ends at the appended zero
                            // byte, so reading them back means scanning for that terminator.
                            bw.Write( body2Level );
                            bw.Write( body3EventType );
                            bw.Write( body4EthernetAddress );
                            bw.Write( body5HostName );
                            bw.Write( body6Model );
                        }
                    }
                }
            }
            catch( Exception e ) {
                DebugLog.Output( "Output_LogViewer Excepotion:{0}", e.Message );
                return false;
            }
            return true;
        }

        //------------------------------------------------------------------
        // 表示されているログをバイナリファイルとして保存する(拡張版)
        //------------------------------------------------------------------
        public static bool Output_LogViewerEx( string fileName, LogInfo[] items, LogFileInfo fileInfo )
        {
            DateTime baseDate1970 = new DateTime( 1970, 01, 01, 00, 00, 00 );
            // Trailing NUL characters are trimmed from text fields before one terminator is
            // appended, so a value that already ends in NUL still gets a single zero byte.
            char[] charsToTrim = {'\0'};

            try {
                using( var fs = File.Create( fileName ) ) {
                    using( var bw = new BinaryWriter( fs ) ) {
                        // The header matches Output_LogViewer except for the second magic byte,
                        // 'm' instead of 'l'.
                        byte[] headerMagic   = { (byte)'a', (byte)'m' };                    // バイナリファイルの先頭文字
                        byte[] headerMacAddr = new byte[LogFileManager.HOST_ID_LEN]; // Ethernetアドレス

                        // ヘッダ
                        byte[] headerDate    = new byte[LogFileManager.CREATE_DATA_Y_LEN]; // 日付(年)
                        byte headerMonth     = 0;                                           // 日付(月)
                        byte headerDay       = 0;                                           // 日付(日)
                        if( string.Compare( fileInfo.Date, Resources.HeaderDateTime_Null ) == 0 ) {
                            BitConverter.GetBytes( (short)0x0000000 ).CopyTo( headerDate, 0 );
                            headerMonth = 0x00000000;
                            headerDay = 0x00000000;
                        }
                        else {
                            DateTime date        = Utilities.Check_DateString( fileInfo.Date );
                            BitConverter.GetBytes( (short)date.Year ).CopyTo( headerDate, 0 );
                            Array.Reverse( headerDate );
                            headerMonth          = (byte)date.Month;
                            headerDay            = (byte)date.Day;
                        }
                        byte[] headerCount = new byte[LogFileManager.DATA_COUNT_LEN]; // ログの数
                        BitConverter.GetBytes(items.Count()).CopyTo(headerCount, 0);
                        Array.Reverse( headerCount );

                        // ヘッダの配置
                        bw.Write( headerMagic );
                        bw.Write( headerMacAddr );
                        bw.Write( headerDate );
                        bw.Write( headerMonth );
                        bw.Write( headerDay );
                        bw.Write( headerCount );

                        // ボディ
                        foreach( LogInfo item in items )
                        {
                            // dataSize adds up the bytes of every field written after the size
                            // prefix, not counting the two prefix bytes. For example, host "PC1"
                            // (4 bytes with terminator), model "AB" (3 bytes) and a non-syslog
                            // event (1 byte) give DATETIME_LEN + 2 + ETHERNET_LEN + 8.
                            UInt16 dataSize = 0;

                            // byte[]を用意してBitConverterで時刻を作成 1970年基点で取得
                            byte[] body1TimeStamp = new byte[LogFileManager.DATETIME_LEN];
                            TimeSpan sinceEpoch = item.TimeStamp - baseDate1970;
                            BitConverter.GetBytes((Int64)sinceEpoch.TotalSeconds).CopyTo(body1TimeStamp, 0);
                            Array.Reverse(body1TimeStamp);
                            dataSize += (UInt16)body1TimeStamp.Length;

                            // byte[]を用意してBitConverterで警告レベルを作成
                            byte body2Level = (byte)item.Level;
                            dataSize++;

                            // byte[]を用意してBitConverterでイベントタイプを作成
                            byte body3EventType = (byte)item.EventType;
                            dataSize++;

                            // Ethernetアドレスを作成
                            byte[] body4EthernetAddress = new byte[LogFileManager.ETHERNET_LEN];
                            var mac = new MacAddress();
                            mac.ConvertFromString( item.EthernetAddress );
                            mac.ConvertToByteArray( body4EthernetAddress, 0 );
                            dataSize += (UInt16)body4EthernetAddress.Length;


                            // ホスト名を作成（システム通知・シャットダウン開始の時はホスト名に余計なデータが入っているのでスルー）
                            byte[] body5HostName;
                            // For Application_Start and Application_Close events, the host name
                            // field is a lone zero byte, whatever the log held.
                            if( ( item.EventType == EventNumber.Application_Start ) || ( item.EventType == EventNumber.Application_Close ) ) {
                                body5HostName = new byte[ 1 ] { 0x00 };
                            }
                            else {
                                string hostName = item.HostName.TrimEnd(charsToTrim);
                                body5HostName = Encoding.GetEncoding("shift_jis").GetBytes( hostName + "\0" );
                            }
                            dataSize += (UInt16)body5HostName.Length;

                            // モデル名を作成（システム通知・シャットダウン開始の時はモデル名に余計なデータが入っているのでスルー）
                            byte[] body6Model;
                            // The model gets the same treatment for those two events.
                            if( ( item.EventType == EventNumber.Application_Start ) || ( item.EventType == EventNumber.Application_Close ) ) {
                                body6Model = new byte[ 1 ] { 0x00 };
                            }
                            else {
                                string model = item.Model.TrimEnd(charsToTrim);
                                body6Model = Encoding.GetEncoding("shift_jis").GetBytes( model + "\0" );
                            }
                            dataSize += (UInt16)body6Model.Length;

                            // ログ本文を作成（ファームウェアSyslogではない場合は作成しない・既存バイナリとの互換性有り）
                            byte[] body7Syslog;
                            // Only FirmwareSyslog events carry a body, rebuilt as "<Pri>date host
                            // tag content" with single spaces; Encoding.ASCII turns any non-ASCII
                            // character into '?'. Every other event writes one zero byte, so the
                            // field is present in every record.
                            if( item.EventType == EventNumber.FirmwareSyslog ) {
                                string bodySyslog = string.Format( "<{0}>{1} {2} {3} {4}", item.Pri, item.SyslogDate.TrimEnd(charsToTrim), item.HostName.TrimEnd(charsToTrim), item.Tag.TrimEnd(charsToTrim), item.Content.TrimEnd(charsToTrim) );
                                body7Syslog = Encoding.ASCII.GetBytes( bodySyslog + "\0" );
                            }
                            else {
                                body7Syslog = new byte[ 1 ] { 0x00 };
                            }
                            dataSize += (UInt16)body7Syslog.Length;

                            // データサイズ格納
                            byte[] body1DataSize = BitConverter.GetBytes(dataSize); 
                            // Like the header numbers, the two-byte size is reversed to put its
                            // high byte first; a size of 300 is written as 01 2C.
                            Array.Reverse(body1DataSize);

                            // 組み立て
                            bw.Write( body1DataSize );
                            // Because the size comes before the timestamp, a reader can step over
                            // a whole record without parsing its strings.
                            bw.Write( body1TimeStamp );
                            bw.Write( body2Level );
                            bw.Write( body3EventType );
                            bw.Write( body4EthernetAddress );
                            bw.Write( body5HostName );
                            bw.Write( body6Model );
                            bw.Write( body7Syslog );
                        }
                    }
                }
            }
            catch( Exception e ) {
                // A failure anywhere, including Shift_JIS being unavailable to
                // Encoding.GetEncoding, ends the write here.
                DebugLog.Output( "Output_LogViewerEx Excepotion:{0}", e.Message );
                return false;
            }
            return true;
        }
    }
}
