// Stand-in for the download hosts (downloads.example, updates.example), which can't be reached
// here. A small HTTP server on 127.0.0.1 that the program reaches as its proxy: each GET is
// answered with the file at the URL's path under the folder it is given, with its Content-Length,
// and 404 where there is no such file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class DownloadServer
{
    // DownloadServer.exe FOLDER PORT
    public static void Main(string[] args)
    {
        Start(args[0], int.Parse(args[1]));
        Console.WriteLine("Serving " + args[0] + " on 127.0.0.1:" + args[1]);
        Thread.Sleep(Timeout.Infinite);
    }

    // Listens on the port (0 takes a free one) and returns the listener; the port is in LocalEndpoint.
    public static TcpListener Start(string folder, int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Answer(client, folder)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Answer(TcpClient client, string folder)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string target = reader.ReadLine().Split(' ')[1];
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                // A proxy request names the whole URL; a direct one only its path.
                string path = Uri.UnescapeDataString(new Uri(new Uri("http://localhost/"), target).AbsolutePath);
                string file = Path.Combine(folder, path.TrimStart('/'));
                byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                string status = File.Exists(file) ? "200 OK" : "404 Not Found";
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
            catch (IOException)
            {
                // The program closes its status check before reading the body.
            }
        }
    }
}
