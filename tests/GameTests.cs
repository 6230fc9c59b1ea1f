// One test for each job of game.cs, played through it as the start program joins it, then the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Filled once by the static constructor; maps each settable static field to the value it held
	/// before any test ran.
	/// </summary>
	static Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();
	Host host;
	StringWriter output = new StringWriter();

	// The statics of game.cs and the stand-ins as a new start has them, read before any test runs.
	static GameTests() {
		// Generic type definitions are skipped because their statics cannot be read without type
		// arguments; const and readonly fields are skipped because they cannot be written back.
		foreach (Type type in typeof(game).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!type.ContainsGenericParameters && !field.IsLiteral && !field.IsInitOnly)
					firstValues[field] = field.GetValue(null);
	}

	// Each test starts as a new start would: those statics (a new object for each one that held an
	// object, such as the scene's list), fresh prefs, and the output caught.
	public GameTests() {
		// Nulls, value types and strings go back as they were; any other object is replaced by a
		// new instance of its type, so the scene list, the GUI's drawn list and the language texts
		// start empty rather than keeping the last test's contents. This needs a parameterless
		// constructor on each such type.
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
			first.Key.SetValue(null, first.Value == null || first.Value is ValueType || first.Value is string ? first.Value : Activator.CreateInstance(first.Value.GetType()));
		// A new file for each test: PlayerPrefs reads this variable on every call, so values a
		// test writes before Start are the ones Awake sees, and nothing carries into the next
		// test.
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		Console.SetOut(output);
	}

	/// <summary>
	/// "wait 1" runs no frames in its loop, so Start is Awake plus the one frame with no input that
	/// Run always ends with.
	/// </summary>
	void Start(bool mobile = false) {
		host = new Host(mobile);
		host.Run("wait 1");
	}

	/// <summary>
	/// GUI.drawn holds only the last pass, which is the repaint of the frame Run ended with. The
	/// first match is returned, or null if nothing has that name (and that text, when one is
	/// given).
	/// </summary>
	Drawn Shown(string name, string text = null) {
		return GUI.drawn.Find(drawn => drawn.name == name && (text == null || drawn.text == text));
	}

	/// <summary>
	/// Clicks the centre: a rect (100, 200, 50, 40) gives "click 125 220", inside by Rect.Contains.
	/// A press frame, a release frame, then a frame with no input follow. It throws if nothing with
	/// that name was drawn.
	/// </summary>
	void Click(string name, string text = null) {
		Rect rect = Shown(name, text).rect;
		host.Run("click " + (rect.x + rect.width / 2) + " " + (rect.y + rect.height / 2));
	}

	// A later run: progress already saved; Start then opens the level grid.
	void StartAtLevelSelect(int level) {
		// Written before the Host exists, so Awake reads a saved run.
		PlayerPrefs.SetInt("Level", level);
		Start();
		Click("startgame");
	}

	// From the level grid: the hole's box, the strokes, and the ball in the cup.
	void PlayHole(int hole, int hits) {
		// The box is clicked by its number's label; "shot" and "holed" set the game's fields
		// directly, and each ends with a frame.
		Click("label", hole.ToString());
		for (int shot = 0; shot < hits; shot++)
			host.Run("shot");
		host.Run("holed");
	}

	/// <summary>
	/// Searches all output since the test began, unless the test has cleared it.
	/// </summary>
	bool Printed(string line) {
		return output.ToString().Contains(line);
	}

	/// <summary>
	/// Counts in the last pass only.
	/// </summary>
	int Count(string name) {
		return GUI.drawn.FindAll(drawn => drawn.name == name).Count;
	}

	[Fact]
	public void StartUpFindsTheAdsPlaysTheMusicAndSeedsTheFirstRun() {
		Start();
		// The game found the IAS component that scene 0 built.
		Assert.Same(GameObject.Find("IAS").GetComponent(typeof(IAS)), host.game.IASInstance);
		Assert.True(host.game.audio.loop && host.game.audio.isPlaying);
		Assert.Same(host.game.music, host.game.audio.clip);
		Assert.True(Printed("AdmobAd: interstitial ad requested (hide: True)"));
		Assert.True(host.game.firstLoad);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, game.levelUnlock);
		Assert.Equal("EN", Language.getCurrentLanguage());
		Click("startgame");
		// The level load keeps only objects marked by DontDestroyOnLoad: "Game" stays, IAS goes,
		// and the hole's ball appears.
		Assert.True(GameObject.Find("Game") && GameObject.Find("ball(Clone)") && !GameObject.Find("IAS"));
	}

	[Fact]
	public void FirstStartPlaysHoleOneOnceThenStartOpensLevelSelect() {
		Start();
		Click("startgame");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Printed("AdmobAd: interstitial ad shown"));
		host.Run("key escape");
		Click("mainmenu");
		Click("startgame");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(game.levelSelectMenu, game.menu);
	}

	[Fact]
	public void MainMenuMoreGamesAdSquareAndEscapeToQuit() {
		Start();
		Click("moregames");
		Assert.True(Printed("OpenURL: " + host.game.StoreLink));
		Assert.True(Printed("Analytics: More Games | ButtonClicked | Main Menu | -1"));
		Assert.Equal("IASDefaultSquare", GUI.drawn.Find(drawn => drawn.rect.Equals(Shown("IAS").rect)).name);
		// Cleared so that the next OpenURL line can only come from the ad click.
		output.GetStringBuilder().Clear();
		Click("IAS");
		Assert.True(Printed("OpenURL: " + host.game.StoreLink));
		Assert.True(Printed("Analytics: Internal Advertisements | Default Ad Clicked: linked to App Store | Main Menu | -1"));
		Assert.False(host.Run("key escape"));
		// Split gives two parts when the event was printed exactly once.
		Assert.Equal(2, output.ToString().Split("GA quality event: PlayerQuitsApp (0, 0, 0)").Length);
	}

	[Fact]
	public void LevelSelectShowsReachedHolesLoadsOneAndHasMenuMoreGamesAndMute() {
		StartAtLevelSelect(3);
		Assert.NotNull(Shown("label", "3"));
		Assert.Null(Shown("label", "4"));
		// With Level 3, boxes 1 to 3 are open and the other 17 of the 20 are blocked.
		Assert.Equal(17, Count("levelBlockedText"));
		Click("mute");
		Assert.Equal(0, host.game.audio.volume);
		Click("unmute");
		// Unmuting sets 0.25, not the starting volume of 1.
		Assert.Equal(0.25f, host.game.audio.volume);
		Click("moregames");
		Assert.True(Printed("Analytics: More Games | ButtonClicked | Level Select | -1"));
		Click("mainmenu");
		Assert.NotNull(Shown("startgame"));
		Click("startgame");
		Click("label", "2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, host.game.curentHole);
	}

	[Fact]
	public void ABlockedBoxLoadsNothing() {
		StartAtLevelSelect(1);
		Click("levelBlockedText");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(game.levelSelectMenu, game.menu);
	}

	[Fact]
	public void AHoleShowsItsHudTheDesktopPauseButtonAndTheSwipeHint() {
		StartAtLevelSelect(1);
		Click("label", "1");
		Assert.False(game.showLoadingScreen);
		host.Run("shot");
		// Hole 1 has par 2 in holes; after one stroke the last score reads 1 - 2 = -1.
		Assert.Equal(new string[] { "2", "1", "1", "-1" }, GUI.drawn.FindAll(drawn => drawn.name == "score").ConvertAll(drawn => drawn.text));
		Assert.NotNull(Shown("howToPlayText", "Swipe here to aim"));
		Click("pauseText");
		Assert.Equal(game.pauseMenu, game.menu);
		Assert.Equal(1, host.game.audio.volume);
	}

	[Fact]
	public void OnMobileAHoleShowsThePauseButtonAndThreeHintPhases() {
		PlayerPrefs.SetInt("Level", 1);
		Start(true);
		Click("startgame");
		Click("label", "1");
		Assert.Null(Shown("pauseText"));
		Assert.NotNull(Shown("howToPlayText", "Swipe here to aim"));
		game.tutorialPhase = 2;
		host.Run("wait 1");
		Assert.NotNull(Shown("howToPlayText", "Double-tap to aim at the flag"));
		game.tutorialPhase = 3;
		host.Run("wait 1");
		Assert.NotNull(Shown("howToPlayText", "Tap the ball once to start the power bar, tap again to take a shot"));
		Click("pausemenu");
		Assert.Equal(game.pauseMenu, game.menu);
	}

	[Fact]
	public void PauseMenuStopsTheBallAndCameraAndItsButtonsWork() {
		StartAtLevelSelect(1);
		Click("label", "1");
		host.Run("shot");
		host.Run("key escape");
		Assert.False(((camPivot)GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot))).canTurnCamera);
		Assert.False(((ballControl)GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl))).enabled);
		Click("resume");
		Assert.True(((camPivot)GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot))).canTurnCamera);
		Assert.True(((ballControl)GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl))).enabled);
		host.Run("key escape");
		Click("restartbutton");
		Assert.Equal(0, game.noOfHits);
		// Parts minus one counts the loads of level 1: one from the grid and one from the restart.
		Assert.Equal(2, output.ToString().Split("LoadLevel: level 1 loaded").Length - 1);
		host.Run("key escape");
		Click("mute");
		Assert.Equal(0, host.game.audio.volume);
		Click("unmute");
		Click("IAS");
		Assert.True(Printed("Analytics: Internal Advertisements | Default Ad Clicked: linked to App Store | Pause Menu | -1"));
		Click("moregames");
		Assert.True(Printed("Analytics: More Games | ButtonClicked | Pause Menu | -1"));
		Click("mainmenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, host.game.curentHole);
		Assert.NotNull(Shown("startgame"));
	}

	[Fact]
	public void AHoleCompleteSavesProgressShowsThePanelAndGoesOn() {
		StartAtLevelSelect(1);
		PlayHole(1, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// The best count for hole 1 is saved under RecordLevel0, so the key is the hole minus one.
		Assert.Equal(3, PlayerPrefs.GetInt("RecordLevel0"));
		Assert.Equal("2", Shown("par").text);
		Assert.Equal("3", Shown("hits").text);
		Click("moregames");
		Assert.True(Printed("Analytics: More Games | ButtonClicked | Level Complete Screen | -1"));
		output.GetStringBuilder().Clear();
		Click("nexthole");
		Assert.True(Printed("AdmobAd: interstitial ad shown"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("2", GUI.drawn.FindAll(drawn => drawn.name == "score")[2].text);
		host.Run("holed");
		Click("mainmenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, host.game.curentHole);
		Assert.Equal(0, host.game.totalGameScore);
		Assert.NotNull(Shown("startgame"));
	}

	[Fact]
	public void LevelOnlyRisesAndOnlyALowerCountReplacesTheBest() {
		// Hole 3's best starts at 4. Five strokes keep 4, and Level stays at 5 because hole 3 is
		// lower; two strokes then replace it.
		PlayerPrefs.SetInt("RecordLevel2", 4);
		StartAtLevelSelect(5);
		PlayHole(3, 5);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal(4, PlayerPrefs.GetInt("RecordLevel2"));
		Click("mainmenu");
		Click("startgame");
		PlayHole(3, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("RecordLevel2"));
	}

	[Fact]
	public void ScoreAgainstParAndTheRunningTotal() {
		StartAtLevelSelect(1);
		PlayHole(1, 4);
		// Four strokes on par 2 give 4 - 2 = 2.
		Assert.Equal(2, host.game.holesTotal[1]);
		Click("nexthole");
		// With no strokes yet on hole 2's par 3, its score reads 0 - 3 = -3.
		Assert.Equal("-3", GUI.drawn.FindAll(drawn => drawn.name == "score")[3].text);
		host.Run("shot");
		host.Run("shot");
		host.Run("holed");
		Assert.Equal(-1, host.game.holesTotal[2]);
		// Two strokes on par 3 give -1, and the running total is 2 + (-1) = 1.
		Assert.Equal(1, host.game.totalGameScore);
	}

	[Fact]
	public void TheLastHoleFinishesOnTheFinalScoreScreen() {
		StartAtLevelSelect(20);
		PlayHole(19, 4);
		Click("mainmenu");
		Click("startgame");
		PlayHole(20, 6);
		Click("finish");
		Assert.NotNull(Shown("WinScreen"));
		// Going to the main menu cleared the total after hole 19, so only hole 20 counts: 6
		// strokes on par 4 give 2.
		Assert.Equal("2", Shown("gametotal").text);
		Click("moregames");
		Assert.True(Printed("Analytics: More Games | ButtonClicked | Final Score Screen | -1"));
		Click("IAS");
		Assert.True(Printed("Analytics: Internal Advertisements | Default Ad Clicked: linked to App Store | Final Score Screen | -1"));
		Click("mainmenu");
		Assert.False(game.winGame);
		Assert.Equal(0, host.game.totalGameScore);
		Assert.NotNull(Shown("startgame"));
	}

	[Fact]
	public void UnlockContentShowsAndHidesRowsThreeAndFour() {
		PlayerPrefs.SetInt("contentUnlocked", 0);
		StartAtLevelSelect(1);
		// The blocked count goes from 9 to 19 when "levelPack" unlocks, stays at 19 for a name
		// that is not recognised, and drops back to 9 on "reset".
		Assert.Equal(9, Count("levelBlockedText"));
		host.game.unlockContent("levelPack");
		host.Run("wait 1");
		Assert.Equal(19, Count("levelBlockedText"));
		host.game.unlockContent("anything");
		host.Run("wait 1");
		Assert.Equal(19, Count("levelBlockedText"));
		host.game.unlockContent("reset");
		host.Run("wait 1");
		Assert.Equal(9, Count("levelBlockedText"));
	}

	[Fact]
	public void TheArtAndTextsComeFromTheCurrentLanguage() {
		PlayerPrefs.SetInt("RecordLevel0", 3);
		StartAtLevelSelect(1);
		// The texts come from the EN language file, and the best line reads RecordLevel0.
		Assert.Equal("Par : 2", Shown("levelpar").text);
		Assert.NotNull(Shown("levelpar", "Best : 3"));
		Assert.Equal("Menu_button", GUI.skin.GetStyle("mainmenu").normal.background.name);
		Assert.Equal("Next_button", GUI.skin.GetStyle("nexthole").hover.background.name);
		Click("label", "1");
		Assert.Equal("Press Esc", Shown("pauseText").text);
		Assert.NotNull(Shown("GUI_left"));
	}

	[Fact]
	public void EscapeLeavesLevelSelectAndPausesAHole() {
		StartAtLevelSelect(1);
		Assert.True(host.Run("key escape"));
		Assert.Equal(game.mainMenu, game.menu);
		Click("startgame");
		Click("label", "1");
		host.Run("key escape");
		Assert.Equal(game.pauseMenu, game.menu);
		// A second Escape keeps the pause menu open rather than closing it.
		host.Run("key escape");
		Assert.Equal(game.pauseMenu, game.menu);
	}
}
