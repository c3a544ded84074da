// Stand-in for the game's server and CDN: the console entry. Serves http://127.0.0.1:PORT/ until stopped
// (PORT: the first argument, else GAME_SERVER_PORT, else 18080). Lines on standard input change how it answers:
// `down` (the port refuses connections; the accounts stay), `up`, `broken` / `error` (see GameServer.fault), `ok`;
// `notice [always] IMAGE-URL [LINK]` posts a lobby notice (Replies.PostNotice); `lowest VERSION [UPDATE-URL]` sets the
// lowest client version accepted (Replies.SetLowestVersion).
using System;
using System.Threading;

public static class GameServerProgram
{
	public static void Main(string[] args)
	{
		string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		int port = string.IsNullOrEmpty(setting) ? 18080 : int.Parse(setting);
		using (GameServer server = GameServer.Start(port))
		{
			Console.WriteLine("game server on " + server.url + " (cdn: " + server.url + "cdn)");
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				switch (line.Trim())
				{
					case "down": server.Down(); break;
					case "up": server.Up(); break;
					case "broken": case "error": server.fault = line.Trim(); break;
					case "ok": server.fault = null; break;
					default:
						string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
						int at = words.Length > 1 && words[1] == "always" ? 2 : 1;   // where the image's address stands
						if (words.Length > at && words[0] == "notice")
							server.replies.PostNotice(words[at], words.Length > at + 1 ? words[at + 1] : null, at == 2);
						else if (words.Length > 1 && words[0] == "lowest")
							server.replies.SetLowestVersion(words[1], words.Length > 2 ? words[2] : null);
						break;
				}
				Console.WriteLine("[GameServer] " + line.Trim());
			}
			stop.WaitOne();
		}
	}
}
