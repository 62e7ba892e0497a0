/*
 * Runs a tiny HTTP server on a free loopback port that answers each connection with one fixed
 * status and body and then closes it. While it lives, http_proxy points at it, so the WWW stub,
 * which reads that variable on each request, sends its GETs here. Dispose stops the listener,
 * which ends the serving thread, and restores the previous proxy value.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Game.Tests
{
	/// <summary>A small HTTP server on 127.0.0.1 that answers every request with one status and
	/// body; while it runs, the proxy variable http_proxy points the engine's WWW at it.</summary>
	public sealed class DateServer : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
		/// http_proxy is set.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly string oldProxy = Environment.GetEnvironmentVariable("http_proxy");
		readonly string status, body;
		public int served;
		public string lastRequest;

		public DateServer(string body, string status = "200 OK")
		{
			this.body = body;
			this.status = status;
			listener.Start();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					using (TcpClient client = listener.AcceptTcpClient())
					using (NetworkStream stream = client.GetStream())
					{
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						string request = reader.ReadLine();
						// Skips the headers up to the blank line; any request body is never read.
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }
						byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
						stream.Write(answer, 0, answer.Length);
						// Set only after the answer is written; through a proxy the request line
						// carries the full URL.
						lastRequest = request;
						served++;
					}
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		public void Dispose()
		{
			listener.Stop();
			Environment.SetEnvironmentVariable("http_proxy", oldProxy);
		}
	}
}
