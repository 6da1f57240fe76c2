/* Starts the stand-in services: services.exe [data folder] [prefix]. */
using System;
using System.Threading;

namespace Cube.Services.StandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var folder = args.Length > 0 ? args[0] : "data";
            var prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8760/";
            new StandInServer(prefix, folder).Start();
            Console.WriteLine($"Serving {prefix} from {folder}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
