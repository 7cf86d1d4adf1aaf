// Stand-in for the MES SQL Server: runs MesDbServer on the given loopback port until the process is stopped (Ctrl+C).
using System;
using System.Text;
using System.Threading;

namespace MesDbStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono MesDbStandIn.exe PORT");
                return 2;
            }
            Console.OutputEncoding = new UTF8Encoding(false);
            MesDbServer server = new MesDbServer(port);
            server.Log = Console.Out;
            server.Start();
            Console.WriteLine("MES SQL Server stand-in listening on 127.0.0.1," + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
