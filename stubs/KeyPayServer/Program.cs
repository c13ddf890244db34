// Stands in for the payroll service's HTTP API: a console host for ApiServer on 127.0.0.1.
using System;
using System.Threading;

namespace KeyPayServer
{
    internal static class Program
    {
        /// <summary>KeyPayServer.exe &lt;port&gt; &lt;data.json&gt; [apiKey]; runs until Ctrl+C.</summary>
        private static int Main(string[] args)
        {
            int iPort;
            if (args.Length < 2 || !int.TryParse(args[0], out iPort))
            {
                Console.Error.WriteLine("Usage: KeyPayServer.exe <port> <data.json> [apiKey]");
                return 2;
            }

            ApiServer server = new ApiServer();
            server.Start(iPort, args[1], args.Length > 2 ? args[2] : ApiServer.DefaultApiKey);
            Console.WriteLine("Payroll service stand-in listening on " + server.BaseUrl);

            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
            stopped.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
