/*
 * Sends and receives the messages of the middleware protocol.
 * A message is a 4 byte length in network byte order followed by that many bytes (none allowed).
 * A file travels as its bytes alone, after its size has been sent as a message.
 * No method throws: a failure sets interr and inerrmessage, a success resets them.
 * */

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace App.Embedded
{
    /// <summary>
    /// the message channel to and from the middleware component
    /// </summary>
    public class ProtocolChannel
    {
        //result of the last operation
        public TcpOperationError interr = TcpOperationError.Success;
        //last message in human readable format, empty after a success
        public string inerrmessage = String.Empty;
        const int bufferSize = 65536;

        /// <summary>
        /// sends a message holding the two bytes of value as they are (the value is already in network byte order)
        /// </summary>
        public void send(NetworkStream nStream, short value)
        {
            send(nStream, BitConverter.GetBytes(value));
        }

        /// <summary>
        /// sends one message
        /// </summary>
        public void send(NetworkStream nStream, byte[] message)
        {
            try
            {
                if (message == null)
                    message = new byte[0];
                byte[] frame = new byte[4 + message.Length];
                BitConverter.GetBytes(IPAddress.HostToNetworkOrder(message.Length)).CopyTo(frame, 0);
                message.CopyTo(frame, 4);
                getStream(nStream).Write(frame, 0, frame.Length);
                succeeded();
            }
            catch (Exception ex)
            {
                failed(ex);
            }
        }

        /// <summary>
        /// receives exactly one message; an empty array on failure
        /// </summary>
        public byte[] receive(NetworkStream nStream)
        {
            try
            {
                int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(readBytes(nStream, 4), 0));
                if (length < 0)
                    throw new InvalidDataException("The middleware server sent a message of invalid length " + length + ".");
                byte[] message = readBytes(nStream, length);
                succeeded();
                return message;
            }
            catch (Exception ex)
            {
                failed(ex);
                return new byte[0];
            }
        }

        /// <summary>
        /// receives a file of size bytes into path (created or overwritten). The bytes are read off the
        /// stream even when path cannot be written, so the stream stays at a message boundary.
        /// </summary>
        public bool GetFile(NetworkStream nStream, string path, int size)
        {
            Exception writeError = null;
            FileStream fileStream = null;
            try
            {
                if (size < 0)
                    throw new InvalidDataException("The middleware server sent an invalid file size " + size + ".");
                try
                {
                    fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                }
                catch (Exception ex)
                {
                    writeError = ex;
                }
                NetworkStream stream = getStream(nStream);
                byte[] buffer = new byte[bufferSize];
                int remaining = size;
                while (remaining > 0)
                {
                    int read = stream.Read(buffer, 0, Math.Min(buffer.Length, remaining));
                    if (read == 0)
                        throw closedError();
                    remaining -= read;
                    if (fileStream == null)
                        continue;
                    try
                    {
                        fileStream.Write(buffer, 0, read);
                    }
                    catch (Exception ex)
                    {
                        writeError = ex;
                        fileStream.Dispose();
                        fileStream = null;
                    }
                }
                if (writeError != null)
                    throw writeError;
                succeeded();
                return true;
            }
            catch (Exception ex)
            {
                failed(ex);
                return false;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Dispose();
            }
        }

        /// <summary>
        /// sends the first size bytes of the file at path
        /// </summary>
        public bool SendFile(NetworkStream nStream, string path, int size)
        {
            try
            {
                NetworkStream stream = getStream(nStream);
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] buffer = new byte[bufferSize];
                    int remaining = size;
                    while (remaining > 0)
                    {
                        int read = fileStream.Read(buffer, 0, Math.Min(buffer.Length, remaining));
                        if (read == 0)
                            throw new EndOfStreamException("The file " + path + " is shorter than " + size + " bytes.");
                        stream.Write(buffer, 0, read);
                        remaining -= read;
                    }
                }
                succeeded();
                return true;
            }
            catch (Exception ex)
            {
                failed(ex);
                return false;
            }
        }

        public void Dispose()
        {
            //the channel holds no resources: the caller owns the stream
        }

        static NetworkStream getStream(NetworkStream nStream)
        {
            if (nStream == null)
                throw new InvalidOperationException("There is no connection to the middleware server.");
            return nStream;
        }

        static byte[] readBytes(NetworkStream nStream, int count)
        {
            NetworkStream stream = getStream(nStream);
            byte[] bytes = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(bytes, offset, count - offset);
                if (read == 0)
                    throw closedError();
                offset += read;
            }
            return bytes;
        }

        static Exception closedError()
        {
            return new EndOfStreamException("The middleware server closed the connection.");
        }

        void succeeded()
        {
            interr = TcpOperationError.Success;
            inerrmessage = String.Empty;
        }

        void failed(Exception ex)
        {
            SocketException socketError = (ex as SocketException) ?? (ex.InnerException as SocketException);
            if (socketError != null && (socketError.SocketErrorCode == SocketError.TimedOut || socketError.SocketErrorCode == SocketError.WouldBlock))
            {
                interr = TcpOperationError.ServerTimedOut;
                inerrmessage = "There was no response from the middleware server in time.  " + ex.Message;
                return;
            }
            interr = TcpOperationError.GeneralError;
            inerrmessage = ex.Message ?? ex.GetType().Name;
        }
    }
}
