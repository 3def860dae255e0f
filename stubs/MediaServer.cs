// Stand-in for the media servers behind http://media.example/ and http://media.wordgame.example/
// (StartScene's cards), both served from one folder (word audio and pictures, letter
// sounds, ad pictures). A small HTTP server on 127.0.0.1 that serves the files of a folder by URL
// path: EK_MEDIA_DIR, or else the "media" folder copied beside this assembly (from stubs/media).
// The game's URLs stay as written: the host sets http_proxy=http://127.0.0.1:<port> before any
// HTTP use, so requests reach it in absolute form ("GET http://media.example/x HTTP/1.1");
// origin-form ("GET /x HTTP/1.1") is served too. Missing files get 404; CONNECT, other methods
// and other hosts get 502.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class MediaServer
{
	static TcpListener listener;
	static readonly object gate = new object();

	// Starts the server once (later calls return the same port) and returns its port.
	public static int start()
	{
		lock (gate) {
			if (listener == null) {
				listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				Task.Run(acceptLoop);
			}
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}
	}

	public static string getFolder()
	{
		string dir = Environment.GetEnvironmentVariable("EK_MEDIA_DIR");
		if (string.IsNullOrEmpty(dir)) {
			dir = Path.Combine(Path.GetDirectoryName(typeof(MediaServer).Assembly.Location), "media");
		}
		return dir;
	}

	static async Task acceptLoop()
	{
		while (true) {
			TcpClient client = await listener.AcceptTcpClientAsync();
			_ = Task.Run(() => answer(client));
		}
	}

	static void answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream()) {
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			string line;
			while (!string.IsNullOrEmpty(line = reader.ReadLine())) {
			}
			string status = "502 Bad Gateway";
			byte[] body = new byte[0];
			if (request.Length == 3 && request[0] == "GET") {
				Uri uri = new Uri(new Uri("http://media.example/"), request[1]);
				if (uri.Host == "media.example" || uri.Host == "media.wordgame.example") {
					string file = Path.Combine(getFolder(), Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
					if (File.Exists(file)) {
						status = "200 OK";
						body = File.ReadAllBytes(file);
					} else {
						status = "404 Not Found";
					}
				}
			}
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
