/*
 * Tests the BelmeRix client against a Middleware server started in this process on 127.0.0.1. The
 * server serves a private copy of the stub data folder. One MiddlewareFixture serves the whole
 * test class, so every test uses the same server and the same work folder, and files written by
 * one test stay there for the tests after it. Plain requests return a TcpOperationError and leave
 * their answer in ResponseInt and ResponseString. Import and archive jobs run apart from the call
 * that starts them, so waitJob polls operationComplete before the tests read GoodImport,
 * GoodArchive or ProgressStatus.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.Embedded;
using MiddlewareServer;
using Xunit;

namespace Payroll.Tests
{
    public class MiddlewareFixture : IDisposable
    {
        /// <summary>
        /// Started on port 0 in the constructor, so the operating system picks a free port and the
        /// tests read the real one from Server.Port.
        /// </summary>
        public readonly Middleware Server = new Middleware();
        /// <summary>
        /// Data is the copied folder the server serves, and it sits inside Work. Work also holds
        /// every file the tests write, and it is the folder given to Connect.
        /// </summary>
        public readonly string Data, Work;

        public MiddlewareFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder holds Payroll.sln, so the loop
            // depends on that file sitting in some ancestor folder.
            while (!File.Exists(Path.Combine(root, "Payroll.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The "N" format gives 32 hex digits with no hyphens, so each fixture gets a new
            // folder of its own.
            Work = Path.Combine(Path.GetTempPath(), "belmerix-" + Guid.NewGuid().ToString("N"));
            Data = Path.Combine(Work, "data");
            // Copying keeps the server's writes away from the checked-in data. For example,
            // archived reports land under Data/archive rather than in the stub folder.
            copy(Path.Combine(root, "stubs", "MiddlewareServer", "data"), Data);
            Server.Start(0, Data);
        }

        /// <summary>
        /// Recursive copy. File.Copy is called without overwrite, which works here because the
        /// target folder is always new.
        /// </summary>
        static void copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            // Stops the server before the recursive delete removes the folder it serves.
            Server.Stop();
            Directory.Delete(Work, true);
        }
    }

    public class BelmeRixTests : IClassFixture<MiddlewareFixture>
    {
        readonly MiddlewareFixture mFixture;

        public BelmeRixTests(MiddlewareFixture poFixture)
        {
            mFixture = poFixture;
        }

        /// <summary>
        /// Asserting here makes a failed connection show up in the test that needed it.
        /// </summary>
        BelmeRix.BelmeRix connect()
        {
            BelmeRix.BelmeRix client = new BelmeRix.BelmeRix();
            Assert.Equal(TcpOperationError.Success, client.Connect("127.0.0.1", mFixture.Server.Port, mFixture.Work));
            return client;
        }

        /// <summary>
        /// With text, writes (or overwrites) the file. Without text, it only builds a path in Work,
        /// which may not exist; that form serves as a download target or as a missing file.
        /// </summary>
        string temp(string name, string text = null)
        {
            string path = Path.Combine(mFixture.Work, name);
            if (text != null)
                File.WriteAllText(path, text);
            return path;
        }

        //a job reports its end by its flags only: operationComplete is set once it has returned
        static void waitJob(BelmeRix.BelmeRix client, Func<TcpOperationError> start)
        {
            // Clears the test runner's synchronization context on this thread, so work the job
            // schedules from the current context does not go through it while this thread sleeps.
            SynchronizationContext.SetSynchronizationContext(null);
            Assert.Equal(TcpOperationError.Success, start());
            // Polls at most 400 times at 50 ms each, so it waits up to 20 seconds.
            for (int i = 0; i < 400 && !client.operationComplete; i++)
                Thread.Sleep(50);
            // A further 100 ms pause before the caller reads the job's counters and files.
            Thread.Sleep(100);
            // Fails here if the job did not finish within the polling limit.
            Assert.True(client.operationComplete);
        }

        [Fact]
        public void Disconnect_EndsTheConnection()
        {
            BelmeRix.BelmeRix client = connect();
            client.Disconnect();
            // After Disconnect, a request must fail and leave a message behind.
            Assert.NotEqual(TcpOperationError.Success, client.IsLicensed());
            Assert.NotEmpty(client.LastErrorMessage);
        }

        [Fact]
        public void IsLicensed_AnswersNotLicensed()
        {
            BelmeRix.BelmeRix client = connect();
            Assert.Equal(TcpOperationError.Success, client.IsLicensed());
            // ResponseInt and ResponseString carry the server's answer; this test checks the code
            // 162 and the text.
            Assert.Equal(162, client.ResponseInt);
            Assert.Contains("not authorised", client.ResponseString);
        }

        [Theory]
        [InlineData("2.3.9", 1)]
        public void IsSoftwareUpdateRequired_ComparesWithTheInstanceVersion(string version, int expected)
        {
            BelmeRix.BelmeRix client = connect();
            Assert.Equal(TcpOperationError.Success, client.IsSoftwareUpdateRequired("PAYROLL1", version));
            Assert.Equal(expected, client.ResponseInt);
        }

        [Fact]
        public void InstanceQueries_ListFromTheData_UnknownInstanceFailsAndIsTheLastError()
        {
            BelmeRix.BelmeRix client = connect();
            Assert.Equal(TcpOperationError.Success, client.GetMiddlewareInstances());
            Assert.Contains("PAYROLL2", client.ResponseString);
            Assert.Equal(TcpOperationError.Success, client.GetInstanceUsers("PAYROLL1", "Payroll One"));
            Assert.Contains("<User>bob</User>", client.ResponseString);
            // An empty second argument is accepted. The second assertion shows that PAYROLL2's
            // feature list has no Archive entry.
            Assert.Equal(TcpOperationError.Success, client.GetInstanceFeatures("PAYROLL2", ""));
            Assert.Contains("<Feature>Import</Feature>", client.ResponseString);
            Assert.DoesNotContain("Archive", client.ResponseString);
            Assert.Equal(TcpOperationError.Success, client.GetInstanceFilters("PAYROLL1", ""));
            Assert.Contains("PayPeriod", client.ResponseString);
            // An unknown instance fails with its own code. GetLastError itself then succeeds and
            // puts the server's last error, code 163, in ResponseInt, and a text naming the
            // instance in ResponseString.
            Assert.Equal(TcpOperationError.GetInstanceFiltersFailed, client.GetInstanceFilters("PAYROLL9", ""));
            Assert.Equal(TcpOperationError.Success, client.GetLastError());
            Assert.Equal(163, client.ResponseInt);
            Assert.Contains("PAYROLL9", client.ResponseString);
        }

        [Fact]
        public void ArchivedReports_QueryAndOpen_MissingReportIsFileNotFound()
        {
            BelmeRix.BelmeRix client = connect();
            // The query is XML with a wildcard FileName, and the answer lists matches by
            // ArchiveID.
            Assert.Equal(TcpOperationError.Success, client.QueryArchivedReports("PAYROLL1", "Payroll One", "<Query FileName=\"payslips*\"/>"));
            Assert.Contains("ArchiveID=\"payslips-2024-06\"", client.ResponseString);
            // A query that is not XML is reported as ArchiveSearchFailure, not as Success with an
            // empty list.
            Assert.Equal(TcpOperationError.ArchiveSearchFailure, client.QueryArchivedReports("PAYROLL1", "", "not xml"));
            string dest = temp("open.pdf");
            Assert.Equal(TcpOperationError.Success, client.OpenArchivedReport("PAYROLL1", "Payroll One", "payslips-2024-06", "payslips-2024-06.pdf", dest, "2024-06-30"));
            Assert.Equal(File.ReadAllText(Path.Combine(mFixture.Data, "archive", "PAYROLL1", "payslips-2024-06.pdf")), File.ReadAllText(dest));
            Assert.Equal(TcpOperationError.FileNotFound, client.OpenArchivedReport("PAYROLL1", "", "x", "x.pdf", dest, ""));
            // A target in a folder that does not exist must fail. The IsLicensed call that follows
            // shows the same client can still make requests afterwards.
            Assert.NotEqual(TcpOperationError.Success, client.OpenArchivedReport("PAYROLL1", "Payroll One", "payslips-2024-06", "payslips-2024-06.pdf", Path.Combine(mFixture.Work, "missing", "open.pdf"), "2024-06-30"));
            Assert.Equal(TcpOperationError.Success, client.IsLicensed());
        }

        [Fact]
        public void GetWebPortalPDF_BothOverloads()
        {
            BelmeRix.BelmeRix client = connect();
            // Both overloads write to the given path. The assertions below show that only the
            // overload taking an instance puts "PAYROLL1" in the result.
            Assert.Equal(TcpOperationError.Success, client.GetWebPortalPDF("1001", temp("w1.pdf"), "Payslip"));
            Assert.Equal(TcpOperationError.Success, client.GetWebPortalPDF("1001", temp("w2.pdf"), "Payslip", "PAYROLL1"));
            Assert.DoesNotContain("PAYROLL1", File.ReadAllText(temp("w1.pdf")));
            Assert.Contains("PAYROLL1", File.ReadAllText(temp("w2.pdf")));
            // An unknown employee id gives FileNotFound.
            Assert.Equal(TcpOperationError.FileNotFound, client.GetWebPortalPDF("9", temp("w3.pdf"), "Payslip", "PAYROLL1"));
            Assert.NotEqual(TcpOperationError.Success, client.GetWebPortalPDF("1001", Path.Combine(mFixture.Work, "missing", "w1.pdf"), "Payslip"));
            Assert.NotEqual(TcpOperationError.Success, client.GetWebPortalPDF("1001", Path.Combine(mFixture.Work, "missing", "w2.pdf"), "Payslip", "PAYROLL1"));
        }

        [Fact]
        public void UpdateDownloads_WriteTheInstanceFiles()
        {
            string dir = Path.Combine(mFixture.Work, "updates");
            Directory.CreateDirectory(dir);
            // Each download uses a newly connected client, and each writes its file into dir under
            // the name the server gives it.
            Assert.Equal(TcpOperationError.Success, connect().GetTemplateUpdates("PAYROLL1", "<Manifest/>", dir));
            Assert.Equal(TcpOperationError.Success, connect().GetCustomUpdates("PAYROLL1", "<Manifest/>", dir));
            Assert.Equal(TcpOperationError.Success, connect().GetClientEventUpdates("PAYROLL1", "<Manifest/>", dir));
            Assert.Equal(TcpOperationError.Success, connect().GetSoftwareUpdate("PAYROLL1", dir));
            // Asks for a file by a HostToNetwork value and a chosen target path. The check on
            // other.dll shows this value gives the same content as GetCustomUpdates.
            Assert.Equal(TcpOperationError.Success, connect().GetFileFromMiddleware(ProtocolConstants.HostToNetworkValues.HostToNetwork28, "PAYROLL1", "", Path.Combine(dir, "other.dll")));
            // The four names are the files that the four calls above are expected to write, each
            // matching its copy under the data folder.
            foreach (string name in new[] { "returnupdates.zip", "returncustom.dll", "events.zip", "setup.exe" })
                Assert.Equal(File.ReadAllText(Path.Combine(mFixture.Data, "updates", "PAYROLL1", name)), File.ReadAllText(Path.Combine(dir, name)));
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "returncustom.dll")), File.ReadAllText(Path.Combine(dir, "other.dll")));
            // PAYROLL2 has no software update in the data, so the call gives FileNotFound.
            Assert.Equal(TcpOperationError.FileNotFound, connect().GetSoftwareUpdate("PAYROLL2", dir));
            string missing = Path.Combine(mFixture.Work, "missing");
            Assert.NotEqual(TcpOperationError.Success, connect().GetSoftwareUpdate("PAYROLL1", missing));
            Assert.NotEqual(TcpOperationError.Success, connect().GetTemplateUpdates("PAYROLL1", "<Manifest/>", missing));
        }

        [Fact]
        public void ImportData_DownloadsTheResult()
        {
            BelmeRix.BelmeRix client = connect();
            // The upload has an empty line between its two records.
            string upload = temp("upload.csv", "emp1,100\n\nemp2,200\n"), download = temp("download.csv");
            waitJob(client, () => client.ImportData("PAYROLL1", "Payroll One", "12", upload, download));
            // GoodImport is 1 after a job that succeeds and 2 after the failing jobs in the next
            // test.
            Assert.Equal(1, client.GoodImport);
            // The downloaded result's third line ([2]) is "2,emp2,200", which numbers emp2 as the
            // second record.
            Assert.Equal("2,emp2,200", File.ReadAllLines(download)[2]);
        }

        [Fact]
        public void ImportData_BadRequestOrMissingFile_Fails()
        {
            BelmeRix.BelmeRix client = connect();
            // "many" in the count position is not a number. The job still starts with Success, and
            // the failure only shows through GoodImport and the server's last error.
            waitJob(client, () => client.ImportData("PAYROLL1", "", "many", temp("u.csv", "a\n"), temp("d.csv")));
            Assert.Equal(2, client.GoodImport);
            Assert.Equal(TcpOperationError.Success, client.GetLastError());
            Assert.Contains("'many' is not a number", client.ResponseString);
            // A missing upload file is reported through ProgressStatus. The same client is reused
            // after the earlier failed job.
            waitJob(client, () => client.ImportData("PAYROLL1", "", "1", temp("missing.csv"), temp("d.csv")));
            Assert.Equal(2, client.GoodImport);
            Assert.Equal("File not found", client.ProgressStatus);
        }

        [Fact]
        public void ArchiveInspection_KeepsTheReport_ThenItCanBeQueried()
        {
            BelmeRix.BelmeRix client = connect();
            temp("june.rpt", "report");
            // ArchiveInspection takes a folder and a file name and puts a copy of the report in
            // the instance's archive. Because the fixture is shared, the report stays there for
            // later tests in the class.
            waitJob(client, () => client.ArchiveInspection("PAYROLL1", "Payroll One", "<Licence/>", mFixture.Work, "june.rpt"));
            Assert.Equal(1, client.GoodArchive);
            Assert.Equal("report", File.ReadAllText(Path.Combine(mFixture.Data, "archive", "PAYROLL1", "june.rpt")));
            // The kept report is then found by an ordinary archive query.
            Assert.Equal(TcpOperationError.Success, client.QueryArchivedReports("PAYROLL1", "", "<Query FileName=\"*.rpt\"/>"));
            Assert.Contains("june.rpt", client.ResponseString);
            waitJob(client, () => client.ArchiveInspection("PAYROLL1", "", "", mFixture.Work, "absent.rpt"));
            Assert.Equal(2, client.GoodArchive);
            Assert.Equal("File not found", client.ProgressStatus);
        }

        [Fact]
        public void ArchiveInspectionPDF_AcceptsOnlyPDF()
        {
            BelmeRix.BelmeRix client = connect();
            // The two files are told apart by content alone, since both names end in .pdf.
            temp("ok.pdf", "%PDF-1.4 x");
            temp("no.pdf", "plain text");
            waitJob(client, () => client.ArchiveInspectionPDF("PAYROLL1", "", "", mFixture.Work, "ok.pdf"));
            Assert.Equal(1, client.GoodArchive);
            Assert.True(File.Exists(Path.Combine(mFixture.Data, "archive", "PAYROLL1", "ok.pdf")));
            waitJob(client, () => client.ArchiveInspectionPDF("PAYROLL1", "", "", mFixture.Work, "no.pdf"));
            Assert.Equal(2, client.GoodArchive);
            Assert.False(File.Exists(Path.Combine(mFixture.Data, "archive", "PAYROLL1", "no.pdf")));
            Assert.Equal(TcpOperationError.Success, client.GetLastError());
            // After the rejected file, the server's last error code is 52.
            Assert.Equal(52, client.ResponseInt);
        }

        [Fact]
        public void GetFileSize_ExistingAndMissing()
        {
            // GetFileSize needs no connection. For a missing file it returns 0 and sets
            // LastErrorMessage.
            BelmeRix.BelmeRix client = new BelmeRix.BelmeRix();
            Assert.Equal(5, client.GetFileSize(temp("five.txt", "12345")));
            Assert.Equal(0, client.GetFileSize(temp("none.txt")));
            Assert.Equal("File not found", client.LastErrorMessage);
        }

        [Fact]
        public void Connect_NothingListening_IsAnError()
        {
            // Binding to port 0 and stopping at once gives a port that nothing listens on when
            // Connect runs.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            BelmeRix.BelmeRix client = new BelmeRix.BelmeRix();
            // A refused connection is reported as ServerTimedOut, with a message naming the host.
            Assert.Equal(TcpOperationError.ServerTimedOut, client.Connect("127.0.0.1", port, mFixture.Work));
            Assert.Contains("127.0.0.1", client.LastErrorMessage);
        }

        [Fact]
        public void Connect_SilentServer_TimesOutAfterTheIniTimeout()
        {
            string dir = Path.Combine(mFixture.Work, "ini");
            Directory.CreateDirectory(dir);
            // The ini goes into its own folder, which is then passed as Connect's third argument,
            // so SocketTimeout=300 applies only to this client.
            File.WriteAllText(Path.Combine(dir, "NordaBex.ini"), "[Sockets]\nSocketTimeout=300\nSocketBufferSize=8192\n");
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            // The listener accepts connections into its backlog but never reads or writes, so the
            // client connects and then gets no answer.
            silent.Start();
            try
            {
                BelmeRix.BelmeRix client = new BelmeRix.BelmeRix();
                DateTime started = DateTime.Now;
                Assert.Equal(TcpOperationError.QueueFull, client.Connect("127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port, dir));
                // Returning within 5 seconds shows that the ini timeout was used rather than a
                // longer one.
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(5));
            }
            finally
            {
                // Stops the listener even when an assertion fails.
                silent.Stop();
            }
        }

        [Fact]
        public void OpenArchivedReport_DestinationThatCannotBeWritten_Fails()
        {
            BelmeRix.BelmeRix client = connect();
            string dest = Path.Combine(mFixture.Work, "no-such-folder", "open.pdf");
            Assert.NotEqual(TcpOperationError.Success, client.OpenArchivedReport("PAYROLL1", "Payroll One", "payslips-2024-06", "payslips-2024-06.pdf", dest, "2024-06-30"));
        }
    }
}
