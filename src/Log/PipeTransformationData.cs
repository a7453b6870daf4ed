/*
 * Defines the 12-byte header used on the pipe and builds request bytes and parses response bytes
 * around it. PipeRequestData copies the caller's payload, and GetBytes writes the header and then
 * the payload into one array. PipeResponseData reads the header fields from a received buffer and
 * copies the payload that follows them. The magic id and version travel in network byte order in
 * both directions.
 */
using System;
using System.Text;
using System.Net;

namespace LogViewer.Log
{
    public class PipeDefinition
    {
        public const ushort HEADER_MAGICID = 19278; // 0x4b4e
        public const ushort HEADER_PROTOCOLVERSION = 1; // V1

        /// <summary>
        /// Header layout: magic id at 0, version at 2, command at 4, then byte 5, which is reserved
        /// in requests and read as the result in responses. Bytes 6 and 7 are left zero, and the
        /// data size is at 8.
        /// </summary>
        public const int HEADER_LENGTH = 12; // header size.
        public const int HEADERINDEX_MAGICID = 0;   // signature index.
        public const int HEADERINDEX_VERSION = 2;   // version index.
        public const int HEADERINDEX_COMMAND = 4;   // command index.
        public const int HEADERINDEX_RESERVED = 5;  // reserved index.
        public const int HEADERINDEX_DATASIZE = 8;  // data size.

        public const string SYSLOG_PIPENAME = @"garlatix\AMC Syslog Server Service";

        public enum CommandId : byte
        {
            Disconnect = 0x00,
            GetDateList = 0x01,
            GetSyslog = 0x02,
            SetDebugMode = 0xff,
            Unknown = 0xff
        }

        public enum ResponseResult : byte
        {
            Failed = 0,
            Success = 1
        }

    };

    public class PipeRequestData
    {
        private byte[] data;                    // data stream.

        public ushort MagicId { get; private set; }
        public ushort Version { get; private set; }
        public PipeDefinition.CommandId Command { get; set; }
        public uint DataSize { get; private set; }
        public byte[] Data { get { return data; } }

        public PipeRequestData(PipeDefinition.CommandId command, byte[] srcData)
        {
            // The values are stored already swapped to network order, so GetBytes, which writes
            // them in machine order, puts them on the pipe big-endian.
            MagicId =  (ushort)IPAddress.HostToNetworkOrder((Int16)PipeDefinition.HEADER_MAGICID);
            Version = (ushort)IPAddress.HostToNetworkOrder((Int16)PipeDefinition.HEADER_PROTOCOLVERSION);
            Command = command;
            if (null != srcData)
            {
                DataSize = (UInt32)srcData.Length;
                data = new byte[DataSize];
                // Copies the payload, so later changes to srcData do not alter the request.
                Buffer.BlockCopy(srcData, 0, data, 0, (Int32)DataSize);
            }
            else
            {
                DataSize = 0;
                data = null;
            }
        }

        /// <summary>
        /// Private, so outside code can create a request only through the constructor that sets the
        /// header fields.
        /// </summary>
        private PipeRequestData()
        {

        }

        public byte[] GetBytes()
        {
            // Example: a one-byte payload gives a 13-byte array, with the header in bytes 0 to 11
            // and the payload at 12.
            byte[] ret = new byte[PipeDefinition.HEADER_LENGTH + DataSize];

            Array.Clear(ret, 0, ret.Length);

            Buffer.BlockCopy(BitConverter.GetBytes(MagicId), 0, ret, PipeDefinition.HEADERINDEX_MAGICID, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(Version), 0, ret, PipeDefinition.HEADERINDEX_VERSION, 2);
            ret[PipeDefinition.HEADERINDEX_COMMAND] = (byte)Command;
            // The size is written by BitConverter in machine order, without a network-order swap.
            Buffer.BlockCopy(BitConverter.GetBytes(DataSize), 0, ret, PipeDefinition.HEADERINDEX_DATASIZE, 4);
            if (0 < DataSize && null != Data)
            {
                Buffer.BlockCopy(Data, 0, ret, PipeDefinition.HEADER_LENGTH, (int)DataSize);
            }

            return ret;
        }
    }

    public class PipeResponseData
    {
        private byte[] _data;

        public ushort MagicId { get; private set; }
        public ushort Version { get; private set; }
        public PipeDefinition.CommandId Command { get; private set; }
        public PipeDefinition.ResponseResult Result { get; private set; }
        public uint DataSize { get; private set; }
        public byte[] Data { get { return _data; } }

        public PipeResponseData(byte[] buffer)
        {
            MagicId     = (ushort)IPAddress.NetworkToHostOrder((Int16)BitConverter.ToUInt16(buffer, PipeDefinition.HEADERINDEX_MAGICID));
            Version     = (ushort)IPAddress.NetworkToHostOrder((Int16)BitConverter.ToUInt16(buffer, PipeDefinition.HEADERINDEX_VERSION));
            
            PipeDefinition.CommandId command;
            // The command and result bytes are parsed through their decimal text, and a result
            // that fails to parse counts as Failed.
            if (!Enum.TryParse<PipeDefinition.CommandId>(buffer[PipeDefinition.HEADERINDEX_COMMAND].ToString(), out command))
            {
                command = PipeDefinition.CommandId.Unknown;
            }
            Command = command;

            PipeDefinition.ResponseResult result;
            if (!Enum.TryParse<PipeDefinition.ResponseResult>(buffer[PipeDefinition.HEADERINDEX_RESERVED].ToString(), out result))
            {
                result = PipeDefinition.ResponseResult.Failed;
            }
            Result      = result;
            DataSize    = (UInt32)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(buffer, PipeDefinition.HEADERINDEX_DATASIZE));

            // Comparing as long keeps large sizes from wrapping. Example: a 20-byte buffer leaves
            // 8 payload bytes, so a declared size of 10 throws.
            if ((long)DataSize > (long)buffer.Length - PipeDefinition.HEADER_LENGTH)
            {
                throw new ArgumentException("Response data size exceeds the received length.", "buffer");
            }

            _data = new byte[DataSize];
            Buffer.BlockCopy(buffer, PipeDefinition.HEADER_LENGTH, _data, 0, (Int32)DataSize);
        }

        /// <summary>
        /// Private, so a response can only be built from a received buffer.
        /// </summary>
        private PipeResponseData()
        {

        }
    }
}
