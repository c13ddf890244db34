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

        #region connection

        void serve(TcpClient poClient)
        {
            Connection connection = new Connection(poClient);
            try
            {
                connection.SendText("Middleware stand-in ready");
                while (true)
                {
                    byte[] message = connection.Receive();
                    if (message.Length != 2)
                    {
                        recordError(0, "Expected a command but received a message of " + message.Length + " bytes.");
                        continue;
                    }
                    int command = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(message, 0));
                    if (command == 255)
                        break;
                    if (command != 2)
                        answer(connection, command);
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

        void answer(Connection poConnection, int piCommand)
        {
            //every command is acknowledged first
            poConnection.SendShort(2);
            switch (piCommand)
            {
                case 30:
                    lock (moLock)
                    {
                        poConnection.SendShort(miLastErrorCode);
                        poConnection.SendText(msLastError);
                    }
                    poConnection.Receive();
                    break;
                case 161:
                    lock (moLock)
                    {
                        poConnection.SendShort(miLastWarningCode);
                        poConnection.SendText(msLastWarning);
                    }
                    poConnection.Receive();
                    break;
                case 31:
                    //not licensed
                    poConnection.SendShort(162);
                    poConnection.Receive();
                    break;
                case 25:
                    isSoftwareUpdateRequired(poConnection);
                    break;
                case 23:
                    poConnection.SendText(new XElement("Instances", instances().Select(i =>
                        new XElement("Instance", i.Attribute("Name"), i.Attribute("FriendlyName")))).ToString());
                    poConnection.Receive();
                    poConnection.SendShort(2);
                    break;
                case 162:
                    instanceList(poConnection, piCommand, "User");
                    break;
                case 24:
                    instanceList(poConnection, piCommand, "Feature");
                    break;
                case 163:
                    instanceList(poConnection, piCommand, "Filter");
                    break;
                case 18:
                    queryArchivedReports(poConnection);
                    break;
                case 22:
                    openArchivedReport(poConnection);
                    break;
                case 50:
                    getWebPortalPDF(poConnection);
                    break;
                case 26:
                case 27:
                case 28:
                case 160:
                    getUpdate(poConnection, piCommand);
                    break;
                case 48:
                    importData(poConnection);
                    break;
                case 49:
                case 52:
                    archiveInspection(poConnection, piCommand);
                    break;
                case 254:
                    recordError(piCommand, "The client could not store the file it was sent.");
                    poConnection.Receive();
                    break;
                default:
                    recordError(piCommand, "Unknown command " + piCommand + ".");
                    break;
            }
        }

        void isSoftwareUpdateRequired(Connection poConnection)
        {
            string instanceName = poConnection.ReceiveText();
            string clientVersion = poConnection.ReceiveText();
            XElement instance = findInstance(instanceName, string.Empty);
            Version sent, current;
            int required = 0;
            if (instance == null)
                recordError(25, "Instance " + instanceName + " is not served by this middleware.");
            else if (!Version.TryParse((string)instance.Attribute("ClientVersion") ?? string.Empty, out current))
                recordError(25, "Instance " + instanceName + " has no client version.");
            else if (!Version.TryParse(clientVersion, out sent) || sent < current)
                required = 1;
            poConnection.SendInt(required);
            poConnection.Receive();
        }

        void instanceList(Connection poConnection, int piCommand, string psItem)
        {
            string instanceName = poConnection.ReceiveText();
            string friendlyName = poConnection.ReceiveText();
            XElement instance = findInstance(instanceName, friendlyName);
            if (instance == null)
            {
                recordError(piCommand, "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware.");
                poConnection.SendShort(2);
                return;
            }
            poConnection.SendText(new XElement(psItem + "s", new XAttribute("Instance", instanceName),
                instance.Elements(psItem).Select(e => new XElement(psItem, e.Value))).ToString());
            poConnection.Receive();
            poConnection.SendShort(2);
        }

        void queryArchivedReports(Connection poConnection)
        {
            string instanceName = poConnection.ReceiveText();
            poConnection.SendShort(2);
            string friendlyName = poConnection.ReceiveText();
            poConnection.SendShort(2);
            string query = poConnection.ReceiveText();
            poConnection.SendShort(2);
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
                poConnection.SendShort(2);
                poConnection.Receive();
                return;
            }
            poConnection.SendText(result);
            poConnection.Receive();
            poConnection.SendShort(2);
        }

        void openArchivedReport(Connection poConnection)
        {
            string instanceName = poConnection.ReceiveText();
            poConnection.ReceiveText();
            string archiveID = poConnection.ReceiveText();
            poConnection.ReceiveText();
            string fileName = poConnection.ReceiveText();
            string path = Path.Combine(msDataFolder, "archive", safeName(instanceName), safeName(fileName));
            if (archiveID.Length > 0 && archiveID != Path.GetFileNameWithoutExtension(fileName))
                path = string.Empty;
            sendFileOrRefuse(poConnection, 22, path);
        }

        void getWebPortalPDF(Connection poConnection)
        {
            string reportID = poConnection.ReceiveText();
            string portalType = poConnection.ReceiveText();
            //both forms of the request use command 50; the instance, when sent, follows at once
            string instanceName = poConnection.MoreWaiting() ? poConnection.ReceiveText() : string.Empty;
            string folder = Path.Combine(msDataFolder, "webportal");
            if (instanceName.Length > 0)
                folder = Path.Combine(folder, safeName(instanceName));
            sendFileOrRefuse(poConnection, 50, Path.Combine(folder, safeName(portalType), safeName(reportID) + ".pdf"));
        }

        void getUpdate(Connection poConnection, int piCommand)
        {
            string instanceName = poConnection.ReceiveText();
            if (piCommand != 26)
                poConnection.ReceiveText(); //the manifest
            string fileName = piCommand == 26 ? "setup.exe" : piCommand == 27 ? "returnupdates.zip" : piCommand == 28 ? "returncustom.dll" : "events.zip";
            sendFileOrRefuse(poConnection, piCommand, Path.Combine(msDataFolder, "updates", safeName(instanceName), fileName));
        }

        void sendFileOrRefuse(Connection poConnection, int piCommand, string psPath)
        {
            if (!File.Exists(psPath))
            {
                recordError(piCommand, "The file " + Path.GetFileName(psPath) + " is not held by this middleware.");
                poConnection.SendShort(2);
                poConnection.Receive();
                return;
            }
            poConnection.SendShort(32);
            poConnection.SendFile(psPath);
        }

        void importData(Connection poConnection)
        {
            string instanceName = poConnection.ReceiveText();
            string friendlyName = poConnection.ReceiveText();
            string pdfMonths = poConnection.ReceiveText();
            if (poConnection.ReceiveShort() != 32)
            {
                recordError(48, "No upload file was sent for " + instanceName + ".");
                poConnection.SendShort(2);
                return;
            }
            string folder = Path.Combine(msDataFolder, "imports", safeName(instanceName));
            Directory.CreateDirectory(folder);
            string uploadPath = Path.Combine(folder, safeName(friendlyName) + ".upload.txt");
            poConnection.GetFile(uploadPath);
            poConnection.SendShort(33);
            poConnection.Receive();
            string[] lines = File.ReadAllLines(uploadPath);
            string[] records = lines.Where(l => l.Trim().Length > 0).ToArray();
            poConnection.SendText("Received " + new FileInfo(uploadPath).Length + " bytes for " + instanceName);
            int months;
            string problem = findInstance(instanceName, friendlyName) == null ? "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware."
                : !int.TryParse(pdfMonths, out months) || months < 0 ? "The PDF archive period '" + pdfMonths + "' is not a number of months."
                : records.Length == 0 ? "The upload file holds no records." : null;
            if (problem != null)
            {
                recordError(48, problem);
                poConnection.SendText("BAD");
                return;
            }
            if (records.Length < lines.Length)
                recordWarning(48, "Skipped " + (lines.Length - records.Length) + " blank lines in the upload for " + instanceName + ".");
            poConnection.SendText("Loaded " + records.Length + " records");
            string downloadPath = Path.Combine(folder, safeName(friendlyName) + ".download.txt");
            File.WriteAllLines(downloadPath, new[] { "Imported into " + instanceName + " (" + friendlyName + "), PDF archive period " + pdfMonths + " months" }
                .Concat(records.Select((r, i) => (i + 1) + "," + r)));
            poConnection.SendText("DONE");
            poConnection.SendShort(32);
            poConnection.SendFile(downloadPath);
        }

        void archiveInspection(Connection poConnection, int piCommand)
        {
            poConnection.ReceiveText(); //licensing XML: this middleware licenses nothing, so it is not read
            poConnection.ReceiveShort();
            poConnection.ReceiveShort();
            string instanceName = poConnection.ReceiveText();
            string friendlyName = poConnection.ReceiveText();
            poConnection.ReceiveShort();
            poConnection.ReceiveShort();
            poConnection.ReceiveShort();
            poConnection.SendShort(2);
            string fileName = safeName(poConnection.ReceiveText());
            if (poConnection.ReceiveShort() != 32)
            {
                recordError(piCommand, "No report file was sent for " + instanceName + ".");
                poConnection.SendShort(2);
                poConnection.Receive();
                return;
            }
            string folder = Path.Combine(msDataFolder, "archive", safeName(instanceName));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            bool replacing = File.Exists(path);
            string uploadPath = path + ".upload";
            poConnection.GetFile(uploadPath);
            poConnection.SendShort(33);
            poConnection.SendText("Received " + fileName + " (" + new FileInfo(uploadPath).Length + " bytes)");
            string problem = findInstance(instanceName, friendlyName) == null ? "Instance " + instanceName + " (" + friendlyName + ") is not served by this middleware."
                : piCommand == 52 && !startsWith(uploadPath, "%PDF") ? fileName + " is not a PDF file." : null;
            if (problem != null)
            {
                File.Delete(uploadPath);
                recordError(piCommand, problem);
                poConnection.SendText("BAD");
                return;
            }
            if (replacing)
            {
                File.Delete(path);
                recordWarning(piCommand, "Replaced the archived report " + fileName + " of " + instanceName + ".");
            }
            File.Move(uploadPath, path);
            poConnection.SendText("Archived " + fileName + " for " + instanceName);
            poConnection.SendText("DONE");
            poConnection.SendShort(176);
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
        class Connection
        {
            readonly TcpClient moClient;
            readonly NetworkStream moStream;
            readonly ProtocolChannel moChannel = new ProtocolChannel();

            public Connection(TcpClient poClient)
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
