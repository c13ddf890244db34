/*
 * Stands in for the middleware server that BelmeRix talks to: starts it on 127.0.0.1.
 * Usage: MiddlewareServer.exe <port> <data folder>
 * */

using System;
using System.Threading;

namespace MiddlewareServer
{
    class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: MiddlewareServer.exe <port> <data folder>");
                return 2;
            }
            Middleware middleware = new Middleware();
            middleware.Start(port, args[1]);
            Console.WriteLine("Middleware stand-in listening on 127.0.0.1:" + middleware.Port + ", data folder " + args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
