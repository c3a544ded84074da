// Stand-in for the game's server and CDN: the console entry. Serves http://127.0.0.1:PORT/ until stopped
// (PORT: the first argument, else GAME_SERVER_PORT, else 18080). Lines on standard input change how it answers:
// `down` (the port refuses connections; the accounts stay), `up`, `broken` / `error` (see GameServer.fault), `ok`.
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
				}
				Console.WriteLine("[GameServer] " + line.Trim());
			}
			stop.WaitOne();
		}
	}
}
