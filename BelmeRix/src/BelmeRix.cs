/*
 * Contains methods for communicating with a middleware component
 * to query instance feature information, archive PDF's, import data and obtain
 * software and template updates.
 * */

using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.ComponentModel;
using System.Text.RegularExpressions;
using App.Embedded;

namespace BelmeRix
{
    /// <summary>
    /// This class models the Middleware Server Connection
    /// </summary>
    public class BelmeRix
    {
        #region declarations
        /// <summary>
        /// Set at the end of Dispose(bool), so a later Dispose or the finalizer skips releasing the
        /// stream, channel and client a second time.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Holds the last percentage reported by the running background operation, capped at 100 by
        /// the progress handlers. Callers poll it because ImportData and the ArchiveInspection
        /// methods return before their work finishes.
        /// </summary>
        public int PercentProgress = 0;
        /// <summary>
        /// Cleared when ImportData or an ArchiveInspection method starts. The completion handler
        /// sets it to true only after it has set GoodImport or GoodArchive, so a caller that sees
        /// true can read the outcome.
        /// </summary>
        public bool operationComplete = false;
        /// <summary>
        /// Holds the text of the latest progress report. The completion handlers copy it to
        /// LastErrorMessage on failure, because the worker methods report their error text with
        /// their last progress call.
        /// </summary>
        public string ProgressStatus;
        /// <summary>
        /// Reset to 0 by the import DoWork handler and set to 1 or 2 by
        /// bgwImportData_RunWorkerCompleted, based on the TcpOperationError that bwImportData
        /// returned.
        /// </summary>
        public int GoodImport = 0;	//0 - not attempted yet, 1 - good, 2 - bad
        /// <summary>
        /// Shared by ArchiveInspection and ArchiveInspectionPDF: their DoWork handlers reset it and
        /// their common completion handler sets it.
        /// </summary>
        public int GoodArchive = 0;	//0 - not attempted yet, 1 - good, 2 - bad
        /// <summary>
        /// pInstance through pFileName carry the arguments of ImportData and the ArchiveInspection
        /// methods to the DoWork handlers, which read them on the worker thread. Starting another
        /// such operation before operationComplete turns true overwrites them.
        /// </summary>
        string pInstance = "";
        string pFriendlyName = "";
        string pUploadFile = "";
        string pDownloadFile = "";
        string pPDFMonths = "";
        string pLicensingXML = "";
        string pFullPath = "";
        string pFileName = "";
        /// <summary>
        /// Holds the resolved server address as text: the trimmed argument when isIPAddress accepts
        /// it, otherwise the first address in the DNS answer.
        /// </summary>
        string serverName = string.Empty;
        int serverPort = 0;
        /// <summary>
        /// Created by Connect. The background workers take their stream from this same client, so
        /// foreground requests and background operations share one connection.
        /// </summary>
        TcpClient pclient;
        /// <summary>
        /// Stream returned by getstream with the configured read and write timeouts applied. Every
        /// synchronous request method passes it to nCom.
        /// </summary>
        NetworkStream nStream;
        /// <summary>
        /// Protocol helper that every exchange goes through. After each send, receive, GetFile or
        /// SendFile, this class treats nCom.interr as the outcome and nCom.inerrmessage as the
        /// error text.
        /// </summary>
        ProtocolChannel nCom;
        //strings that are filled up after a query
        public string ResponseString = String.Empty;
        public string StatusString = String.Empty;
        public int ResponseInt = 0;
        public short LastErrorCode = 0;
        //network transfer size
        //max buffer size for incoming data (max 65536)
        int recBufferSize = 65536;
        //time in milliseconds to wait for incoming data
        int recTimeout = 15000;
        //max buffer size for outgoing data (max 65536)
        int sendBufferSize = 65536;
        //time in milliseconds to wait for outgoing data
        int sendTimeout = 15000;
        //last message in human readable format
        public string LastErrorMessage = String.Empty;
        public string LastWarnings = String.Empty;

        #endregion

        #region public methods
        /// <summary>
        /// Only the protocol channel is created here. No socket exists until Connect succeeds, so
        /// the request methods need a successful Connect first.
        /// </summary>
        public BelmeRix()
        {
            nCom = new ProtocolChannel();
        }

        //helloworld
        public static string HelloWorld()
        {
            return "HelloWorld";
        }

        /// <summary>
        /// this methods connects to the middleware component
        /// </summary>
        /// <param name="IPAddress">the IP address of the middleware component</param>
        /// <param name="IPPort">the IP port the middleware component is listening on</param>
        public TcpOperationError Connect(string IPAddress, int IPPort, string pcDefaultPath)
        {
            // Loads timeout and buffer settings before the TcpClient is built, so they apply to
            // this connection. Any failure here is ignored and the connect attempt goes on with
            // the defaults.
            try
            {
                initialiseConnectionParams(pcDefaultPath);
            }
            catch { }
            IPHostEntry hostInfo;
            //check if this address is an IP address
            try
            {
                // isIPAddress decides whether a DNS lookup is needed. The trimmed text is used as
                // typed, so leading or trailing spaces in the argument never reach the lookup or
                // the connect call.
                if (isIPAddress(IPAddress.Trim()))
                    serverName = IPAddress.Trim();
                else
                {
                    // A name that does not resolve makes the lookup throw, and an empty address
                    // list makes the index throw. Both end in the catch below with UnknownError
                    // and the host name in the message.
                    hostInfo = Dns.GetHostByName(IPAddress.Trim());
                    serverName = hostInfo.AddressList[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LastErrorMessage = @"Could not connect to host " + IPAddress.Trim() + @".  The error message is " + ex.Message;
                return TcpOperationError.UnknownError;
            }

            // Stored before the connect attempt, so serverName and serverPort describe the target
            // even when the attempt fails.
            serverPort = IPPort;
            try
            {
                // Timeouts in milliseconds and buffer sizes are set on the client before it
                // connects. With the defaults, a send or receive waits up to 15000 ms, that is 15
                // seconds. Any failure to connect, refused or unreachable alike, is reported as
                // ServerTimedOut.
                pclient = new TcpClient();
                pclient.ReceiveTimeout = recTimeout;
                pclient.SendTimeout = sendTimeout;
                pclient.ReceiveBufferSize = recBufferSize;
                pclient.SendBufferSize = sendBufferSize;
                pclient.Connect(serverName, serverPort);
            }
            catch (Exception ex)
            {
                LastErrorMessage = @"Could not connect to host " + serverName + @".  The error message is " + ex.Message;
                return TcpOperationError.ServerTimedOut;
            }
            try
            {
                // getstream applies the same timeouts to the stream. It records its own failures
                // in LastErrorMessage and returns null rather than throwing.
                nStream = getstream();
            }
            catch
            {
                LastErrorMessage = @"The middleware server is too busy to proccess this request.";
                return TcpOperationError.QueueFull;
            }
            //clear the buffer
            nCom.receive(nStream);
            // The read above takes whatever the server sends first after accepting the connection
            // and discards it, so the next request starts in step. Any failure of that read is
            // reported as QueueFull with a busy message, whatever the real cause.
            if (nCom.interr != TcpOperationError.Success)
            {
                LastErrorMessage = @"The middleware server is too busy to proccess this request.";
                return TcpOperationError.QueueFull;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// Asks the server for its last error. After the command and a discarded handshake reply
        /// come two messages, a 16-bit code in network byte order and its ASCII text. These go into
        /// ResponseInt and ResponseString before the acknowledgement is sent. LastErrorMessage
        /// changes only if this exchange itself fails.
        /// </summary>
        public TcpOperationError GetLastError()
        {
            try
            {
                //tell server if we are ok to recieve the response
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork30);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //get the response
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // This reply carries the code. On a little-endian machine the bytes 00 05 read as
                // 0x0500, which is 1280, and NetworkToHostOrder swaps them back to 5. A reply
                // shorter than two bytes makes ToInt16 throw, which ends as GeneralError.
                byte[] byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //convert the return number
                ResponseInt = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(byMess, 0));
                // The text is decoded as ASCII, so any byte above 127 becomes a question mark in
                // ResponseString.
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //convert the response
                ResponseString = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                //tell server we have received the response
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                // If only this closing send fails, ResponseInt and ResponseString already hold the
                // answer while the method returns the channel's error code.
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                // Timeouts are caught separately so callers get ServerTimedOut. Any other
                // exception, including a reply too short for BitConverter, becomes GeneralError
                // carrying the exception text.
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// Same exchange as GetLastError, using command HostToNetwork161. The code and text land in
        /// ResponseInt and ResponseString, not in LastWarnings.
        /// </summary>
        public TcpOperationError GetLastWarnings()
        {
            try
            {
                //tell server if we are ok to recieve the response
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork161);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //get the response
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byte[] byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //convert the return number
                ResponseInt = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(byMess, 0));
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //convert the response
                ResponseString = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                //tell server we have received the response
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods disconnects from the middleware component
        /// </summary>
        public void Disconnect()
        {
            // Sends HostToNetwork255 without checking nCom.interr and without closing anything;
            // the client and stream stay open until Dispose. GetFileFromMiddleware sends this same
            // code after a successful download.
            nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork255);
        }

        /// <summary>
        /// this methods tests if an instance is licensed
        /// </summary>
        public TcpOperationError IsLicensed()
        {
            // Sends HostToNetwork31 and discards the handshake reply. It then maps the next reply
            // to 161 or 162 in ResponseInt, with a matching message in ResponseString. Only the
            // first two bytes of that reply are looked at.
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork31);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byte[] byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Unlike GetLastError, the bytes are not swapped here; the raw 16-bit value is
                // compared directly with NetworkToHost161 from ProtocolConstants.
                ResponseInt = BitConverter.ToInt16(byMess, 0);
                if (ResponseInt == ProtocolConstants.NetworkToHostValues.NetworkToHost161)
                {
                    ResponseInt = 161;
                    ResponseString = @"This instance is currently licensed.";
                }
                else
                {
                    // Every value other than NetworkToHost161 ends up here, so once this
                    // comparison runs ResponseInt is always 161 or 162.
                    ResponseInt = 162;
                    ResponseString = @"This instance is currently not authorised to work with the IXTAVO Connect report archiving system or the IXTAVO Connect report data management system.  Please contact IXTAVO Connect for details on how to license this instance of Creator.";
                }

                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods checks if an SELDENEX client software update is required
        /// </summary>
        public TcpOperationError IsSoftwareUpdateRequired(string Instance, string Version)
        {
            // Sends the instance and the version after the handshake. The server answers with a
            // 32-bit value, and any nonzero value is reported as an available update.
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork25);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Each string goes out as its own message in the bytes from StrToByteArray,
                // instance first and then version. No reply is read between the two sends.
                byte[] byMess = StrToByteArray(Instance);
                //send the Instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(Version);
                //send the version
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The answer is read straight after the version string, with no intermediate reply
                // to skip.
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Four bytes in network order. On a little-endian machine 00 00 00 01 reads as
                // 0x01000000 and NetworkToHostOrder turns it into 1, so an update is reported.
                // Fewer than four bytes makes ToInt32 throw and the method returns GeneralError.
                ResponseInt = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byMess, 0));
                if (ResponseInt != 0)
                    ResponseString = @"An updated client setup.exe is now available in the installation directory of the middleware.";
                else
                    ResponseString = @"The current version of this client is up to date";

                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this method retrieves the instances registered with the middleware
        /// </summary>
        public TcpOperationError GetMiddlewareInstances()
        {
            // Returns the registered instances as ASCII text in ResponseString. The exchange is:
            // command, discarded handshake, list, acknowledgement, then one trailing server
            // message that is read and dropped.
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork23);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The whole list arrives as a single message.
                byte[] byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //convert the response
                ResponseString = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // This trailing read keeps the stream aligned so the next request does not pick up
                // this message as its handshake.
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + "  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods gets a file back from SELDENEX Server and writes to the default publish path - used for downloading PDF/HTML
        /// </summary>
        public TcpOperationError OpenArchivedReport(string Instance, string FriendlyName, string ArchiveID, string reqFileName, string destFileName, string ArchiveDate)
        {
            // Downloads an archived report into destFileName. fileOkToOverWrite first deletes any
            // existing file at that path. Then come, in order: the command, a discarded handshake,
            // five string fields, a status reply, a 32-bit size and the file body.
            if (!fileOkToOverWrite(destFileName))
                return TcpOperationError.FileInUse;
            byte[] byMess;
            int fileSize = 0;
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork22);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The fields go out as instance, friendly name, archive ID, archive date and
                // requested file name. The date is sent before the file name, although the
                // parameter list has them the other way round.
                byMess = StrToByteArray(Instance);
                //send the instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(FriendlyName);
                //send the Friendly Name
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(ArchiveID);
                //send the archive ID
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(ArchiveDate);
                //send the archive date
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(reqFileName);
                //send the requested file name
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //check the response
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // fileSize briefly holds the raw 16-bit status. Only a value equal to
                // NetworkToHost32 lets the download continue.
                fileSize = BitConverter.ToInt16(byMess, 0);
                if (fileSize != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    //tell the middleware we cannot proceed
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    // The result of the HostToNetwork2 send above is not checked; FileNotFound is
                    // returned either way.
                    LastErrorMessage = "The specified report does not exist in the middleware's archive queue";
                    return TcpOperationError.FileNotFound;
                }
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // HostToNetworkOrder does the same byte swap as NetworkToHostOrder, so this
                // decodes the network-order size. On a little-endian machine 00 00 10 00 reads as
                // 0x00100000 and becomes 4096.
                fileSize = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(byMess, 0));
                // GetFile writes fileSize bytes from the stream into destFileName. It reports
                // failure through its return value, with the details in interr and inerrmessage.
                if (!nCom.GetFile(nStream, destFileName, fileSize))
                {
                    // The GetFile error is saved before the cleanup exchange (HostToNetwork254,
                    // one reply, HostToNetwork2) overwrites interr. The saved error is returned
                    // when the cleanup succeeds; if a cleanup step fails, that step's error and
                    // message are returned instead.
                    TcpOperationError getFileError = nCom.interr;
                    LastErrorMessage = nCom.inerrmessage;
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork254);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.receive(nStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    return getFileError;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            // Success means the whole body was written to destFileName. Nothing is sent to the
            // server after a successful transfer in this method.
            return TcpOperationError.Success;

        }

        /// <summary>
        /// This method asks the middleware for a report published to its web portal
        /// and downloads it to the given destination file
        /// </summary>
        public TcpOperationError GetWebPortalPDF(string reportID, string destFileName, string webPortalType)
        {
            // Uses command HostToNetwork50 and sends only the report ID and the portal type as
            // fields. After that it follows the same status, size, body and cleanup sequence as
            // OpenArchivedReport.
            if (!fileOkToOverWrite(destFileName))
                return TcpOperationError.FileInUse;
            byte[] byMess;
            int fileSize = 0;
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork50);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(reportID);
                //send the report ID
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(webPortalType);
                //send the web portal type
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //check the response
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The status check, the size swap and the failure cleanup below match
                // OpenArchivedReport line for line.
                fileSize = BitConverter.ToInt16(byMess, 0);
                if (fileSize != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    //tell the middleware we cannot proceed
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    LastErrorMessage = "The specified report does not exist in the middleware's archive queue";
                    return TcpOperationError.FileNotFound;
                }
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Same swap as in OpenArchivedReport: 00 00 10 00 on the wire gives 4096 bytes to
                // read.
                fileSize = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(byMess, 0));
                if (!nCom.GetFile(nStream, destFileName, fileSize))
                {
                    TcpOperationError getFileError = nCom.interr;
                    LastErrorMessage = nCom.inerrmessage;
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork254);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.receive(nStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    return getFileError;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// Same command and sequence as the three-argument overload, with the instance sent as one
        /// extra field after the portal type.
        /// </summary>
        public TcpOperationError GetWebPortalPDF(string reportID, string destFileName, string webPortalType, string instance)
        {
            if (!fileOkToOverWrite(destFileName))
                return TcpOperationError.FileInUse;
            byte[] byMess;
            int fileSize = 0;
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork50);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(reportID);
                //send the report ID
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(webPortalType);
                //send the web portal type
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The instance is the only extra field of this overload and is sent last, just
                // before the status reply is read.
                byMess = StrToByteArray(instance);
                //send the instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //check the response
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                fileSize = BitConverter.ToInt16(byMess, 0);
                if (fileSize != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    //tell the middleware we cannot proceed
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    LastErrorMessage = "The specified report does not exist in the middleware's archive queue";
                    return TcpOperationError.FileNotFound;
                }
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                fileSize = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(byMess, 0));
                if (!nCom.GetFile(nStream, destFileName, fileSize))
                {
                    TcpOperationError getFileError = nCom.interr;
                    LastErrorMessage = nCom.inerrmessage;
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork254);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.receive(nStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                    return getFileError;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;

        }

        /// <summary>
        /// this methoid queries the archived report database
        /// </summary>
        public TcpOperationError QueryArchivedReports(string Instance, string FriendlyName, string XMLQuery)
        {
            // Unlike most requests here, each of the three fields is followed by a reply that is
            // read and discarded before the next field goes out. The results message comes after
            // the reply to the XML query.
            try
            {
                //send the message type
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork18);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byte[] byMess = StrToByteArray(Instance);
                //send the Instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(FriendlyName);
                //send the Friendly name
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //send the XMLQuery file
                byMess = StrToByteArray(XMLQuery);
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //get back the query results
                byMess = nCom.receive(nStream);
                // The results arrive as one message. Its length decides below whether it is
                // treated as data or as a failure signal.
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // A message of exactly two bytes is taken as the failure signal. An
                // acknowledgement is still sent, unchecked, before ArchiveSearchFailure is
                // returned.
                if (byMess.Length == 2)
                {
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    LastErrorMessage = "Archived queue search failed";
                    return TcpOperationError.ArchiveSearchFailure;
                }
                // On success the results are stored as ASCII text. The acknowledgement and the
                // trailing server message after it complete the exchange.
                ResponseString = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Reads and drops the server's closing message so the stream is aligned for the
                // next request.
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods queries the users associated with an instance
        /// </summary>
        public TcpOperationError GetInstanceUsers(string Instance, string FriendlyName)
        {
            return getInstanceFeaturesAndFilters(ProtocolConstants.HostToNetworkValues.HostToNetwork162, Instance, FriendlyName);
        }

        /// <summary>
        /// this methods queries the device features associated with an instance
        /// </summary>
        public TcpOperationError GetInstanceFeatures(string Instance, string FriendlyName)
        {
            return getInstanceFeaturesAndFilters(ProtocolConstants.HostToNetworkValues.HostToNetwork24, Instance, FriendlyName);
        }

        /// <summary>
        /// this methods queries the filters associated with an instance
        /// </summary>
        public TcpOperationError GetInstanceFilters(string Instance, string FriendlyName)
        {
            return getInstanceFeaturesAndFilters(ProtocolConstants.HostToNetworkValues.HostToNetwork163, Instance, FriendlyName);
        }

        /// <summary>
        /// Shared exchange behind GetInstanceUsers, GetInstanceFeatures and GetInstanceFilters,
        /// which differ only in msgType. It sends the command, reads the handshake, then sends
        /// instance and friendly name with no reply between them. It reads the answer, sends an
        /// acknowledgement, and reads one trailing message.
        /// </summary>
        private TcpOperationError getInstanceFeaturesAndFilters(short msgType, string Instance, string FriendlyName)
        {
            // Cleared first, so any failure below leaves ResponseString empty instead of holding
            // an earlier answer.
            ResponseString = string.Empty;
            try
            {
                //send the message type
                nCom.send(nStream, msgType);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byte[] byMess = StrToByteArray(Instance);
                //send the Instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(FriendlyName);
                //send the Friendly name
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // A two-byte answer is the failure signal here. Unlike QueryArchivedReports, no
                // acknowledgement is sent before GetInstanceFiltersFailed is returned.
                if (byMess.Length == 2)
                {
                    LastErrorMessage = "Get instance feature or filters failed";
                    return TcpOperationError.GetInstanceFiltersFailed;
                }
                ResponseString = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods gets a template update from SELDENEX Server
        /// </summary>
        public TcpOperationError GetTemplateUpdates(string Instance, string manifestXML, string targetDirectory)
        {
            // The download target is the directory plus a fixed name; on Windows, C:\Updates
            // becomes C:\Updates\returnupdates.zip. Any existing file there is deleted before the
            // request is sent.
            return GetFileFromMiddleware(ProtocolConstants.HostToNetworkValues.HostToNetwork27, Instance, manifestXML, AddDelimiter(targetDirectory) + @"returnupdates.zip");
        }

        /// <summary>
        /// this methods gets a custom file from SELDENEX Server
        /// </summary>
        public TcpOperationError GetCustomUpdates(string Instance, string manifestXML, string targetDirectory)
        {
            // Same path through GetFileFromMiddleware with command HostToNetwork28, saved as
            // returncustom.dll in the target directory.
            return GetFileFromMiddleware(ProtocolConstants.HostToNetworkValues.HostToNetwork28, Instance, manifestXML, AddDelimiter(targetDirectory) + "returncustom.dll");
        }

        /// <summary>
        /// this methods gets an event file from SELDENEX Server
        /// </summary>
        public TcpOperationError GetClientEventUpdates(string Instance, string manifestXML, string targetDirectory)
        {
            // Command HostToNetwork160, saved as events.zip in the target directory.
            return GetFileFromMiddleware(ProtocolConstants.HostToNetworkValues.HostToNetwork160, Instance, manifestXML, AddDelimiter(targetDirectory) + "events.zip");
        }

        /// <summary>
        /// this methods checks and gets a software update from SELDENEX Server
        /// </summary>
        public TcpOperationError GetSoftwareUpdate(string Instance, string targetDirectory)
        {
            // setup.exe in the target directory is deleted if present, then downloaded with
            // command HostToNetwork26. The fields match GetFileFromMiddleware with that command,
            // but this method sends nothing after a successful transfer.
            string FileName = AddDelimiter(targetDirectory) + @"setup.exe";
            if (!fileOkToOverWrite(FileName))
                return TcpOperationError.FileInUse;
            byte[] byMess;
            int fileSize = 0;
            try
            {
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork26);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(Instance);
                //send the Instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                //check the response
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Any status other than NetworkToHost32 sends HostToNetwork2 and returns
                // FileNotFound with a generic message.
                fileSize = BitConverter.ToInt16(byMess, 0);
                if (fileSize != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    //tell the middleware we cannot proceed
                    LastErrorMessage = "Unable to obtain a valid response from the middleware server";
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    return TcpOperationError.FileNotFound;
                }
                //get the file size
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // Here the size is decoded with NetworkToHostOrder, which gives the same result as
                // the HostToNetworkOrder call used in OpenArchivedReport.
                fileSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byMess, 0));
                if (!nCom.GetFile(nStream, FileName, fileSize))
                {
                    // A failed transfer is cleaned up by one unchecked read and one unchecked
                    // HostToNetwork2, and then the saved GetFile error is returned. This differs
                    // from the HostToNetwork254 cleanup in OpenArchivedReport.
                    TcpOperationError getFileError = nCom.interr;
                    LastErrorMessage = nCom.inerrmessage;
                    nCom.receive(nStream);
                    //send an unsuccessful message
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    return getFileError;
                }

            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods gets a file from SELDENEX Server
        /// </summary>
        public TcpOperationError GetFileFromMiddleware(short cmd, string Instance, string manifestXML, string FileName)
        {
            // Generic download behind the template, custom and event update methods. It sends
            // command cmd, reads a handshake, then sends the instance and the manifest. It then
            // reads a status reply and a 32-bit size, and writes the body to FileName after any
            // existing file there has been deleted.
            if (!fileOkToOverWrite(FileName))
                return TcpOperationError.FileInUse;
            byte[] byMess;
            int fileSize = 0;
            try
            {
                nCom.send(nStream, cmd);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                byMess = StrToByteArray(Instance);
                //send the Instance
                nCom.send(nStream, byMess);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The manifest goes out for every command except HostToNetwork26. With that
                // command the field sequence matches GetSoftwareUpdate.
                if (cmd != ProtocolConstants.HostToNetworkValues.HostToNetwork26)
                {
                    //the handshake for setup execs does not require the sending of the manifest
                    byMess = StrToByteArray(manifestXML);
                    //send the manifest
                    nCom.send(nStream, byMess);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        LastErrorMessage = nCom.inerrmessage;
                        return nCom.interr;
                    }
                }
                //check the response
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // fileSize holds the 16-bit status reply until the real size is read.
                fileSize = BitConverter.ToInt16(byMess, 0);
                if (fileSize != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    //tell the middleware we cannot proceed
                    LastErrorMessage = "Unable to obtain a valid response from the middleware server";
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    return TcpOperationError.FileNotFound;
                }
                //get the file size
                byMess = nCom.receive(nStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    LastErrorMessage = nCom.inerrmessage;
                    return nCom.interr;
                }
                // The network-order size becomes the byte count GetFile reads; 00 00 10 00 gives
                // 4096 on a little-endian machine.
                fileSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byMess, 0));
                // The failure cleanup matches GetSoftwareUpdate: one unchecked read, then an
                // unchecked HostToNetwork2, then the saved GetFile error.
                if (!nCom.GetFile(nStream, FileName, fileSize))
                {
                    TcpOperationError getFileError = nCom.interr;
                    LastErrorMessage = nCom.inerrmessage;
                    nCom.receive(nStream);
                    //send an unsuccessful message
                    nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                    return getFileError;
                }
                // After a good download this sends HostToNetwork255, the code Disconnect sends,
                // and ignores the outcome; Success is returned either way.
                nCom.send(nStream, ProtocolConstants.HostToNetworkValues.HostToNetwork255);
            }
            catch (System.TimeoutException timeout)
            {
                LastErrorMessage = timeout.Message + @"  There was no response from the middleware server.";
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this methods performs the full client side import process
        /// </summary>
        public TcpOperationError ImportData(string Instance, string FriendlyName, string PDFMonths, string UploadFile, string DownloadFile)
        {
            // The arguments are kept in fields because the DoWork handler only receives the sender
            // and the event arguments.
            pInstance = Instance;
            pFriendlyName = FriendlyName;
            pUploadFile = UploadFile;
            pDownloadFile = DownloadFile;
            pPDFMonths = PDFMonths;
            // Cleared before the worker starts, so a caller polling operationComplete does not see
            // the previous operation's completion.
            operationComplete = false;
            // The worker runs bwImportData on a background thread. Its progress and completion
            // events feed PercentProgress, ProgressStatus, GoodImport and operationComplete.
            BackgroundWorker bgwImportData = new BackgroundWorker();
            bgwImportData.WorkerReportsProgress = true;
            bgwImportData.WorkerSupportsCancellation = true;
            using (bgwImportData)
            {
                bgwImportData.DoWork += new DoWorkEventHandler(bgwImportData_DoWork);
                bgwImportData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwImportData_RunWorkerCompleted);
                bgwImportData.ProgressChanged += new ProgressChangedEventHandler(bgwImportData_ProgressChanged);
                bgwImportData.RunWorkerAsync();
            }
            // Returns Success as soon as the worker has been started. The import's real result is
            // in GoodImport once operationComplete is true, with failure text in LastErrorMessage.
            // Other requests on this object share the socket, so they should wait until then.
            return TcpOperationError.Success;
        }

        /// <summary>
        /// Runs on the worker thread. It resets GoodImport, takes the stream from the shared
        /// pclient and passes everything explicitly to bwImportData.
        /// </summary>
        void bgwImportData_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            GoodImport = 0;
            //get the network stream for processing
            NetworkStream impNWStream = pclient.GetStream();
            // The TcpOperationError from bwImportData becomes e.Result, which the completion
            // handler casts back.
            e.Result = bwImportData(impNWStream, pInstance, pFriendlyName, pPDFMonths, pUploadFile, pDownloadFile, worker, e);
        }

        void bgwImportData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values of 100 or more are stored as 100. The polling loop can report more: 30 plus 7
            // for each of 11 new status texts gives 107, stored as 100.
            if (e.ProgressPercentage < 100)
                PercentProgress = e.ProgressPercentage;
            else
                PercentProgress = 100;
            // ProgressStatus takes the text passed with each report. The completion handler relies
            // on it holding the final message.
            ProgressStatus = e.UserState.ToString();
        }

        /// <summary>
        /// Runs after bwImportData returns. Success gives GoodImport 1; anything else gives 2 and
        /// copies the last progress text into LastErrorMessage. operationComplete is set last,
        /// after these outcome fields.
        /// </summary>
        void bgwImportData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((TcpOperationError)e.Result == TcpOperationError.Success)
            {
                GoodImport = 1;
            }
            else
            {
                GoodImport = 2;
                LastErrorMessage = ProgressStatus;
            }
            operationComplete = true;
        }

        /// <summary>
        /// Worker body of an import. It clears the download target and sends command
        /// HostToNetwork48 with instance, friendly name and PDF month count. It uploads UploadFile
        /// with its size, polls server status texts until DONE or BAD, then downloads the processed
        /// result into DownloadFile. Each failure reports its text at 100 percent and returns an
        /// error code.
        /// </summary>
        public TcpOperationError bwImportData(NetworkStream impNWStream,
            string Instance,
            string FriendlyName,
            string PDFMonths,
            string UploadFile,
            string DownloadFile,
            BackgroundWorker worker, DoWorkEventArgs e)
        {
            object statusMessage = @"Checking the availability of the processed report file";
            worker.ReportProgress(0, statusMessage);
            //can we write to the target files
            if (!fileOkToOverWrite(DownloadFile))
            {
                // fileOkToOverWrite has already deleted any existing DownloadFile. Only a file
                // that cannot be deleted stops the import at this point.
                statusMessage = DownloadFile + @" - failed the availability check.";
                worker.ReportProgress(100, statusMessage);
                return TcpOperationError.FileInUse;
            }
            byte[] byMess;
            int fileSize = 0;
            try
            {
                //send the import and wait for the handshake back
                statusMessage = @"Negotiating import request with SELDENEX Dataloader";
                worker.ReportProgress(5, statusMessage);

                // The handshake reply after this command is read and discarded. The three string
                // fields that follow are sent back to back.
                nCom.send(impNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork48);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.receive(impNWStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                //send the instance
                statusMessage = @"Sending the SELDENEX instance being uploaded to";
                worker.ReportProgress(7, statusMessage);
                // No reply is read between the instance, friendly name and PDF month sends.
                nCom.send(impNWStream, StrToByteArray(Instance));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                //send the Friendly name
                statusMessage = @"Sending the SELDENEX friendly name being uploaded to";
                worker.ReportProgress(10, statusMessage);
                nCom.send(impNWStream, StrToByteArray(FriendlyName));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                statusMessage = @"Sending PDF Archive period in months";
                worker.ReportProgress(12, statusMessage);
                nCom.send(impNWStream, StrToByteArray(PDFMonths));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                //get the filesize of the upload file and send it across
                fileSize = GetFileSize(UploadFile);
                // GetFileSize returns 0 for a missing, unreadable or empty file alike, so an empty
                // upload file also lands here. HostToNetwork179 and one unchecked read end the
                // request, and the status text is the message GetFileSize left in
                // LastErrorMessage.
                if (fileSize == 0)
                {
                    nCom.send(impNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork179);
                    nCom.receive(impNWStream);
                    statusMessage = LastErrorMessage;
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.FileNotFound;
                }
                statusMessage = @"Sending upload file size to Dataloader.";
                worker.ReportProgress(15, statusMessage);
                // The size goes out as two messages: the HostToNetwork32 code, then the four-byte
                // size in network order. For example, 4096 is sent as the bytes 00 00 10 00.
                nCom.send(impNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork32);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.send(impNWStream, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(fileSize)));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                statusMessage = @"Sending the upload file now...";
                worker.ReportProgress(20, statusMessage);
                // SendFile streams fileSize bytes of UploadFile. Its boolean result decides
                // failure, while inerrmessage and interr supply the reported error.
                if (!nCom.SendFile(impNWStream, UploadFile, fileSize))
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                // The server answers the upload with a 16-bit code. A reply shorter than two bytes
                // makes ToInt16 throw, which ends as GeneralError.
                byMess = nCom.receive(impNWStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                // The reply is byte-swapped and compared with the plain number 33. On a
                // little-endian machine the bytes 00 21 read as 0x2100 and the swap gives 33. Any
                // other value ends as ImportFailure.
                int responseCode = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(byMess, 0));
                if (responseCode != 33)
                {
                    statusMessage = @"The server could not accept the upload file";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                statusMessage = @"Sending client handshake acknowledgement and waiting for SELDENEX Dataloader to begin processing the upload file";
                worker.ReportProgress(20, statusMessage);
                // This send's result is not checked. The polling loop that follows reports a
                // broken connection on its first failed read.
                nCom.send(impNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                //this is where we wait for a response back
                int intPing = 0;
                // The polling phase starts at 30 percent and adds 7 for each status text that
                // differs from the one last shown.
                int statusBarPerc = 30;
                string textInBytes = "";
                // Reads up to 10000 messages. The loop stops early when a message, trimmed and
                // upper-cased, is DONE or BAD. Each read can wait up to the receive timeout, so
                // with the default 15000 ms the phase can last a very long time.
                while (textInBytes.ToUpper().Trim() != @"DONE" && textInBytes.ToUpper().Trim() != @"BAD" && intPing < 10000)
                {
                    byMess = nCom.receive(impNWStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        // On a lost connection, the status text includes the last message the
                        // server sent, so the user sees the last known processing step.
                        pclient.ReceiveTimeout = recTimeout;
                        statusMessage = @"Middleware server comminications were lost in the report data management wait state.  Advised last processing information from the database: " + textInBytes;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    textInBytes = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                    // statusMessage starts as the handshake text, so the first server message is
                    // normally shown. Repeats of the same text do not move the bar.
                    if (string.Compare(statusMessage.ToString(), textInBytes, false) != 0)
                    {
                        statusMessage = textInBytes;
                        statusBarPerc = statusBarPerc + 7;
                        worker.ReportProgress(statusBarPerc, statusMessage);
                    }
                    intPing ++;

                }
                // Sets the stream read timeout to the configured value once polling is over.
                impNWStream.ReadTimeout = recTimeout;

                // BAD is tested before the DONE check so the server's error report gets its own
                // message; both cases return ImportFailure.
                if (textInBytes.ToUpper().Trim() == @"BAD")
                {
                    statusMessage = @"Dataloader has indicated an error has occured with the upload file";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                // Reached when polling ended without a DONE message, for example after 10000 reads
                // that were all status texts.
                if (textInBytes.ToUpper().Trim() != @"DONE" || intPing == 10000)
                {
                    statusMessage = @"No response could be obtained from the Dataloader.  The processing of the uploaded file may have taken too long or an internal network error has occured.";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                statusMessage = @"Sending processing okay messages to SELDENEX Dataloader";
                worker.ReportProgress(90, statusMessage);
                //received the done message, now wait for the server to start the download
                byMess = nCom.receive(impNWStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    pclient.ReceiveTimeout = recTimeout;
                    pclient.SendTimeout = sendTimeout;
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                // Both client timeouts are set to the configured values after this read; the
                // failure branch above does the same before returning.
                pclient.ReceiveTimeout = recTimeout;
                pclient.SendTimeout = sendTimeout;
                // The download starts only on a NetworkToHost32 reply, compared without a byte
                // swap, as in the download methods above.
                responseCode = BitConverter.ToInt16(byMess, 0);
                if (responseCode != ProtocolConstants.NetworkToHostValues.NetworkToHost32)
                {
                    statusMessage = @"Dataloader did not respond as expected to the request to commence downloading processed results";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                //read response file size
                byMess = nCom.receive(impNWStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                else
                {
                    // The size is swapped as in the other downloads; 00 00 10 00 means 4096 bytes
                    // are written to DownloadFile.
                    fileSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(byMess, 0));
                    statusMessage = @"Downloading archived file.";
                    worker.ReportProgress(95, statusMessage);
                    // DownloadFile was deleted by the availability check at the start, so GetFile
                    // writes a fresh file.
                    if (!nCom.GetFile(impNWStream, DownloadFile, fileSize))
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    statusMessage = @"File download successful.";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.Success;
                }
            }
            catch (System.TimeoutException timeout)
            {
                statusMessage = timeout.Message + @"  There was no response from the middleware server.";
                worker.ReportProgress(100, statusMessage);
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                statusMessage = ex.Message;
                worker.ReportProgress(100, statusMessage);
                return TcpOperationError.GeneralError;
            }
        }

        /// <summary>
        /// this method inspects/archives a crystal file to the SELDENEX Dataloader (and allows the Dataloader to archive and publish a PDF to the SELDENEX web portal where appropriate).
        /// </summary>
        public TcpOperationError ArchiveInspection(string Instance, string FriendlyName, string LicensingXML, string FullPath, string FileName)
        {
            // Same pattern as ImportData. The arguments go into the shared fields,
            // operationComplete is cleared, and a BackgroundWorker runs
            // bgwArchiveInspection_DoWork, which passes command HostToNetwork49 to
            // bwArchiveInspection.
            pInstance = Instance;
            pFriendlyName = FriendlyName;
            pLicensingXML = LicensingXML;
            pFullPath = FullPath;
            pFileName = FileName;
            operationComplete = false;

            BackgroundWorker bgwArchiveInspection = new BackgroundWorker();
            bgwArchiveInspection.WorkerReportsProgress = true;
            bgwArchiveInspection.WorkerSupportsCancellation = true;
            using (bgwArchiveInspection)
            {
                bgwArchiveInspection.DoWork += new DoWorkEventHandler(bgwArchiveInspection_DoWork);
                bgwArchiveInspection.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwArchiveInspection_RunWorkerCompleted);
                bgwArchiveInspection.ProgressChanged += new ProgressChangedEventHandler(bgwArchiveInspection_ProgressChanged);
                bgwArchiveInspection.RunWorkerAsync();
            }
            // Returns at once. The outcome appears in GoodArchive when operationComplete turns
            // true.
            return TcpOperationError.Success;
        }

        /// <summary>
        /// this method inspects/archives a pdf file to the SELDENEX Dataloader (similar to a traditional crystal file)
        /// </summary>
        public TcpOperationError ArchiveInspectionPDF(string Instance, string FriendlyName, string LicensingXML, string FullPath, string FileName)
        {
            // Differs from ArchiveInspection only in its DoWork handler, which uses
            // HostToNetwork52.
            pInstance = Instance;
            pFriendlyName = FriendlyName;
            pLicensingXML = LicensingXML;
            pFullPath = FullPath;
            pFileName = FileName;
            operationComplete = false;

            BackgroundWorker bgwArchivePDFInspection = new BackgroundWorker();
            bgwArchivePDFInspection.WorkerReportsProgress = true;
            bgwArchivePDFInspection.WorkerSupportsCancellation = true;
            using (bgwArchivePDFInspection)
            {
                bgwArchivePDFInspection.DoWork += new DoWorkEventHandler(bgwArchivePDFInspection_DoWork);
                // The progress and completion handlers are shared with ArchiveInspection, so both
                // variants report through GoodArchive, PercentProgress and ProgressStatus.
                bgwArchivePDFInspection.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwArchiveInspection_RunWorkerCompleted);
                bgwArchivePDFInspection.ProgressChanged += new ProgressChangedEventHandler(bgwArchiveInspection_ProgressChanged);
                bgwArchivePDFInspection.RunWorkerAsync();
            }
            return TcpOperationError.Success;
        }


        /// <summary>
        /// Both archive DoWork handlers reset GoodArchive, take the stream from the shared pclient,
        /// and store bwArchiveInspection's result for the completion handler.
        /// </summary>
        void bgwArchiveInspection_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            GoodArchive = 0;
            //get the network stream for processing
            NetworkStream arcNWStream = pclient.GetStream();
            e.Result = bwArchiveInspection(arcNWStream, pInstance, pFriendlyName, pLicensingXML, pFullPath, pFileName, ProtocolConstants.HostToNetworkValues.HostToNetwork49, worker, e);
        }
        void bgwArchivePDFInspection_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            GoodArchive = 0;
            //get the network stream for processing
            NetworkStream arcNWStream = pclient.GetStream();
            // Same call as the handler above, but with the HostToNetwork52 command.
            e.Result = bwArchiveInspection(arcNWStream, pInstance, pFriendlyName, pLicensingXML, pFullPath, pFileName, ProtocolConstants.HostToNetworkValues.HostToNetwork52, worker, e);
        }

        /// <summary>
        /// Same capping as the import handler. The archive loop adds 5 for each new status, so 15
        /// new texts take 30 to 105, which is stored as 100.
        /// </summary>
        void bgwArchiveInspection_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage < 100)
                PercentProgress = e.ProgressPercentage;
            else
                PercentProgress = 100;
            ProgressStatus = e.UserState.ToString();
        }

        /// <summary>
        /// Success gives GoodArchive 1. Any other result gives 2 and copies the last progress text
        /// into LastErrorMessage. operationComplete is set last.
        /// </summary>
        void bgwArchiveInspection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((TcpOperationError)e.Result == TcpOperationError.Success)
            {
                GoodArchive = 1;
            }
            else
            {
                LastErrorMessage = ProgressStatus;
                GoodArchive = 2;
            }
            operationComplete = true;
        }

        /// <summary>
        /// this contains the client logic for inspecting/archiving both crystal reports and straight pdfs.
        /// This is where the file is sent to the middleware and inspected/archived
        /// </summary>
        public TcpOperationError bwArchiveInspection(NetworkStream arcNWStream,
            string Instance,
            string FriendlyName,
            string LicensingXML,
            string FullPath,
            string FileName, short cmd,
            BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Sequence: the command cmd and a handshake, the licensing XML, fixed codes around the
            // instance and friendly name, then HostToNetwork20 and a handshake. After that come
            // the bare file name, its size and body, a NetworkToHost33 check, status polling, and
            // a final NetworkToHost176 check.
            object statusMessage = @"Checking the availability of the processed report file";
            worker.ReportProgress(0, statusMessage);
            byte[] byMess;
            // The local file is FullPath plus FileName; for example, C:\Reports and sales.pdf give
            // C:\Reports\sales.pdf. Only FileName is sent to the server.
            try
            {
                //need to add the report file to the file name
                string CrystalFileNameAndPath = AddDelimiter(FullPath) + FileName;
                //send the request and wait for the handshake back
                nCom.send(arcNWStream, cmd);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.receive(arcNWStream);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                //licensing XML
                nCom.send(arcNWStream, StrToByteArray(LicensingXML));
                // No reply is read after the licensing XML. The fixed codes, instance and friendly
                // name follow straight away.
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }

                statusMessage = @"Licensing checks successfully completed.";
                worker.ReportProgress(5, statusMessage);

                //customer id
                nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork144);
                // HostToNetwork144 and HostToNetwork146 go before the instance and friendly name,
                // and HostToNetwork147 and HostToNetwork145 go after them, all without reading a
                // reply.
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork146);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }

                //send the instance
                nCom.send(arcNWStream, StrToByteArray(Instance));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }

                //send the friendly name
                nCom.send(arcNWStream, StrToByteArray(FriendlyName));
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork147);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork145);
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                else
                {
                    // The upload part begins here with HostToNetwork20 and a discarded handshake,
                    // then sends the bare file name.
                    statusMessage = "Connecting to SELDENEX Server...";
                    worker.ReportProgress(10, statusMessage);

                    nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork20);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    //pick up the server response
                    nCom.receive(arcNWStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }

                    //send the file name of the report file
                    nCom.send(arcNWStream, StrToByteArray(FileName));
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    // The size comes from the full local path, not from the bare name that was
                    // just sent.
                    int fileSize = GetFileSize(CrystalFileNameAndPath);
                    // A size of 0, from a missing, unreadable or empty file, leads to an unchecked
                    // HostToNetwork224, one read and HostToNetwork2. The method then returns
                    // FileNotFound with GetFileSize's message.
                    if (fileSize == 0)
                    {
                        nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork224);
                        byMess = nCom.receive(arcNWStream);
                        nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork2);
                        statusMessage = LastErrorMessage;
                        worker.ReportProgress(100, statusMessage);
                        return TcpOperationError.FileNotFound;
                    }
                    // The size is announced as in bwImportData: HostToNetwork32 first, then four
                    // bytes in network order.
                    nCom.send(arcNWStream, ProtocolConstants.HostToNetworkValues.HostToNetwork32);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    nCom.send(arcNWStream, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(fileSize)));
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = nCom.inerrmessage;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }

                    statusMessage = "Connection successful.  Beginning file upload...";
                    worker.ReportProgress(25, statusMessage);

                    // Here SendFile's return value is not used; interr decides, and the reported
                    // text is a fixed message rather than inerrmessage.
                    nCom.SendFile(arcNWStream, CrystalFileNameAndPath, fileSize);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        statusMessage = "File upload was not successful";
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    byMess = nCom.receive(arcNWStream);
                    // The first two bytes of the reply must equal NetworkToHost33, otherwise
                    // ArchiveFailure is returned. A reply shorter than two bytes throws and ends
                    // as GeneralError.
                    if (BitConverter.ToInt16(byMess, 0) != ProtocolConstants.NetworkToHostValues.NetworkToHost33)
                    {
                        statusMessage = "File uploaded succesfully but an error was not cleared.  The software will not be able to load and inspect the file.  Please check the integrity of the report file by opening it in Crystal Reports directly.";
                        worker.ReportProgress(100, statusMessage);
                        return TcpOperationError.ArchiveFailure;
                    }
                    statusMessage = @"Crystal file successfully sent to SELDENEX Server.";
                    worker.ReportProgress(30, statusMessage);
                }

                // Checks the outcome of the last channel call, the read above, before polling
                // starts.
                if (nCom.interr != TcpOperationError.Success)
                {
                    statusMessage = nCom.inerrmessage;
                    worker.ReportProgress(100, statusMessage);
                    return nCom.interr;
                }
                // Same polling as the import, except each new status text adds 5 percent instead
                // of 7.
                int intPing = 0;
                int statusBarPerc = 30;
                string textInBytes = "";
                // Up to 10000 reads. The loop stops on DONE or BAD after trimming and
                // upper-casing.
                while (textInBytes.ToUpper().Trim() != @"DONE" && textInBytes.ToUpper().Trim() != "BAD" && intPing < 10000)
                {
                    byMess = nCom.receive(arcNWStream);
                    if (nCom.interr != TcpOperationError.Success)
                    {
                        pclient.ReceiveTimeout = recTimeout;
                        statusMessage = @"Middleware server comminications were lost in the report data management wait state.  Advised last processing information from the database: " + textInBytes;
                        worker.ReportProgress(100, statusMessage);
                        return nCom.interr;
                    }
                    textInBytes = Encoding.ASCII.GetString(byMess, 0, byMess.Length);
                    // Exact, case-sensitive comparison, so repeats of the same text leave the bar
                    // where it is.
                    if (statusMessage.ToString() != textInBytes)
                    {
                        statusMessage = textInBytes;
                        statusBarPerc = statusBarPerc + 5;
                        worker.ReportProgress(statusBarPerc, statusMessage);
                    }
                    intPing = intPing + 1;

                }
                // BAD returns ImportFailure, the same code as the no-DONE case below, rather than
                // ArchiveFailure.
                if (textInBytes.ToUpper().Trim() == @"BAD")
                {
                    statusMessage = @"Failed report inspection/archiving.";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                // Reached when polling ended without DONE.
                if (string.Compare(textInBytes.ToUpper().Trim(), @"DONE", false) != 0 || intPing == 10000)
                {
                    statusMessage = @"No response could be obtained from the SELDENEX Server.  The inspection/archiving of the workload may have taken too long or an internal network error has occured.";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ImportFailure;
                }
                // After DONE, one more reply must equal NetworkToHost176 for the archive to count
                // as complete; any other value gives ArchiveFailure.
                byMess = nCom.receive(arcNWStream);
                if (BitConverter.ToInt16(byMess, 0) != ProtocolConstants.NetworkToHostValues.NetworkToHost176)
                {
                    statusMessage = @"Failed report inspection/archiving.";
                    worker.ReportProgress(100, statusMessage);
                    return TcpOperationError.ArchiveFailure;
                }
                statusMessage = @"File inspection to SELDENEX Dataloader is complete.";
                worker.ReportProgress(100, statusMessage);
            }
            catch (System.TimeoutException timeout)
            {
                statusMessage = timeout.Message + @"  There was no response from the middleware server.";
                worker.ReportProgress(100, statusMessage);
                return TcpOperationError.ServerTimedOut;
            }
            catch (Exception ex)
            {
                statusMessage = ex.Message;
                worker.ReportProgress(100, statusMessage);
                return TcpOperationError.GeneralError;
            }
            return TcpOperationError.Success;
        }

        /// <summary>
        /// Reads SocketTimeout and SocketBufferSize from the Sockets section of the ini file in
        /// softwarePath, and uses each value for both directions. Convert.ToInt32 throws on
        /// non-numeric text and the catch swallows it. So a valid timeout followed by a bad buffer
        /// size keeps the new timeouts and the default 65536-byte buffers.
        /// </summary>
        void initialiseConnectionParams(string softwarePath)
        {
            try
            {
                //get the socket timeout data from the SELDENEX client ini file
                IniFunctions.IniFile iniObj = new IniFunctions.IniFile(AddDelimiter(softwarePath) + "NordaBex.ini");
                string iniValue = iniObj.IniReadValue("Sockets", "SocketTimeout");
                // The value is in milliseconds, like the default of 15000, and is copied to the
                // receive timeout as well.
                sendTimeout = Convert.ToInt32(iniValue);
                recTimeout = sendTimeout;
                // One buffer size serves both directions; the field comments give 65536 as the
                // maximum.
                iniValue = iniObj.IniReadValue("Sockets", "SocketBufferSize");
                sendBufferSize = Convert.ToInt32(iniValue);
                recBufferSize = sendBufferSize;
            }
            catch { }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Encodes with StreamWriter's default encoding, UTF-8 without a byte order mark. ASCII
        /// text gives one byte per character, so ABC gives 41 42 43, while other characters take
        /// several bytes. A null string writes nothing and gives an empty array.
        /// </summary>
        static byte[] StrToByteArray(string str)
        {
            using (MemoryStream msStringStream = new MemoryStream())
            {
                using (StreamWriter swStringWriter = new StreamWriter(msStringStream))
                {
                    swStringWriter.Write(str);
                    swStringWriter.Flush();
                }
                // Disposing the writer closes the MemoryStream, but ToArray still returns its
                // contents after it is closed.
                return msStringStream.ToArray();
            }
        }

        /// <summary>
        /// Applies the configured timeouts to the client's stream. On failure it records the
        /// message in LastErrorMessage and returns null instead of throwing.
        /// </summary>
        NetworkStream getstream()
        {
            try
            {
                NetworkStream nNetworkStream = pclient.GetStream();
                nNetworkStream.ReadTimeout = recTimeout;
                nNetworkStream.WriteTimeout = sendTimeout;
                return nNetworkStream;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns true when the path is free to write: either no file exists, or the existing file
        /// was deleted. Because the delete happens before any transfer, a download that then fails
        /// leaves no earlier copy behind.
        /// </summary>
        bool fileOkToOverWrite(string filePath)
        {
            if (File.Exists(filePath))
            {
                //try and remove this report
                try
                {
                    // A file that is in use or read-only makes Delete throw, and that is the only
                    // way this method returns false.
                    File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    LastErrorMessage = "The target file " + filePath + " already exists and could not be overwritten.  The following system error was encountered: " + ex.Message;
                    return false;
                }
            }
            else
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns the length in bytes, or 0 with LastErrorMessage set when the file is missing or
        /// unreadable; an empty file also gives 0. The cast truncates lengths above Int32.MaxValue,
        /// so 3000000000 becomes -1294967296.
        /// </summary>
        public int GetFileSize(string fileName)
        {
            if (!File.Exists(fileName))
            {
                LastErrorMessage = "File not found";
                return 0;
            }

            try
            {
                FileInfo fInfo = new FileInfo(fileName);
                return (Int32)fInfo.Length;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Returns the path trimmed and ending in the platform separator. On Windows, C:\Data
        /// becomes C:\Data\ and C:\Data\ stays as it is. A null path throws at Trim.
        /// </summary>
        static string AddDelimiter(string stPath)
        {
            string workS = stPath.Trim();
            if (!workS.EndsWith(Path.DirectorySeparatorChar.ToString().Trim()))
                stPath = stPath + Path.DirectorySeparatorChar.ToString().Trim();
            // The trimmed path is returned even when no separator had to be added.
            return stPath.Trim();
        }

        private static bool isIPAddress(string address)
        {
            // The regular expression is built on every call. Text it rejects is looked up through
            // DNS by Connect.
            Regex ipRegex = new Regex(@"((25[0-5]|2[0-4][0-9]|[0-1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9])\.(25[0-5]|2[0-4][0-9]|[0-1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]|0)\.(25[0-5]|2[0-4][0-9]|[0-1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]|0)\.(25[0-5]|2[0-4][0-9]|[0-1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[0-9]))");
            return ipRegex.Match(address).Success;
        }
        #endregion

        #region destructor

        /// <summary>
        /// On the finalizer path Dispose(false) only drops the references, without disposing the
        /// stream, channel or client.
        /// </summary>
        ~BelmeRix()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the stream, channel and client, then suppresses the finalizer since nothing is
        /// left for it to do. Later calls find nCom null: most request methods catch the resulting
        /// exception and return GeneralError, while Disconnect throws.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does its work only once. With disposing true it disposes the stream and channel and
        /// closes the client.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (nStream != null)
                    {
                        nStream.Dispose();
                    }
                    if (nCom != null)
                    {
                        nCom.Dispose();
                    }
                    if (pclient != null)
                    {
                        pclient.Close();
                    }
                }

                // The references are dropped on both paths, so after Dispose or the finalizer the
                // object holds no connection.
                nStream = null;
                nCom = null;
                pclient = null;
            }
            disposed = true;
        }
        #endregion
    }
}
