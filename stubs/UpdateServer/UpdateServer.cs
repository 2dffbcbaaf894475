// STAND-IN for the maker's download server, whose listing pages the update check reads
// (Form1.updatesToolStripMenuItem1_Click). The program reaches it as its HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so the address in the code stays as it is. The path of each
// request is looked up under a folder: a folder is answered with a listing page, a link per file
// or folder in it; anything else with 404. See README, "The update server".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn
{
    public class UpdateServer : IDisposable
    {
        readonly TcpListener listener;
        readonly string root;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Serves the folder root on 127.0.0.1:port (0 takes a free port).</summary>
        public UpdateServer(string root, int port = 0)
        {
            this.root = Path.GetFullPath(root);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "update server" }.Start();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One request a connection. The page ends where the connection closes (no length given):
        /// Mono frees a connection whose response is never closed only then, and the update check
        /// closes none of its responses.
        /// </summary>
        void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string request = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string[] parts = request.Split(' ');
                string path = parts.Length > 1 ? parts[1] : "/";
                // A request to a proxy names the whole URL; only its path counts here.
                if (path.Contains("://")) path = new Uri(path).AbsolutePath;
                string dir = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).Trim('/')));
                Console.WriteLine("update server: " + request);
                string status = "200 OK", body;
                if (dir.StartsWith(root) && Directory.Exists(dir))
                    body = Listing(path, dir);
                else
                {
                    status = "404 Not Found";
                    body = "<html><body><h1>Not Found</h1></body></html>\n";
                }
                byte[] page = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/html\r\nConnection: close\r\n\r\n" + body);
                stream.Write(page, 0, page.Length);
            }
        }

        /// <summary>A directory listing page, as a web server writes one.</summary>
        static string Listing(string path, string dir)
        {
            var page = new StringBuilder("<html><head><title>Index of " + path + "</title></head><body>\n<h1>Index of " + path +
                "</h1>\n<a href=\"../\">Parent Directory</a><br>\n");
            foreach (string name in Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal))
                page.Append("<a href=\"" + name + "/\">" + name + "/</a><br>\n");
            foreach (string name in Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal))
                page.Append("<a href=\"" + name + "\">" + name + "</a><br>\n");
            return page.Append("</body></html>\n").ToString();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>UpdateServer.exe [port [folder]]: by default port 8642 and the sample, stubs/UpdateServer/listing.</summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "listing"));
            using (var server = new UpdateServer(folder, port))
            {
                Console.WriteLine("Update server on 127.0.0.1:" + server.Port + ", listing " + folder +
                    ". Start the program with http_proxy=http://127.0.0.1:" + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
