// The start: a console program that plays the Unity engine's part for src/game.cs. It builds the
// scene's objects, runs the frames in Unity's order with the player's clicks and keys from standard
// input, and prints what each screen draws.
using System;
using UnityEngine;

public class Host {
	public game game;

	// Scene 0 with the game's object and its inspector values, then Awake.
	public Host(bool mobile) {
		Application.platform = mobile ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		Time.deltaTime = 1 / 60f;
		BuildScene(0);
		GameObject gameObject = new GameObject("Game");
		gameObject.AddComponent<AudioSource>();
		game = gameObject.AddComponent<game>();
		game.noOfHoles = 20;
		game.holes = new int[] { 0, 2, 3, 3, 2, 4, 3, 3, 4, 3, 5, 3, 4, 3, 3, 4, 5, 3, 4, 3, 4 };
		game.holesHits = new int[21];
		game.holesTotal = new int[21];
		game.normalSW = 1024;
		game.normalSH = 768;
		game.StoreLink = "https://store.example/more-games";
		game.minigolfSkin = new GUISkin();
		game.music = new AudioClip { name = "music" };
		foreach (string art in new string[] { "loadingScreen", "mainMenuBack", "selectLevelBar", "levelEmptyText", "levelBlockedText", "swipeIcon" })
			typeof(game).GetField(art).SetValue(game, new Texture2D { name = art });
		game.Awake();
	}

	// A hole's scene holds the ball and the camera rig; the objects of scene 0 beside the game's own.
	public void BuildScene(int level) {
		if (level == 0) {
			new GameObject("IAS").AddComponent<IAS>();
			new GameObject("AdmobAdAgent");
			new GameObject("StartUpGameObject");
		} else {
			new GameObject("ball(Clone)").AddComponent<ballControl>();
			new GameObject("CamControl(Clone)").AddComponent<camPivot>();
		}
	}

	// One frame: Update, then a GUI pass with the frame's event, if any, and the repaint pass last,
	// as in Unity, then the level load it asked for.
	public void Frame(Event input) {
		Input.keyDown = input.type == EventType.KeyDown ? input.keyCode : KeyCode.None;
		Input.mouseDown = input.type == EventType.MouseDown;
		Time.time += Time.deltaTime;
		GameObject.SendToAll("Update");
		Pass(input);
		if (input.type != EventType.Repaint)
			Pass(new Event { mousePosition = input.mousePosition });
		int level = Application.TakeLevelToLoad();
		if (level >= 0) {
			BuildScene(level);
			GameObject.SendToAll("OnLevelWasLoaded", level);
		}
	}

	// A GUI pass: OnGUI with the given event.
	void Pass(Event current) {
		Event.current = current;
		GUI.drawn.Clear();
		GameObject.SendToAll("OnGUI");
	}

	// Runs one input command, ending with a frame without input that shows its outcome; false once the game is over.
	public bool Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
			case "click":
				Vector2 at = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				Frame(new Event { type = EventType.MouseDown, mousePosition = at });
				Frame(new Event { type = EventType.MouseUp, mousePosition = at });
				break;
			case "key":
				Frame(new Event { type = EventType.KeyDown, keyCode = KeyCode.Escape });
				break;
			case "wait":
				for (int frame = 1; frame < int.Parse(words[1]); frame++)
					Frame(new Event());
				break;
			case "shot":
				game.noOfHits++;
				break;
			case "holed":
				game.isInHole = true;
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click X Y, key escape, wait N, shot, holed, quit");
				return true;
		}
		Frame(new Event());
		foreach (Drawn drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
		Console.WriteLine("  level " + Application.loadedLevel + ", music volume " + game.audio.volume);
		return !Application.quit;
	}

	public static void Main(string[] args) {
		Host host = new Host(Array.IndexOf(args, "--mobile") >= 0);
		string line = "wait 1";
		while (line != null && host.Run(line))
			line = Console.ReadLine();
	}
}
