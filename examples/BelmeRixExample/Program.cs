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
            TcpOperationError result = client.Connect(args[0], int.Parse(args[1]), Environment.CurrentDirectory);
            Console.WriteLine("Connect: " + result);
            if (result != TcpOperationError.Success)
            {
                Console.WriteLine("LastErrorMessage: " + client.LastErrorMessage);
                return 1;
            }
            string[] a = args.Skip(3).Concat(Enumerable.Repeat(string.Empty, 6)).ToArray();
            bool job = false;
            switch (args[2])
            {
                case "Disconnect": client.Disconnect(); break;
                case "IsLicensed": result = client.IsLicensed(); break;
                case "IsSoftwareUpdateRequired": result = client.IsSoftwareUpdateRequired(a[0], a[1]); break;
                case "GetMiddlewareInstances": result = client.GetMiddlewareInstances(); break;
                case "GetInstanceUsers": result = client.GetInstanceUsers(a[0], a[1]); break;
                case "GetInstanceFeatures": result = client.GetInstanceFeatures(a[0], a[1]); break;
                case "GetInstanceFilters": result = client.GetInstanceFilters(a[0], a[1]); break;
                case "QueryArchivedReports": result = client.QueryArchivedReports(a[0], a[1], a[2]); break;
                case "OpenArchivedReport": result = client.OpenArchivedReport(a[0], a[1], a[2], a[3], a[4], a[5]); break;
                case "GetWebPortalPDF":
                    result = args.Length > 6 ? client.GetWebPortalPDF(a[0], a[1], a[2], a[3]) : client.GetWebPortalPDF(a[0], a[1], a[2]);
                    break;
                case "GetTemplateUpdates": result = client.GetTemplateUpdates(a[0], a[1], a[2]); break;
                case "GetCustomUpdates": result = client.GetCustomUpdates(a[0], a[1], a[2]); break;
                case "GetClientEventUpdates": result = client.GetClientEventUpdates(a[0], a[1], a[2]); break;
                case "GetFileFromMiddleware":
                    result = client.GetFileFromMiddleware(IPAddress.HostToNetworkOrder(short.Parse(a[0])), a[1], a[2], a[3]);
                    break;
                case "GetSoftwareUpdate": result = client.GetSoftwareUpdate(a[0], a[1]); break;
                case "GetLastError": result = client.GetLastError(); break;
                case "GetLastWarnings": result = client.GetLastWarnings(); break;
                case "GetFileSize": Console.WriteLine("GetFileSize: " + client.GetFileSize(a[0])); break;
                case "ImportData": result = client.ImportData(a[0], a[1], a[2], a[3], a[4]); job = true; break;
                case "ArchiveInspection": result = client.ArchiveInspection(a[0], a[1], a[2], a[3], a[4]); job = true; break;
                case "ArchiveInspectionPDF": result = client.ArchiveInspectionPDF(a[0], a[1], a[2], a[3], a[4]); job = true; break;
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
            Console.WriteLine("ResponseInt: " + client.ResponseInt);
            Console.WriteLine("ResponseString: " + client.ResponseString);
            Console.WriteLine("LastErrorMessage: " + client.LastErrorMessage);
            client.Dispose();
            return 0;
        }
    }
}
