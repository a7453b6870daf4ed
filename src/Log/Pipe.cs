/*
 * Talks to a local service over the pipe named by SYSLOG_PIPENAME. PipeCommunicator.PipeTransform
 * opens a new client stream for each call, connects through PipeHandle with a 5-second timeout and
 * runs the given step under a lock. It then closes the handle, which first sends a header-only
 * disconnect message. The request overload writes one message and reads one reply. Connect
 * failures and exceptions are logged, raise ErrorOccurred and return null instead of a response.
 */
using System;
using System.IO;
using System.Net;
using System.IO.Pipes;
using System.Security.Principal;


namespace LogViewer.Log
{
    /// <summary>
    /// Wraps one client pipe connection. Messages have a 12-byte header whose size field sits at
    /// offset 8 (big-endian in replies), followed by that many payload bytes.
    /// </summary>
    public class PipeHandle
    {
        NamedPipeClientStream pipe;
        /// <summary>
        /// Gates every operation: Write and Read refuse without a connection, and Close acts only
        /// once.
        /// </summary>
        bool isConnected;

        public PipeHandle(NamedPipeClientStream namedPipe)
        {
            isConnected = false;
            pipe = namedPipe;
        }

        private PipeHandle()
        {
        }

        /// <summary>
        /// Connect errors are logged and swallowed, so the caller sees only false. Once connected,
        /// further calls return true without reconnecting.
        /// </summary>
        public bool Open(int timeout)
        {
            if (!isConnected)
            {
                try
                {
                    pipe.Connect(timeout);
                    isConnected = true;
                }
                catch (Exception e)
                {
                    DebugLog.Output("Failed to Connect to Service pipe : {0}", e.Message);
                    Console.WriteLine(e);
                }
            }
            return isConnected;
        }

        /// <summary>
        /// Sends a disconnect message of just the header, then closes the stream in finally, so the
        /// stream is closed even when that write fails.
        /// </summary>
        public void Close()
        {
            if (isConnected)
            {
                try
                {
                    // Close message
                    var data = new PipeRequestData(PipeDefinition.CommandId.Disconnect, null);
                    pipe.Write(data.GetBytes(), 0, PipeDefinition.HEADER_LENGTH);
                    pipe.Flush();
                }
                catch (Exception e)
                {
                    DebugLog.Output("Failed to disconnect Service pipe : {0}", e.Message);
                }
                finally
                {
                    pipe.Close();
                }
                isConnected = false;
            }
        }

        public bool Write(PipeRequestData request)
        {
            if (!isConnected)
            {
                return false;
            }
            // Sends the header plus payload; where the platform has WaitForPipeDrain (Mono has
            // not), it blocks until the service has read everything.
            pipe.Write(request.GetBytes(), 0, PipeDefinition.HEADER_LENGTH + (int)request.DataSize);
            pipe.Flush();
            try { pipe.WaitForPipeDrain(); } catch (PlatformNotSupportedException) { }
            return true;
        }

        /// <summary>
        /// Returns null when not connected or when the first two bytes are not HEADER_MAGICID; the
        /// rest of the message is then left unread.
        /// </summary>
        public PipeResponseData Read()
        {
            if (!isConnected)
            {
                return null;
            }
            byte[] buffer = new byte[PipeDefinition.HEADER_LENGTH];
            // The magic is checked before the other header bytes are read.
            pipe.Read(buffer, 0, 2);

            var magic = BitConverter.ToUInt16(buffer, 0);
            // The magic arrives in network byte order, so it is swapped to host order before the
            // comparison.
            magic = (ushort)IPAddress.NetworkToHostOrder((short)magic);

            if (magic != PipeDefinition.HEADER_MAGICID)
            {
                DebugLog.Output("Wrong magic : {0:x}", magic);
                return null;
            }

            // The other ten bytes complete the 12-byte header.
            pipe.Read(buffer, 2, 10);

            int dataSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buffer, PipeDefinition.HEADERINDEX_DATASIZE));

            // The response buffer holds the header and payload together, for example 12 + 100
            // bytes for a 100-byte payload, and is handed whole to PipeResponseData.
            byte[] buf = new byte[PipeDefinition.HEADER_LENGTH + dataSize];
            Buffer.BlockCopy(buffer, 0, buf, 0, buffer.Length);
            // A large payload may arrive in pieces, so reading goes on until all of it is in.
            for (int got = 0, n; got < dataSize; got += n)
            {
                if ((n = pipe.Read(buf, buffer.Length + got, dataSize - got)) == 0)
                    throw new EndOfStreamException();
            }

            return new PipeResponseData(buf);
        }
    }

    class PipeCommunicator
    {

        /// <summary>
        /// Shared by both PipeTransform overloads, so only one exchange runs at a time on this
        /// instance.
        /// </summary>
        object _pipeLock;
        /// <summary>
        /// Raised with no arguments when the connection fails or the exchange throws.
        /// </summary>
        public event ErrorOccurredEventHandler ErrorOccurred;

        public PipeCommunicator()
        {
            _pipeLock = new object();
        }

        /// <summary>
        /// The lock serialises this communicator's requests, and each call opens a fresh connection
        /// that is closed again afterwards.
        /// </summary>
        public PipeResponseData PipeTransform(Func<PipeHandle, PipeResponseData> process)
        {
            lock (_pipeLock)
            {
                using (var pipe = new NamedPipeClientStream(".", PipeDefinition.SYSLOG_PIPENAME, PipeDirection.InOut,
                    PipeOptions.None, TokenImpersonationLevel.Impersonation))
                {
                    PipeHandle handle = null;
                    bool isOK = false;
                    try
                    {
                        handle = new PipeHandle(pipe);

                        // Waits up to 5000 ms for the service.
                        isOK = handle.Open(5000);

                        if (isOK)
                        {
                            // Returning from inside try still runs finally, so the handle sends
                            // its disconnect and the using block disposes the stream.
                            return process(handle);
                        }
                        else
                        {
                            Console.WriteLine("Pipe cannnot get handle");
                            if (ErrorOccurred != null)
                            {
                                ErrorOccurred();
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        DebugLog.Output("Pipe Sequence Error: {0}", e.ToString());
                        if (ErrorOccurred != null)
                        {
                            ErrorOccurred();
                        }
                        isOK = false;
                    }
                    catch (Exception e)
                    {
                        DebugLog.Output("Pipe Sequence Error: {0}", e.ToString());
                        if (ErrorOccurred != null)
                        {
                            ErrorOccurred();
                        }
                        isOK = false;
                    }
                    finally
                    {
                        if (handle != null)
                        {
                            handle.Close();
                        }
                    }
                }
            }
            // Reached only when connecting failed or the step threw; both paths have already
            // raised ErrorOccurred.
            return null;
        }

        /// <summary>
        /// Returns the reply whatever its Result value, so callers must check Result themselves. It
        /// returns null when the write is refused or the reply header is bad.
        /// </summary>
        public PipeResponseData PipeTransform(PipeRequestData request)
        {
            Func<PipeHandle, PipeResponseData> processOfPipe = (handle =>
            {
                var isOk = handle.Write(request);
                if (isOk)
                {
                    var response = handle.Read();
                    if (response == null)
                    {
                        return null;
                    }
                    isOk = (response.Result == PipeDefinition.ResponseResult.Success);
                    return response;
                }
                return null;
            }
           );
            return PipeTransform(processOfPipe);
        }
    }
}
