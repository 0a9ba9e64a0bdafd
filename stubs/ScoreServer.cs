// Stand-in for the game's online score server, which nothing here provides: a small HTTP server on
// this machine's loopback at the port it is given (0: any free one), the board kept in memory.
// GET /?name=NAME&score=SCORE adds an entry; every answer is the place of the entry sent (0 when
// none was) on its first line, then the board best first, one NAME<TAB>SCORE a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ScoreServer
{
	public int port;
	TcpListener listener;
	List<KeyValuePair<string, int>> board = new List<KeyValuePair<string, int>>();

	public ScoreServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (true)
			using (TcpClient client = listener.AcceptTcpClient())
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				string request = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				string status = "200 OK";
				string body;
				try
				{
					body = Answer(request.Split(' ')[1]);
				}
				catch (Exception)
				{
					status = "400 Bad Request";
					body = "";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(bytes, 0, bytes.Length);
			}
	}

	string Answer(string path)
	{
		int place = 0;
		int query = path.IndexOf('?');
		if (query >= 0)
		{
			string name = null;
			int score = 0;
			foreach (string pair in path.Substring(query + 1).Split('&'))
			{
				string[] parts = pair.Split('=');
				if (parts[0] == "name")
					name = Uri.UnescapeDataString(parts[1]);
				else if (parts[0] == "score")
					score = int.Parse(parts[1]);
			}
			if (name != null)
			{
				place = board.FindIndex(entry => score > entry.Value);
				if (place < 0)
					place = board.Count;
				board.Insert(place, new KeyValuePair<string, int>(name, score));
				place++;
			}
		}
		StringBuilder text = new StringBuilder(place + "\n");
		foreach (KeyValuePair<string, int> entry in board)
			text.Append(entry.Key + "\t" + entry.Value + "\n");
		return text.ToString();
	}
}
