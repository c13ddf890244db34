// Stands in for the payroll service's HTTP API: a console host for ApiServer on 127.0.0.1.
using System;
using System.Threading;

namespace KeyPayServer
{
    internal static class Program
    {
        /// <summary>KeyPayServer.exe &lt;port&gt; &lt;data.json&gt; [apiKey]; serves until the process is ended.</summary>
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

            // Serves until the process is ended (Ctrl+C or kill).
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
