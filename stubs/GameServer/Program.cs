// Stand-in for the game's server: the RPC endpoint that the client's Client posts its calls to. It
// answers every method the client calls from one in-memory player and a game-data file, doing the
// plain minimum for each; it is not a rebuild of the real server's rules.
using System;
using System.IO;
using System.Threading;

/// <summary>
/// Starts the stand-in: GameServer PORT [DATA_FILE]. It listens on 127.0.0.1:PORT until the
/// process is stopped; the data file defaults to the GameData.json beside the program.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int port = int.Parse(args[0]);
		string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "GameData.json");
		GameServer server = new GameServer(dataFile);
		server.Start(port);
		System.Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ with " + dataFile);
		Thread.Sleep(Timeout.Infinite);
	}
}
