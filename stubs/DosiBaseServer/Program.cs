// Stand-in for the DosiBase server, which can't be had here. It hands out the SQL port and the
// database name given on its command line; as a licence server it always refuses the edition,
// so Version and VersionNet are always empty.
// Usage: DosiBaseServer.exe <listenPort> <sqlPort> <database>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DosiBaseServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[0]));
            listener.Start();
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    var writer = new StreamWriter(stream);
                    if (reader.ReadLine() == "PARAMS")
                        writer.Write("SQLPort=" + args[1] + "\nDataBase=" + args[2] + "\nVersion=\nVersionNet=\n");
                    writer.Flush();
                }
            }
        }
    }
}
