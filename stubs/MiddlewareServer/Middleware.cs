/*
 * Stands in for the middleware server that BelmeRix talks to. It listens on 127.0.0.1, speaks the
 * BelmeRix protocol through the same ProtocolChannel, and works out every answer from the request and
 * its data folder:
 *   middleware.xml                      instances (with users, features, filters and client version)
 *   archive/<instance>/<file>           archived reports (ArchiveInspection adds to them)
 *   webportal/[<instance>/]<type>/<id>.pdf   web portal reports
 *   updates/<instance>/<file>           setup.exe, returnupdates.zip, returncustom.dll, events.zip
 *   imports/<instance>/                 uploads it keeps and the download files it makes from them
 * Its licence answer always refuses.
 * */

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using App.Embedded;

namespace MiddlewareServer
{
    /// <summary>
    /// the middleware stand-in: Start it on a port (0 picks a free one) with its data folder
    /// </summary>
    public class Middleware
    {
        TcpListener msListener;
        string msDataFolder;
        readonly List<TcpClient> mlClients = new List<TcpClient>();
        readonly object moLock = new object();
        int miLastErrorCode;
        string msLastError = string.Empty;
        int miLastWarningCode;
        string msLastWarning = string.Empty;

        public int Port { get; private set; }

        public void Start(int piPort, string psDataFolder)
        {
            msDataFolder = Path.GetFullPath(psDataFolder);
            msListener = new TcpListener(IPAddress.Loopback, piPort);
            msListener.Start();
            Port = ((IPEndPoint)msListener.LocalEndpoint).Port;
            new Thread(acceptClients) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            msListener.Stop();
            lock (moLock)
            {
                foreach (TcpClient client in mlClients)
                    client.Close();
                mlClients.Clear();
            }
        }

        void acceptClients()
        {
            try
            {
                while (true)
                {
                    TcpClient client = msListener.AcceptTcpClient();
                    lock (moLock)
                        mlClients.Add(client);
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                //the listener was stopped
            }
        }

        #region session

        void serve(TcpClient poClient)
        {
            Session session = new Session(poClient);
            try
            {
                session.SendText("Middleware stand-in ready");
                while (true)
                {
                    byte[] message = session.Receive();
                    if (message.Length != 2)
                    {
                        recordError(0, "Expected a command but received a message of " + message.Length + " bytes.");
                        continue;
                    }
                    int command = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(message, 0));
                    if (command == 255)
                        break;
                    if (command != 2)
                        answer(session, command);
                }
            }
            catch (ExchangeBrokenException)
            {
                //the client went away or the exchange broke off
            }
            catch (Exception ex)
            {
                recordError(0, "The middleware could not answer: " + ex.Message);
            }
            finally
            {
                lock (moLock)
                    mlClients.Remove(poClient);
                poClient.Close();
            }
        }

        void answer(Session poSession, int piCommand)
        {
            //every command is acknowledged first
            poSession.SendShort(2);
            switch (piCommand)
            {
                case 30:
                    lock (moLock)
                    {
                        poSession.SendShort(miLastErrorCode);
                        poSession.SendText(msLastError);
                    }
                    poSession.Receive();
                    break;
                case 161:
                    lock (moLock)
                    {
                        poSession.SendShort(miLastWarningCode);
                        poSession.SendText(msLastWarning);
                    }
                    poSession.Receive();
                    break;
                case 31:
                    //not licensed
                    poSession.SendShort(162);
                    poSession.Receive();
                    break;
                case 25:
                    isSoftwareUpdateRequired(poSession);
                    break;
                case 23:
                    poSession.SendText(new XElement("Instances", instances().Select(i =>
                        new XElement("Instance", i.Attribute("Name"), i.Attribute("FriendlyName")))).ToString());
                    poSession.Receive();
                    poSession.SendShort(2);
                    break;
                case 162:
                    instanceList(poSession, piCommand, "User");
                    break;
                case 24:
                    instanceList(poSession, piCommand, "Feature");
                    break;
                case 163:
                    instanceList(poSession, piCommand, "Filter");
                    break;
                case 18:
                    queryArchivedReports(poSession);
                    break;
                case 22:
                    openArchivedReport(poSession);
                    break;
                case 50:
                    getWebPortalPDF(poSession);
                    break;
                case 26:
                case 27:
                case 28:
                case 160:
                    getUpdate(poSession, piCommand);
                    break;
                case 48:
                    importData(poSession);
                    break;
                case 49:
                case 52:
                    archiveInspection(poSession, piCommand);
                    break;
                case 254:
                    recordError(piCommand, "The client could not store the file it was sent.");
                    poSession.Receive();
                    break;
                default:
                    recordError(piCommand, "Unknown command " + piCommand + ".");
                    break;
            }
        }

        void isSoftwareUpdateRequired(Session poSession)
        {
            string instanceName = poSession.ReceiveText();
            string clientVersion = poSession.ReceiveText();
            XElement instance = findInstance(instanceName, string.Empty);
            Version sent, current;
            int required = 0;
            if (instance == null)
                recordError(25, "Instance " + instanceName + " is not served by this middleware.");
            else if (!Version.TryParse((string)instance.Attribute("ClientVersion") ?? string.Empty, out current))
                recordError(25, "Instance " + instanceName + " has no client version.");
            else if (!Version.TryParse(clientVersion, out sent) || sent < current)
                required = 1;
            poSession.SendInt(required);
            poSession.Receive();
        }

        void instanceList(Session poSession, int piCommand, string psItem)
        {
            string instanceName = poSession.ReceiveText();
            string friendlyName = poSession.ReceiveText();
            XElement instance = findInstance(instanceName, friendlyName);
            if (instance == null)
            {
                recordError(piCommand, "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware.");
                poSession.SendShort(2);
                return;
            }
            poSession.SendText(new XElement(psItem + "s", new XAttribute("Instance", instanceName),
                instance.Elements(psItem).Select(e => new XElement(psItem, e.Value))).ToString());
            poSession.Receive();
            poSession.SendShort(2);
        }

        void queryArchivedReports(Session poSession)
        {
            string instanceName = poSession.ReceiveText();
            poSession.SendShort(2);
            string friendlyName = poSession.ReceiveText();
            poSession.SendShort(2);
            string query = poSession.ReceiveText();
            poSession.SendShort(2);
            string result = null;
            try
            {
                if (findInstance(instanceName, friendlyName) == null)
                    throw new ArgumentException("Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware.");
                string pattern = (string)XElement.Parse(query).Attribute("FileName") ?? "*";
                string folder = Path.Combine(msDataFolder, "archive", safeName(instanceName));
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, pattern) : new string[0];
                result = new XElement("Reports", new XAttribute("Instance", instanceName), files.OrderBy(f => f).Select(f =>
                    new XElement("Report",
                        new XAttribute("ArchiveID", Path.GetFileNameWithoutExtension(f)),
                        new XAttribute("FileName", Path.GetFileName(f)),
                        new XAttribute("ArchiveDate", File.GetLastWriteTime(f).ToString("yyyy-MM-dd")),
                        new XAttribute("Size", new FileInfo(f).Length)))).ToString();
            }
            catch (Exception ex)
            {
                recordError(18, "Archive search failed: " + ex.Message);
            }
            if (result == null)
            {
                poSession.SendShort(2);
                poSession.Receive();
                return;
            }
            poSession.SendText(result);
            poSession.Receive();
            poSession.SendShort(2);
        }

        void openArchivedReport(Session poSession)
        {
            string instanceName = poSession.ReceiveText();
            poSession.ReceiveText();
            string archiveID = poSession.ReceiveText();
            poSession.ReceiveText();
            string fileName = poSession.ReceiveText();
            string path = Path.Combine(msDataFolder, "archive", safeName(instanceName), safeName(fileName));
            if (archiveID.Length > 0 && archiveID != Path.GetFileNameWithoutExtension(fileName))
                path = string.Empty;
            sendFileOrRefuse(poSession, 22, path);
        }

        void getWebPortalPDF(Session poSession)
        {
            string reportID = poSession.ReceiveText();
            string portalType = poSession.ReceiveText();
            //both forms of the request use command 50; the instance, when sent, follows at once
            string instanceName = poSession.MoreWaiting() ? poSession.ReceiveText() : string.Empty;
            string folder = Path.Combine(msDataFolder, "webportal");
            if (instanceName.Length > 0)
                folder = Path.Combine(folder, safeName(instanceName));
            sendFileOrRefuse(poSession, 50, Path.Combine(folder, safeName(portalType), safeName(reportID) + ".pdf"));
        }

        void getUpdate(Session poSession, int piCommand)
        {
            string instanceName = poSession.ReceiveText();
            if (piCommand != 26)
                poSession.ReceiveText(); //the manifest
            string fileName = piCommand == 26 ? "setup.exe" : piCommand == 27 ? "returnupdates.zip" : piCommand == 28 ? "returncustom.dll" : "events.zip";
            sendFileOrRefuse(poSession, piCommand, Path.Combine(msDataFolder, "updates", safeName(instanceName), fileName));
        }

        void sendFileOrRefuse(Session poSession, int piCommand, string psPath)
        {
            if (!File.Exists(psPath))
            {
                recordError(piCommand, "The file " + Path.GetFileName(psPath) + " is not held by this middleware.");
                poSession.SendShort(2);
                poSession.Receive();
                return;
            }
            poSession.SendShort(32);
            poSession.SendFile(psPath);
        }

        void importData(Session poSession)
        {
            string instanceName = poSession.ReceiveText();
            string friendlyName = poSession.ReceiveText();
            string pdfMonths = poSession.ReceiveText();
            if (poSession.ReceiveShort() != 32)
            {
                recordError(48, "No upload file was sent for " + instanceName + ".");
                poSession.SendShort(2);
                return;
            }
            string folder = Path.Combine(msDataFolder, "imports", safeName(instanceName));
            Directory.CreateDirectory(folder);
            string uploadPath = Path.Combine(folder, safeName(friendlyName) + ".upload.txt");
            poSession.GetFile(uploadPath);
            poSession.SendShort(33);
            poSession.Receive();
            string[] lines = File.ReadAllLines(uploadPath);
            string[] records = lines.Where(l => l.Trim().Length > 0).ToArray();
            poSession.SendText("Received " + new FileInfo(uploadPath).Length + " bytes for " + instanceName);
            int months;
            string problem = findInstance(instanceName, friendlyName) == null ? "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware."
                : !int.TryParse(pdfMonths, out months) || months < 0 ? "The PDF archive period '" + pdfMonths + "' is not a number of months."
                : records.Length == 0 ? "The upload file holds no records." : null;
            if (problem != null)
            {
                recordError(48, problem);
                poSession.SendText("BAD");
                return;
            }
            if (records.Length < lines.Length)
                recordWarning(48, "Skipped " + (lines.Length - records.Length) + " blank lines in the upload for " + instanceName + ".");
            poSession.SendText("Loaded " + records.Length + " records");
            string downloadPath = Path.Combine(folder, safeName(friendlyName) + ".download.txt");
            File.WriteAllLines(downloadPath, new[] { "Imported into " + instanceName + " (" + friendlyName + "), PDF archive period " + pdfMonths + " months" }
                .Concat(records.Select((r, i) => (i + 1) + "," + r)));
            poSession.SendText("DONE");
            poSession.SendShort(32);
            poSession.SendFile(downloadPath);
        }

        void archiveInspection(Session poSession, int piCommand)
        {
            poSession.ReceiveText(); //licensing XML: this middleware licenses nothing, so it is not read
            poSession.ReceiveShort();
            poSession.ReceiveShort();
            string instanceName = poSession.ReceiveText();
            string friendlyName = poSession.ReceiveText();
            poSession.ReceiveShort();
            poSession.ReceiveShort();
            poSession.ReceiveShort();
            poSession.SendShort(2);
            string fileName = safeName(poSession.ReceiveText());
            if (poSession.ReceiveShort() != 32)
            {
                recordError(piCommand, "No report file was sent for " + instanceName + ".");
                poSession.SendShort(2);
                poSession.Receive();
                return;
            }
            string folder = Path.Combine(msDataFolder, "archive", safeName(instanceName));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            bool replacing = File.Exists(path);
            string uploadPath = path + ".upload";
            poSession.GetFile(uploadPath);
            poSession.SendShort(33);
            poSession.SendText("Received " + fileName + " (" + new FileInfo(uploadPath).Length + " bytes)");
            string problem = findInstance(instanceName, friendlyName) == null ? "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware."
                : piCommand == 52 && !startsWith(uploadPath, "%PDF") ? fileName + " is not a PDF file." : null;
            if (problem != null)
            {
                File.Delete(uploadPath);
                recordError(piCommand, problem);
                poSession.SendText("BAD");
                return;
            }
            if (replacing)
            {
                File.Delete(path);
                recordWarning(piCommand, "Replaced the archived report " + fileName + " of " + instanceName + ".");
            }
            File.Move(uploadPath, path);
            poSession.SendText("Archived " + fileName + " for " + instanceName);
            poSession.SendText("DONE");
            poSession.SendShort(176);
        }

        #endregion

        #region data

        IEnumerable<XElement> instances()
        {
            return XElement.Load(Path.Combine(msDataFolder, "middleware.xml")).Elements("Instance");
        }

        XElement findInstance(string psName, string psFriendlyName)
        {
            return instances().FirstOrDefault(i => string.Equals((string)i.Attribute("Name"), psName, StringComparison.OrdinalIgnoreCase)
                && (psFriendlyName.Length == 0 || string.Equals((string)i.Attribute("FriendlyName"), psFriendlyName, StringComparison.OrdinalIgnoreCase)));
        }

        static string safeName(string psName)
        {
            return Path.GetFileName(psName.Trim());
        }

        static bool startsWith(string psPath, string psText)
        {
            byte[] start = new byte[psText.Length];
            using (FileStream file = File.OpenRead(psPath))
                return file.Read(start, 0, start.Length) == start.Length && Encoding.ASCII.GetString(start) == psText;
        }

        void recordError(int piCode, string psText)
        {
            lock (moLock)
            {
                miLastErrorCode = piCode;
                msLastError = psText;
            }
        }

        void recordWarning(int piCode, string psText)
        {
            lock (moLock)
            {
                miLastWarningCode = piCode;
                msLastWarning = psText;
            }
        }

        #endregion

        /// <summary>
        /// one client connection: the channel calls, raising ExchangeBrokenException when the exchange breaks off
        /// </summary>
        class Session
        {
            readonly TcpClient moClient;
            readonly NetworkStream moStream;
            readonly ProtocolChannel moChannel = new ProtocolChannel();

            public Session(TcpClient poClient)
            {
                moClient = poClient;
                moStream = poClient.GetStream();
            }

            public byte[] Receive()
            {
                return check(moChannel.receive(moStream));
            }

            public string ReceiveText()
            {
                return Encoding.UTF8.GetString(Receive());
            }

            public int ReceiveShort()
            {
                byte[] message = Receive();
                return message.Length == 2 ? IPAddress.NetworkToHostOrder(BitConverter.ToInt16(message, 0)) : -1;
            }

            //true when the client has sent more without waiting for an answer
            public bool MoreWaiting()
            {
                return moClient.Client.Poll(250000, SelectMode.SelectRead) && moClient.Available > 0;
            }

            public void SendShort(int piValue)
            {
                moChannel.send(moStream, IPAddress.HostToNetworkOrder((short)piValue));
                check(null);
            }

            public void SendInt(int piValue)
            {
                moChannel.send(moStream, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(piValue)));
                check(null);
            }

            public void SendText(string psText)
            {
                moChannel.send(moStream, Encoding.ASCII.GetBytes(psText));
                check(null);
            }

            public void SendFile(string psPath)
            {
                int size = (int)new FileInfo(psPath).Length;
                SendInt(size);
                moChannel.SendFile(moStream, psPath, size);
                check(null);
            }

            public void GetFile(string psPath)
            {
                byte[] size = Receive();
                if (size.Length != 4)
                    throw new ExchangeBrokenException();
                moChannel.GetFile(moStream, psPath, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(size, 0)));
                check(null);
            }

            byte[] check(byte[] pbMessage)
            {
                if (moChannel.interr != TcpOperationError.Success)
                    throw new ExchangeBrokenException();
                return pbMessage;
            }
        }

        class ExchangeBrokenException : Exception
        {
        }
    }
}
