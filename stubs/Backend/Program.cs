// The plain stand-in for the TORDALOR backend, its login frame and the local AD backend: not the real service.
// Usage: Backend.exe <address, such as http://127.0.0.1:8460/> [data file, backend-data.json beside it by default]
using System;
using System.IO;
using System.Threading;

namespace TORDALOR.Stubs.Backend
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Backend.exe <address, such as http://127.0.0.1:8460/> [data file]");
                return 2;
            }
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backend-data.json");
            using (var host = new BackendHost(BackendData.Load(dataFile), args[0]))
            {
                host.Start();
                Console.WriteLine("TORDALOR stand-in backend listening on " + args[0] + " (Ctrl-C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
