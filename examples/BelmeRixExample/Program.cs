/*
 * Example of the BelmeRix client: connects to a middleware server, runs one call and prints its results.
 * Usage: BelmeRixExample.exe <host> <port> <call> [arguments of the call...]
 * */

using System;
using System.Linq;
using System.Net;
using System.Threading;
using App.Embedded;

namespace BelmeRixExample
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: BelmeRixExample.exe <host> <port> <call> [arguments...]");
                return 2;
            }
            BelmeRix.BelmeRix client = new BelmeRix.BelmeRix();
            // The port must parse as an int, or int.Parse throws before any connection is tried;
            // the current working directory is passed as the client's third argument.
            TcpOperationError result = client.Connect(args[0], int.Parse(args[1]), Environment.CurrentDirectory);
            Console.WriteLine("Connect: " + result);
            // Exit codes: 2 for bad usage or an unknown call name, 1 when Connect does not return
            // Success, and 0 in every other case, even when the chosen call itself returns an
            // error.
            if (result != TcpOperationError.Success)
            {
                Console.WriteLine("LastErrorMessage: " + client.LastErrorMessage);
                return 1;
            }
            // Six empty strings are appended after the call's own arguments, so callArgs[0] to
            // callArgs[5] always exist. For example, "host 5000 GetInstanceUsers u1" gives
            // callArgs of "u1" followed by six empty strings, so GetInstanceUsers receives "u1"
            // and "".
            string[] callArgs = args.Skip(3).Concat(Enumerable.Repeat(string.Empty, 6)).ToArray();
            bool job = false;
            switch (args[2])
            {
                // Disconnect, and GetFileSize further down, leave result unchanged, so the line
                // printed after the switch shows Connect's Success.
                case "Disconnect": client.Disconnect(); break;
                case "IsLicensed": result = client.IsLicensed(); break;
                case "IsSoftwareUpdateRequired": result = client.IsSoftwareUpdateRequired(callArgs[0], callArgs[1]); break;
                case "GetMiddlewareInstances": result = client.GetMiddlewareInstances(); break;
                case "GetInstanceUsers": result = client.GetInstanceUsers(callArgs[0], callArgs[1]); break;
                case "GetInstanceFeatures": result = client.GetInstanceFeatures(callArgs[0], callArgs[1]); break;
                case "GetInstanceFilters": result = client.GetInstanceFilters(callArgs[0], callArgs[1]); break;
                case "QueryArchivedReports": result = client.QueryArchivedReports(callArgs[0], callArgs[1], callArgs[2]); break;
                case "OpenArchivedReport": result = client.OpenArchivedReport(callArgs[0], callArgs[1], callArgs[2], callArgs[3], callArgs[4], callArgs[5]); break;
                case "GetWebPortalPDF":
                    // The test is on args, not callArgs, because the padded callArgs always has at
                    // least six entries. args.Length > 6 means at least four call arguments were
                    // given after host, port and call, which selects the four-argument overload.
                    result = args.Length > 6 ? client.GetWebPortalPDF(callArgs[0], callArgs[1], callArgs[2], callArgs[3]) : client.GetWebPortalPDF(callArgs[0], callArgs[1], callArgs[2]);
                    break;
                case "GetTemplateUpdates": result = client.GetTemplateUpdates(callArgs[0], callArgs[1], callArgs[2]); break;
                case "GetCustomUpdates": result = client.GetCustomUpdates(callArgs[0], callArgs[1], callArgs[2]); break;
                case "GetClientEventUpdates": result = client.GetClientEventUpdates(callArgs[0], callArgs[1], callArgs[2]); break;
                case "GetFileFromMiddleware":
                    // The first argument is parsed as a short and byte-swapped to network order.
                    // On a little-endian machine 1 becomes 256. An omitted argument is an empty
                    // string, and short.Parse throws on it.
                    result = client.GetFileFromMiddleware(IPAddress.HostToNetworkOrder(short.Parse(callArgs[0])), callArgs[1], callArgs[2], callArgs[3]);
                    break;
                case "GetSoftwareUpdate": result = client.GetSoftwareUpdate(callArgs[0], callArgs[1]); break;
                case "GetLastError": result = client.GetLastError(); break;
                case "GetLastWarnings": result = client.GetLastWarnings(); break;
                case "GetFileSize": Console.WriteLine("GetFileSize: " + client.GetFileSize(callArgs[0])); break;
                // Only the three job calls set job, so only they wait for completion and print the
                // import and archive flags and the progress below.
                case "ImportData": result = client.ImportData(callArgs[0], callArgs[1], callArgs[2], callArgs[3], callArgs[4]); job = true; break;
                case "ArchiveInspection": result = client.ArchiveInspection(callArgs[0], callArgs[1], callArgs[2], callArgs[3], callArgs[4]); job = true; break;
                case "ArchiveInspectionPDF": result = client.ArchiveInspectionPDF(callArgs[0], callArgs[1], callArgs[2], callArgs[3], callArgs[4]); job = true; break;
                default:
                    Console.Error.WriteLine("Unknown call " + args[2]);
                    return 2;
            }
            Console.WriteLine(args[2] + ": " + result);
            if (job)
            {
                //the job runs in the background: operationComplete is set once it has returned
                while (!client.operationComplete)
                    Thread.Sleep(50);
                Thread.Sleep(100);
                Console.WriteLine("GoodImport: " + client.GoodImport + "  GoodArchive: " + client.GoodArchive);
                Console.WriteLine("PercentProgress: " + client.PercentProgress + "  ProgressStatus: " + client.ProgressStatus);
            }
            // These response fields and LastErrorMessage are printed for every call that reaches
            // this point, job or not.
            Console.WriteLine("ResponseInt: " + client.ResponseInt);
            Console.WriteLine("ResponseString: " + client.ResponseString);
            Console.WriteLine("LastErrorMessage: " + client.LastErrorMessage);
            client.Dispose();
            return 0;
        }
    }
}
