// Stand-in for the analytics service that game.cs calls: each event hit is printed, one line each.
using System;

public class Analytics {
	public static Analytics gua = new Analytics();

	public void sendEventHit(string category, string action, string label, int value) {
		Console.WriteLine("Analytics: " + category + " | " + action + " | " + label + " | " + value);
	}
}
