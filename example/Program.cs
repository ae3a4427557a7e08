// The host's part that Unity plays for the game: dotnet run --project example -- LEVEL, then input lines on standard input.
using System;

public static class Program {

	public static void Main (string[] args) {
		Host.Load (args.Length > 0 ? args[0] : "PlayingScene");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (Host.Run (line));
		}
	}
}
