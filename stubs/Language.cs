// Stand-in for the localisation package that game.cs calls. It holds the current language's code
// and looks keys up in that language's text file, Resources/Languages/<code>.txt (KEY=text lines).
using System;
using System.Collections.Generic;
using System.IO;

public static class Language {
	static string current;
	static Dictionary<string, string> texts = new Dictionary<string, string>();

	public static bool Selected {
		get { return current != null; }
	}

	public static void SwitchLanguage(string code) {
		current = code;
		texts.Clear();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", code + ".txt")))
			texts[line.Split('=')[0]] = line.Substring(line.IndexOf('=') + 1);
	}

	public static string getCurrentLanguage() {
		return current;
	}

	public static string Get(string key) {
		return texts[key];
	}
}
