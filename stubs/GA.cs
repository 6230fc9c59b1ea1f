// Stand-in for the game-analytics package that game.cs calls: each quality event is printed.
using System;

public static class GA {
	public static class API {
		public static class Quality {
			public static void NewEvent(string eventName, int x, int y, int z) {
				Console.WriteLine("GA quality event: " + eventName + " (" + x + ", " + y + ", " + z + ")");
			}
		}
	}
}
