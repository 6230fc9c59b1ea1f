/*
 * A golf game's menu and scoring controller that stays alive across scene loads and drives its
 * screens from the static int menu, which OnGUI compares against the values of mainMenu, gameMenu,
 * scoreMenu, levelSelectMenu and pauseMenu. Each OnGUI pass reloads language textures, draws the
 * active screen, and changes menu, loads scenes or resets counters when a button is pressed.
 * Update turns the static hit count and the current hole's par into a relative score, and copies
 * it into per-hole arrays once isInHole is true. OnGUI then saves progress and best scores to
 * PlayerPrefs and sums the course total. Scene index equals hole number, with scene 0 as the menu
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class game : MonoBehaviour {

	/// <summary>
	/// Strokes taken on the current hole; Update subtracts par from it every frame, and the screen
	/// buttons reset it to 0.
	/// </summary>
	[System.NonSerialized]
	public static int noOfHits;
	/// <summary>
	/// True once the ball is in the hole; it switches OnGUI from the in-play HUD to the
	/// hole-complete panel and lets Update store the hole's scores.
	/// </summary>
	[System.NonSerialized]
	public static bool isInHole;
	/// <summary>
	/// Active screen; it starts at 0, which equals mainMenu's default, so the first screen drawn is
	/// the main menu.
	/// </summary>
	[System.NonSerialized]
	public static int menu;
	/// <summary>
	/// Screen codes compared against menu; the four values differ from each other and from
	/// mainMenu's 0, so at most one screen block matches in each OnGUI pass.
	/// </summary>
	[System.NonSerialized]
	public static int gameMenu = 1;
	[System.NonSerialized]
	public static int scoreMenu = 2;
	[System.NonSerialized]
	public static int pauseMenu = 4;
	[System.NonSerialized]
	public static int levelSelectMenu = 3;

	[System.NonSerialized]
	public static int mainMenu;

	/// <summary>
	/// False from the moment a hole scene is requested until OnLevelWasLoaded; while false the
	/// in-play HUD is not drawn.
	/// </summary>
	[System.NonSerialized]
	public static bool levelLoaded = true;

	/// <summary>
	/// Tutorial step shown on hole 1: 1 is the swipe hint, 2 the double-tap hint and 3 the
	/// tap-the-ball hint; this class only ever sets it back to 1.
	/// </summary>
	[System.NonSerialized]
	public static int tutorialPhase = 1;
	
	/// <summary>
	/// When true, the swipe icon follows its animated x position; when false, it sits still at
	/// swipeDefaultX.
	/// </summary>
	[System.NonSerialized]
	public static bool isInBirdMode;
	public bool forMobile = true;

	/// <summary>
	/// Last hole number; a completed hole below it shows Next, and a completed hole equal to it
	/// shows Finish.
	/// </summary>
	public int noOfHoles;
	/// <summary>
	/// Par per hole, indexed by hole number, so holes[3] is par for hole 3 and is read for
	/// level-select box i = 2.
	/// </summary>
	public int[] holes;
	/// <summary>
	/// Strokes taken on each hole, indexed by hole number, filled by Update when the ball is in.
	/// </summary>
	public int[] holesHits;
	/// <summary>
	/// Strokes over or under par for each hole, indexed by hole number; the level-complete panel
	/// sums entries 1..curentHole into totalGameScore.
	/// </summary>
	public int[] holesTotal;
	/// <summary>
	/// Number of the hole being played, which is also the scene index passed to
	/// Application.LoadLevel.
	/// </summary>
	public int curentHole;
	public int holeTotalScore;
	public int totalGameScore;
	/// <summary>
	/// Reference layout width; every GUI rectangle is written in this space and scaled to the real
	/// screen.
	/// </summary>
	public float normalSW;
	public float normalSH;
	
	public GUISkin minigolfSkin;
	public Texture2D loadingScreen;
	public Texture2D winScreen;
	public Texture2D scores9;
	public Texture2D scores19;
	public Texture2D parHits;
	public Texture2D holeTotal;
	public Texture2D totalScoreTex;
	public Texture2D levelEmpty;
	public Texture2D levelEmptyText;
	public Texture2D levelBlockedText;
	public Texture2D mainMenuBack;
	public Texture2D selectLevelBar;
	public Texture2D selectLevelMenu;

	public bool isOnTheSecondPage = false;
	public Texture2D arrowR;
	public Texture2D arrowL;
	
	public bool changeColor;

	public GameObject ALPrefab;
	public GameObject ARPrefab;
	public Texture2D scoreMenuTexture;
	public AudioClip music;

	[System.NonSerialized]
	public static bool showLoadingScreen;

	[System.NonSerialized]
	public static bool winGame;

	/// <summary>
	/// Vertical lift applied to the bottom HUD panels and labels, subtracted from their y
	/// positions.
	/// </summary>
	public float hudOffsetY;
	public float finishScreenXOffset;

	public Texture2D AppStore;
	public Texture2D PlayStore;
	public Texture2D Speaker;
	public Texture2D SpeakerMute;
	
	/// <summary>
	/// Shared mute state, so the level-select and pause screens show the same mute or unmute
	/// button.
	/// </summary>
	[System.NonSerialized]
	public static bool musicIsMuted;
	public GameObject IAPObject;
	
	/// <summary>
	/// Content flag read from the saved "contentUnlocked" key (default 1); only the value 1 draws
	/// rows 3 and 4 of the level grid.
	/// </summary>
	[System.NonSerialized]
	public static int levelUnlock;
	
	[System.NonSerialized]
	public static bool levelSelection;
	
	public GameObject IASObject;
	public IAS IASInstance;
	
	public GameObject AdMob;
	public bool loadAds;
	public int adTimer = 0;

	public Texture2D swipeIcon;
	/// <summary>
	/// Current x of the tutorial swipe icon, moved left by swipeIconSpeed on each phase-1 pass.
	/// </summary>
	public float swipeIconX;
	public float swipeIconSpeed;
	/// <summary>
	/// Speed restored whenever a hole starts or play resumes; swipeIconAccel is added or removed on
	/// each pass.
	/// </summary>
	public float defaultIconSpeed = 1.5f;
	public float swipeIconAccel = .1f;
	/// <summary>
	/// Alpha of the swipe icon, from 0 to 1; reaching 0 sends the icon back to swipeDefaultX.
	/// </summary>
	public float swipeColour;
	public float swipeDefaultX = 692;

	/// <summary>
	/// Countdown for the tap icon's bob; it loses half of Time.deltaTime per pass and refills from
	/// tapIconDefault when it goes below 0.
	/// </summary>
	public float tapIconTimer = 1;
	public float tapIconDefault =  1;
	/// <summary>
	/// Which of two heights the tap icon uses: 1 for the upper one, any other value for the lower
	/// one, 10 units down.
	/// </summary>
	public float tapIconY =  1;

	[System.NonSerialized]
	public static bool interstitialLoaded;
	
	/// <summary>
	/// Set after the in-house ad's "AdShown" event is sent, so each screen visit reports it once;
	/// every screen change clears it.
	/// </summary>
	public bool IASLoaded;

	/// <summary>
	/// True only on a run where no "Level" key was saved; the first Start press then skips level
	/// select and loads hole 1.
	/// </summary>
	public bool firstLoad;

	public string StoreLink;

	/// <summary>
	/// Recomputed at the start of every OnGUI pass from curentHole.
	/// </summary>
	[System.NonSerialized]
	public static bool tutorialText;

	/// <summary>
	/// Gate for both interstitial calls; when false, LoadAdds and ShowAd do nothing.
	/// </summary>
	public bool ShowAdds = true;
	
	/// <summary>
	/// Finds the in-house ad and ad agent objects, starts looping music, loads an interstitial, and
	/// sets saved progress and language defaults. The in-house ad component must exist here,
	/// because OnGUI reads IASInstance on every screen that shows an ad.
	/// </summary>
	public virtual void Awake () {
		IASObject = GameObject.Find("IAS");
		IASInstance = IASObject.GetComponent(typeof(IAS)) as IAS;
		
		AdMob = GameObject.Find("AdmobAdAgent");
		
		// The clip loops on this object's AudioSource; the mute buttons later change only its
		// volume, so playback never stops.
		audio.loop = true;
		audio.clip = music;
		audio.Play();

		IASLoaded = false;
		
		// Preloads an interstitial at startup so ShowAd has one ready when the first hole starts.
		LoadAdds(true);
		
		// Keeps this object, its music and its static state alive through every
		// Application.LoadLevel call below.
		DontDestroyOnLoad(this);
		// "Level" holds one more than the highest hole reached, and level-select box i is open
		// when Level > i; the default of 1 opens only hole 1.
		if(!PlayerPrefs.HasKey("Level"))
		{
			firstLoad = true;
			PlayerPrefs.SetInt("Level",1);
		}
		IAPObject = GameObject.Find("StartUpGameObject");
		levelUnlock = PlayerPrefs.GetInt("contentUnlocked", 1);	
		// Falls back to the "EN" assets when no language has been chosen, because OnGUI builds
		// resource paths from the current language.
		if(!Language.Selected)
			Language.SwitchLanguage("EN");
		
		// Asks the main menu to request an in-house ad on its first draw.
		loadAds = true;
	}

	/// <summary>
	/// Unity calls this after each scene load, and because the object persists it hears every load;
	/// it hides the loading image and lets the HUD draw again.
	/// </summary>
	public virtual void OnLevelWasLoaded(int level) {
		levelLoaded = true;
		showLoadingScreen = false;
	}

	/// <summary>
	/// Requests an interstitial from the AdmobAd singleton, passing the hide flag through
	/// unchanged.
	/// </summary>
	public virtual void LoadAdds(bool hide) {
		if(ShowAdds)
			AdmobAd.Instance().LoadInterstitialAd(hide);
	}
	
	public virtual void ShowAd() {
		if(ShowAdds)
			AdmobAd.Instance().ShowInterstitialAd();
	}
	
	/// <summary>
	/// Immediate-mode GUI that runs several times per frame, once per event. Its screen blocks are
	/// tested in order, so a button that changes menu can let a later block draw in the same pass.
	/// </summary>
	public virtual void OnGUI(){
		// Hints appear only on hole 1.
		if(curentHole == 1)
			tutorialText = true;
		else
			tutorialText = false;
		
				// Depth 2 sets this GUI's stacking order against other OnGUI scripts.
				GUI.depth = 2;
		GUI.skin = minigolfSkin;
		// Every button background and panel texture below is reloaded from
		// Languages/Assets/<language>/ on each pass, so a language switch shows on the next pass.
		string lang = Language.getCurrentLanguage();
		GUI.skin.GetStyle("levelpar").fontSize = 15;
		GUI.skin.GetStyle("startgame").normal.background = Resources.Load("Languages/Assets/"+lang+"/StartButton", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("startgame").hover.background = Resources.Load("Languages/Assets/"+lang+"/StartButton", typeof(Texture2D)) as Texture2D;
		parHits = Resources.Load("Languages/Assets/"+lang+"/GUI_left", typeof(Texture2D)) as Texture2D;
		holeTotal = Resources.Load("Languages/Assets/"+lang+"/GUI_right", typeof(Texture2D)) as Texture2D;
		scoreMenuTexture = Resources.Load("Languages/Assets/"+lang+"/GUI_score", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("mainmenu").normal.background = Resources.Load("Languages/Assets/"+lang+"/Menu_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("mainmenu").hover.background = Resources.Load("Languages/Assets/"+lang+"/Menu_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("nexthole").normal.background = Resources.Load("Languages/Assets/"+lang+"/Next_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("nexthole").hover.background = Resources.Load("Languages/Assets/"+lang+"/Next_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("resume").normal.background = Resources.Load("Languages/Assets/"+lang+"/Resume_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("resume").hover.background = Resources.Load("Languages/Assets/"+lang+"/Resume_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("restartbutton").normal.background = Resources.Load("Languages/Assets/"+lang+"/Retry_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("restartbutton").hover.background = Resources.Load("Languages/Assets/"+lang+"/Retry_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("finish").normal.background = Resources.Load("Languages/Assets/"+lang+"/Finish_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("finish").hover.background = Resources.Load("Languages/Assets/"+lang+"/Finish_button", typeof(Texture2D)) as Texture2D;
		winScreen = Resources.Load("Languages/Assets/"+lang+"/WinScreen", typeof(Texture2D)) as Texture2D;
		totalScoreTex = Resources.Load("Languages/Assets/"+lang+"/Final_Score", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("exit").normal.background = Resources.Load("Languages/Assets/"+lang+"/Exit_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("exit").hover.background = Resources.Load("Languages/Assets/"+lang+"/Exit_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("guide").normal.background = Resources.Load("Languages/Assets/"+lang+"/Walkthrough_button", typeof(Texture2D)) as Texture2D;
		GUI.skin.GetStyle("guide").hover.background = Resources.Load("Languages/Assets/"+lang+"/Walkthrough_button", typeof(Texture2D)) as Texture2D;


		GUI.matrix = Matrix4x4.Scale( new Vector3( Screen.width / normalSW, Screen.height / normalSH, 1)) ;
		
		Vector2 ratioMatrix = new Vector2 (Screen.width / normalSW, Screen.height / 768f);
		
		// This matrix replaces the one set just above: x is scaled by Screen.width / normalSW and
		// y by Screen.height / 768. For example, with normalSW 1024 on a 2048x1536 screen, both
		// factors are 2.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,new Vector3 (ratioMatrix.x, ratioMatrix.y, 1));
		
		// The loading and win images are drawn before any screen block, so menu widgets appear on
		// top of them.
		if(showLoadingScreen)
			GUI.DrawTexture(new Rect(0,0,normalSW ,normalSH),loadingScreen);
		
		if(winGame)
		   
			GUI.DrawTexture(new Rect(0,0,normalSW ,normalSH),winScreen);
		
		float advertWidth, advertHeight, advertPosX, advertPosY;
			
		// Main menu: start button, more-games link, and one in-house square ad that is also a
		// transparent button.
		if(menu == mainMenu)
		{
			
			Screen.lockCursor = false;
			Screen.showCursor = true;
			// Starts one ad request coroutine per visit; every path back to the main menu sets
			// loadAds true again.
			if (loadAds == true){ 
				StartCoroutine(IASInstance.GetAdvert (FOG2.Enums.AdSize.Medium));
				loadAds = false;
			}
			
			GUI.DrawTexture(new Rect(0,0,normalSW,normalSH),mainMenuBack,ScaleMode.ScaleToFit);
			
			if(GUI.Button(new Rect(750, 640,256, 96),string.Empty,"startgame"))
			{
				// First run: loads hole 1 straight away, shows the interstitial, and sets the
				// swipe tutorial to its opening state. Later runs go to the level grid.
				if( firstLoad ){
					firstLoad = false;
					curentHole = 1;
					ShowAd();
					Application.LoadLevel(1);
					showLoadingScreen = true;
					levelLoaded = false;
					menu = gameMenu;
					StartCoroutine(IASInstance.GetAdvert (FOG2.Enums.AdSize.Medium));
					swipeIconX = swipeDefaultX;
					tutorialPhase = 1;
					swipeIconSpeed = defaultIconSpeed;
				}
				else
					menu = levelSelectMenu;

				// Either branch leaves the main menu, so the next ad request and "AdShown" event
				// are re-armed.
				loadAds = true;
				IASLoaded = false;
			}
			
			if(GUI.Button(new Rect(50, 640,256, 96),string.Empty,"moregames")){
				Application.OpenURL(StoreLink);
				Analytics.gua.sendEventHit("More Games","ButtonClicked","Main Menu", -1);
			}
			
			
			advertWidth = 400;
			advertHeight = 400;
			advertPosX = 25;
			advertPosY = 225;
			// A fetched ad texture is used only when it is more than 300 pixels tall; otherwise
			// the bundled default square fills the same rectangle.
			if (IASInstance.LoadedAdTexture != null && IASInstance.LoadedAdTexture.height > 300){
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),IASInstance.LoadedAdTexture);
				// LoadedAdInfo is read here only after a usable texture has been shown, so the
				// event is sent once per visit.
				if (IASLoaded == false){
					IASLoaded = true;
					Analytics.gua.sendEventHit("Internal Advertisements","AdShown", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Main Menu", -1);
				}
			}else{
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight), Resources.Load("GUI/IASDefaultSquare", typeof(Texture2D)) as Texture2D);
			}
			// An invisible button over the ad rectangle opens the ad's URL, or StoreLink when no
			// ad info has loaded.
			if(GUI.Button(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),string.Empty, "IAS")){
				if(IASInstance.LoadedAdInfo != null){
					Application.OpenURL(IASInstance.LoadedAdInfo.AdUrl);
					Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Main Menu", -1);
				}else{
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("Internal Advertisements", "Default Ad Clicked: linked to App Store", "Main Menu", -1);
				}
			}
			
			// Escape on the main menu quits the application. On other screens it goes back or
			// pauses. It is taken in the repaint pass alone, so one press quits once.
			if(Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint){
				GA.API.Quality.NewEvent("PlayerQuitsApp", Application.loadedLevel, 0, 0);
				Application.Quit();
			}
		}
			
		// Level select: a 4-by-5 grid of hole boxes built from the saved "Level" progress and
		// per-hole records.
		if(menu == levelSelectMenu)
		{
			// Escape is taken in the repaint pass, the frame's last, so that no later pass of the
			// frame shows the main menu with the same press still down.
			if(Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint){
				menu = mainMenu;
				loadAds = true;
				IASLoaded = false;
			}
			Screen.lockCursor = false;
			Screen.showCursor = true;
			// The backdrop covers 90% by 80% of the reference area, starting 5% from the left and
			// 15% from the top.
			GUI.DrawTexture(new Rect(normalSW*.05f,normalSH*.15f,normalSW*.90f,normalSH*.8f),selectLevelBar);
			
			bool backPressed = false;
			
			if(GUI.Button(new Rect(10,10, 256, 96),string.Empty,"mainmenu")){
				menu = mainMenu;
				loadAds = true;
				IASLoaded = false;
			}
			if(GUI.Button(new Rect(310,10,256, 96),string.Empty,"moregames")){
				Application.OpenURL(StoreLink);
				Analytics.gua.sendEventHit("More Games","ButtonClicked","Level Select", -1);
			}
			if(musicIsMuted == false)
			{
				if(GUI.Button(new Rect(800,0, 128, 128),string.Empty,"mute")){
					musicIsMuted = true;
					gameObject.audio.volume = 0;
				}
			}
			else
			{
				if(GUI.Button(new Rect(800,0, 128, 128),string.Empty,"unmute")){
					musicIsMuted = false;
					gameObject.audio.volume = 0.25f;
				}
			}
			
			
			if(backPressed == false)
			{
				// Box i stands for hole i + 1 and sits in row i / 5 and column i % 5, 150 units
				// apart across and 120 down, starting at (185, 184).
				for (int i = 0; i < 20; i++)
				{
					// With Level = 3, boxes 0, 1 and 2 (holes 1 to 3) get the open texture and the
					// rest get the blocked one.
					if(PlayerPrefs.GetInt("Level") > i)
						levelEmpty = levelEmptyText;
					else
						levelEmpty = levelBlockedText;
					
					if(i<5 ) 
					{
						GUI.DrawTexture(new Rect(185+(i*150),184,100,100),levelEmpty);
					
						if(PlayerPrefs.GetInt("Level") > i)
						{
						
							GUI.Label(new Rect(185+(i*150),170,100,100),(i+1).ToString());
							// Par comes from holes[i + 1] because hole numbers start at 1 while i
							// starts at 0.
							GUI.Label(new Rect(185+(i*150),193,100,100),Language.Get("PAR")+" : "+holes[i+1],"levelPar");
							// "RecordLevel" + i holds the fewest strokes for hole i + 1; the
							// hole-complete code writes it under curentHole - 1 to match this
							// index.
							if(PlayerPrefs.HasKey("RecordLevel"+i.ToString()))
								GUI.Label(new Rect(185+(i*150),210,100,100),Language.Get("BEST")+" : "+PlayerPrefs.GetInt("RecordLevel"+i.ToString()),"levelPar");
						}
					}
										
					if( (i < 10) && (i >= 5)  ) 
					{
						GUI.DrawTexture(new Rect(185+((i-5)*150),304,100,100),levelEmpty);
						
						if(PlayerPrefs.GetInt("Level") > i)
						{
							GUI.Label(new Rect(185+((i-5)*150),290,100,100),(i+1).ToString());
							GUI.Label(new Rect(185+((i-5)*150),313,100,100),Language.Get("PAR")+" : "+holes[i+1],"levelPar");
							if(PlayerPrefs.HasKey("RecordLevel"+i.ToString()))
								GUI.Label(new Rect(185+((i-5)*150),330,100,100),Language.Get("BEST")+" : "+PlayerPrefs.GetInt("RecordLevel"+i.ToString()),"levelPar");
						}
						
					}
					
					//CheckContentBlock
					if(levelUnlock == 1)
					{
						// These two rows, holes 11 to 20, are drawn only while levelUnlock is 1.
						if((i < 15) && (i >= 10)  ) 
						{
							GUI.DrawTexture(new Rect(185+((i-10)*150),424,100,100),levelEmpty);
							
							if(PlayerPrefs.GetInt("Level") > i)
							{
								GUI.Label(new Rect(185+((i-10)*150),410,100,100),(i+1).ToString());
								GUI.Label(new Rect(185+((i-10)*150),433,100,100),Language.Get("PAR")+" : "+holes[i+1],"levelPar");
								if(PlayerPrefs.HasKey("RecordLevel"+i.ToString()))
									GUI.Label(new Rect(185+((i-10)*150),450,100,100),Language.Get("BEST")+" : "+PlayerPrefs.GetInt("RecordLevel"+i.ToString()),"levelPar");
							}
							
						}
						//Row 4 of 4 
						if((i < 20) && (i >= 15)  ) 
						{
							GUI.DrawTexture(new Rect(185+((i-15)*150),544,100,100),levelEmpty);
							
							if(PlayerPrefs.GetInt("Level") > i)
							{
								GUI.Label(new Rect(185+((i-15)*150),530,100,100),(i+1).ToString());
								GUI.Label(new Rect(185+((i-15)*150),553,100,100),Language.Get("PAR")+" : "+holes[i+1],"levelPar");
								if(PlayerPrefs.HasKey("RecordLevel"+i.ToString()))
									GUI.Label(new Rect(185+((i-15)*150),570,100,100),Language.Get("BEST")+" : "+PlayerPrefs.GetInt("RecordLevel"+i.ToString()),"levelPar");
							}
						}
					}
					
				}
			}
			backPressed = true;
			// Clicks are resolved by repeating the grid geometry against the mouse position,
			// rather than through GUI buttons.
			if(Input.GetMouseButtonDown(0))
			{
				for (int i = 0; i < 20; i++)
				{
					// i / 5 is integer division, so it is already a whole number before Ceil: i =
					// 0..4 gives row 0, and i = 15..19 gives row 3.
					int noOfBoxesDown = (int)Mathf.Ceil(i/5);
					
					// Column within the row. For i = 7, 7 - 5*(1 % 5) = 2, so the hit box is at x
					// = 185 + 2*150 = 485 and y = 184 + 120 = 304.
					int extraBoxes = ( i ) - ( 5 * (noOfBoxesDown % 5));
					
										
					// Only opened boxes respond; Level must exceed i, the same test that chooses
					// the open texture.
					if( new Rect(185+(extraBoxes*150),184+(120*noOfBoxesDown),100,100).Contains(Event.current.mousePosition) && PlayerPrefs.GetInt("Level") > i)
					{
						curentHole = i+1;
						// Clears every hole's relative score so the course total starts over from
						// the chosen hole.
						System.Array.Clear(holesTotal, 0, holesTotal.Length);
						// Hole number equals scene index, so choosing box 4 loads scene 5 for hole
						// 5.
						Application.LoadLevel(curentHole);
						showLoadingScreen = true;
						levelLoaded = false;
						menu = gameMenu;
						StartCoroutine(IASInstance.GetAdvert (FOG2.Enums.AdSize.Medium));
						swipeIconX = swipeDefaultX;
						tutorialPhase = 1;
						swipeIconSpeed = defaultIconSpeed;
						
						ShowAd();
						IASLoaded = false;
					}
				}
			}
		}
				
		// Final score screen, reached from the Finish button; totalGameScore still holds the sum
		// made on the last hole.
		if(menu == scoreMenu){
			advertWidth = 400;
			advertHeight = 400;
			advertPosX = 25;
			advertPosY = 230;
			if (IASInstance.LoadedAdTexture != null && IASInstance.LoadedAdTexture.height > 300){
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),IASInstance.LoadedAdTexture);
				if (IASLoaded == false){
					IASLoaded = true;
					Analytics.gua.sendEventHit("Internal Advertisements","AdShown", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Final Score Screen", -1);
				}
			}else{
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight), Resources.Load("GUI/IASDefaultSquare", typeof(Texture2D)) as Texture2D);
			}
			if(GUI.Button(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),string.Empty, "IAS")){
				if(IASInstance.LoadedAdInfo != null){
					Application.OpenURL(IASInstance.LoadedAdInfo.AdUrl);
					Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Final Score Screen", -1);
				}else{
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("Internal Advertisements", "Default Ad Clicked: linked to App Store", "Final Score Screen", -1);
				}
			}
		
			GUI.DrawTexture(new Rect(469,250,512,256),totalScoreTex);
			GUI.Label(new Rect(661,335,128,128),""+totalGameScore,"gametotal");
		
			// Back to the menu scene, with the hole, hit and score counters reset so a new round
			// starts clean.
			if(GUI.Button(new Rect(597,520,256,98),string.Empty,"mainmenu")){
				winGame = false;
				Application.LoadLevel(0);
				Screen.lockCursor = false;
				Screen.showCursor = true;
				menu = mainMenu;
				loadAds = true;
				isInHole = false;
				curentHole = 1;
				noOfHits = 0;
				holeTotalScore = 0;
				totalGameScore = 0;
				IASLoaded = false;
			}
			if(GUI.Button(new Rect(597,640,256, 96),string.Empty,"moregames")){
				Application.OpenURL(StoreLink);
				Analytics.gua.sendEventHit("More Games","ButtonClicked","Final Score Screen", -1);
			}
		
		}
		
		// In-play HUD, drawn only while the ball is not in the hole and the hole scene has
		// finished loading.
		if(menu == gameMenu)
		{
			if(isInHole == false && levelLoaded == true)
			{
				// Re-enables the ball's control every pass, because the pause screen disables it
				// on each of its passes.
				if(GameObject.Find("ball(Clone)"))
					if(!(GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl)) as ballControl).enabled)
						(GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl)) as ballControl).enabled = true;
				// Left panel shows par and strokes; the right panel shows the hole number and the
				// score relative to par.
				GUI.DrawTexture(new Rect(10,698 - hudOffsetY,134,70),parHits);
				
				GUI.DrawTexture(new Rect(880,698 - hudOffsetY,134,70),holeTotal);
				
				GUI.Label(new Rect(80,700 - hudOffsetY,40,30),""+holes[curentHole],"score");
				GUI.Label(new Rect(80,731 - hudOffsetY,40,30),""+noOfHits,"score");
					
				GUI.Label(new Rect(970,700 - hudOffsetY,40,30),""+curentHole,"score");
				GUI.Label(new Rect(970,731 - hudOffsetY,40,30),""+holeTotalScore,"score");
				
				// Touch builds get an on-screen pause button and all three tutorial phases; other
				// platforms get a text button and only phase 1.
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if(GUI.Button(new Rect(448,0,128,128),string.Empty,"pausemenu")){
						menu = pauseMenu;
						IASLoaded = false;
					}
					if(tutorialText)
					{
						if(tutorialPhase == 1){
							
							// Trace from swipeDefaultX 692, speed 1.5 and accel 0.1: the first
							// pass moves x to 690.5 and raises speed to 1.6. Speed grows while x >
							// 400, shrinks between 150 and 400, and is set to exactly 0 otherwise,
							// which is why the == 0 tests below match.
							swipeIconX -= swipeIconSpeed;
							
							if((swipeIconX > 400 && swipeColour >= 1)){
								swipeIconSpeed += swipeIconAccel;
								swipeColour = 1;
							}else if(swipeIconX >= 150 && swipeColour >= 1)
								swipeIconSpeed -= swipeIconAccel;
							else swipeIconSpeed = 0;
							
						
							// Stopped left of 200, the icon fades out; alpha falls by
							// Time.deltaTime per pass, since 2 * (dt / 2) equals dt.
							if(swipeIconSpeed == 0 && swipeIconX < 200)
							{
								//fade out picture
								swipeColour -= 2*(Time.deltaTime/2);
								GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, swipeColour);
							}
							else if(swipeIconSpeed == 0 && swipeIconX > 200)
							{
								//fade In Picture
								swipeColour += 2*(Time.deltaTime/2);
								GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, swipeColour);
							}
							
							// Once faded out, the icon jumps back to x = 692 with speed 0. Alpha
							// is below 1, so speed stays 0 and the x > 200 branch fades it back
							// in; after alpha reaches 1, speed starts growing again from 0.
							if(swipeColour <= 0)
								swipeIconX = swipeDefaultX;
							
							// Outside bird mode, alpha is forced back to 1 so the still icon is
							// fully visible.
							if(isInBirdMode == false){
								GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
							}
							
							if(isInBirdMode == true)
								GUI.DrawTexture(new Rect(swipeIconX,200,128,128),swipeIcon);
							else 
								
								GUI.DrawTexture(new Rect(swipeDefaultX,200,128,128),swipeIcon);
							
							// Restores full alpha so the labels and later widgets are not faded.
							GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
							
							// Styles howToPlayText2 to howToPlayText5 are drawn at the same
							// rectangle first, and the plain style is drawn last on top.
							for(int top = 2; top < 6; top++)
								GUI.Label(new Rect(312,125,400,50),"Swipe here to aim","howToPlayText"+top);
							
							GUI.Label(new Rect(312,125,400,50),"Swipe here to aim","howToPlayText");
						}
						
						if(tutorialPhase == 2){
							
							// The tap icon switches between y 200 and 210 each time tapIconTimer
							// runs out; at half speed, a tapIconDefault of 1 gives a switch about
							// every two seconds.
							if(tapIconY == 1)
								GUI.DrawTexture(new Rect(swipeDefaultX,200,128,128),swipeIcon);
							else
								GUI.DrawTexture(new Rect(swipeDefaultX,210,128,128),swipeIcon);
							
							if(tapIconTimer >= 0)
								tapIconTimer -= Time.deltaTime/2;
							else
							{
								tapIconTimer = tapIconDefault;
								if(tapIconY == 1) tapIconY = 2;
								else tapIconY = 1;
							}
							
							for(int top = 2; top < 6; top++)
								GUI.Label(new Rect(312,125,400,50),"Double-tap to aim at the flag","howToPlayText"+top);
							
							GUI.Label(new Rect(312,125,400,50),"Double-tap to aim at the flag","howToPlayText");
						}
						if(tutorialPhase == 3){
							
							if(tapIconY == 1)
								GUI.DrawTexture(new Rect((swipeDefaultX - 300),550,128,128),swipeIcon);
							else
								GUI.DrawTexture(new Rect((swipeDefaultX - 300),560,128,128),swipeIcon);
							
							if(tapIconTimer >= 0)
								tapIconTimer -= Time.deltaTime/2;
							else
							{
								tapIconTimer = tapIconDefault;
								if(tapIconY == 1) tapIconY = 2;
								else tapIconY = 1;
							}
							
							for(int top = 2; top < 6; top++)
								GUI.Label(new Rect(312,130,400,50),"Tap the ball once to start the power bar, tap again to take a shot","howToPlayText"+top);
							
							GUI.Label(new Rect(312,130,400,50),"Tap the ball once to start the power bar, tap again to take a shot","howToPlayText");
						}
						
					}
					
				}else{
					// Desktop pause control: a text button showing the localized "PRESS_ESC"
					// string.
					if(GUI.Button(new Rect(487,30,50,50),Language.Get("PRESS_ESC"),"pauseText")){
						menu = pauseMenu;
						IASLoaded = false;
					}
				if(tutorialText)
				{
					if(tutorialPhase == 1){
						
						swipeIconX -= swipeIconSpeed;
						
						if((swipeIconX > 400 && swipeColour >= 1)){
							swipeIconSpeed += swipeIconAccel;
							swipeColour = 1;
						}else if(swipeIconX >= 150 && swipeColour >= 1)
							swipeIconSpeed -= swipeIconAccel;
						else swipeIconSpeed = 0;
						
					
						if(swipeIconSpeed == 0 && swipeIconX < 200)
						{
							//fade out picture
							swipeColour -= 2*(Time.deltaTime/2);
							GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, swipeColour);
						}
						else if(swipeIconSpeed == 0 && swipeIconX > 200)
						{
							//fade In Picture
							swipeColour += 2*(Time.deltaTime/2);
							GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, swipeColour);
						}
						
						if(swipeColour <= 0)
							swipeIconX = swipeDefaultX;
						
						if(isInBirdMode == false){
							GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
						}
						
						if(isInBirdMode == true)
							GUI.DrawTexture(new Rect(swipeIconX,200,128,128),swipeIcon);
						else 
							
							GUI.DrawTexture(new Rect(swipeDefaultX,200,128,128),swipeIcon);
						
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
						
						for(int top = 2; top < 6; top++)
							GUI.Label(new Rect(312,125,400,50),"Swipe here to aim","howToPlayText"+top);
						
						GUI.Label(new Rect(312,125,400,50),"Swipe here to aim","howToPlayText");
					}
					
				}
				}
				// Escape pauses from within the in-play block, so it does nothing once the ball is
				// in the hole.
				if(Input.GetKeyDown(KeyCode.Escape)){
					menu = pauseMenu;
					IASLoaded = false;
				}
			}
		}

		// Pause screen: mute toggle, in-house ad, and resume, restart, main menu and more-games
		// buttons.
		if(menu == pauseMenu)
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;

			// Mute sets volume to 0 and unmute restores 0.25, so any volume set before the first
			// mute is not restored.
			if(musicIsMuted == false)
			{
				if(GUI.Button(new Rect(448,10, 128, 128),string.Empty,"mute")){
					musicIsMuted = true;
					gameObject.audio.volume = 0;
				}
			}
			else
			{
				if(GUI.Button(new Rect(448,10, 128, 128),string.Empty,"unmute")){
					musicIsMuted = false;
					gameObject.audio.volume = 0.25f;
				}
			}

			(GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot)) as camPivot).canTurnCamera = false;
			(GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl)) as ballControl).enabled = false;
			advertWidth = 450;
			advertHeight = 450;
			advertPosX = 100;
			advertPosY = 150;
			if (IASInstance.LoadedAdTexture != null && IASInstance.LoadedAdTexture.height > 300){
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),IASInstance.LoadedAdTexture);
				if (IASLoaded == false){
					IASLoaded = true;
					Analytics.gua.sendEventHit("Internal Advertisements","AdShown", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Pause Menu", -1);
				}
			}else{
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight), Resources.Load("GUI/IASDefaultSquare", typeof(Texture2D)) as Texture2D);
			}
			if(GUI.Button(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),string.Empty, "IAS")){
				if(IASInstance.LoadedAdInfo != null){
					Application.OpenURL(IASInstance.LoadedAdInfo.AdUrl);
					Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Pause Menu", -1);
				}else{
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("Internal Advertisements", "Default Ad Clicked: linked to App Store", "Pause Menu", -1);
				}
			}
			
			// Resuming re-enables camera turning and resets the swipe tutorial; the in-play block
			// re-enables the ball on its next pass.
			if(GUI.Button(new Rect(654,150,256,98),string.Empty,"resume")){
				Time.timeScale = 1;
				menu = gameMenu;
				swipeIconX = swipeDefaultX;
				tutorialPhase = 1;
				swipeIconSpeed = defaultIconSpeed;
				(GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot)) as camPivot).canTurnCamera = true;
			}
			// Restart reloads the current scene and clears only the stroke count; the hole number
			// is unchanged.
			if(GUI.Button(new Rect(654,270,256,98),string.Empty,"restartbutton")){
				Time.timeScale = 1;
				menu = gameMenu;
				swipeIconX = swipeDefaultX;
				tutorialPhase = 1;
				swipeIconSpeed = defaultIconSpeed;
				noOfHits = 0;
				Application.LoadLevel(Application.loadedLevel);
				(GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot)) as camPivot).canTurnCamera = true;
				(GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl)) as ballControl).enabled = true;
			}
			// Leaving to the main menu sets curentHole to 0, so Update reads holes[0] as par until
			// a hole is chosen.
			if(GUI.Button(new Rect(654,390,256,98),string.Empty,"mainmenu")){
				Time.timeScale = 1;
				menu = mainMenu;
				loadAds = true;
				IASLoaded = false;
				Application.LoadLevel(0);
				curentHole = 0;
				(GameObject.Find("CamControl(Clone)").GetComponent(typeof(camPivot)) as camPivot).canTurnCamera = true;
				(GameObject.Find("ball(Clone)").GetComponent(typeof(ballControl)) as ballControl).enabled = true;
			}
			if(GUI.Button(new Rect(654,510,256,96),string.Empty,"moregames")){
				Application.OpenURL(StoreLink);
				Analytics.gua.sendEventHit("More Games","ButtonClicked","Pause Menu", -1);
			}
		}

		// Frees the cursor on any screen while the ball is in the hole, so the level-complete
		// buttons can be clicked.
		if(isInHole == true){
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
		// Level-complete panel. It runs on every pass while the ball is in, so its saves and sums
		// repeat each pass with the same result.
		if(isInHole == true && menu == gameMenu)
		{
			// Raises progress to the next hole and never lowers it: finishing hole 3 sets Level to
			// 4, which opens level-select box 3 (hole 4).
			if(PlayerPrefs.GetInt("Level") < curentHole+1)
				PlayerPrefs.SetInt("Level",curentHole+1);
			// A new record is written when none exists or when this hole took fewer strokes than
			// the saved best.
			if(!PlayerPrefs.HasKey("RecordLevel"+(curentHole-1).ToString()))
				PlayerPrefs.SetInt("RecordLevel"+(curentHole-1).ToString(),holesHits[curentHole]);
			else
			if(PlayerPrefs.GetInt("RecordLevel"+(curentHole-1).ToString()) > holesHits[curentHole])
				PlayerPrefs.SetInt("RecordLevel"+(curentHole-1).ToString(),holesHits[curentHole]);
			
			// Recomputed from zero each pass, so repeating the loop never double-counts. With
			// per-hole scores {+1, -1} for holes 1 and 2, finishing hole 2 shows 0.
			totalGameScore = 0;
			GUI.DrawTexture(new Rect(600,100, 300 , 350), scoreMenuTexture);
		
			GUI.Label(new Rect(820,250,30,30), ""+holes[curentHole],"par");
			GUI.Label(new Rect(820,360,30,30), ""+holesHits[curentHole],"hits");
			for(int loop = 1; loop <= curentHole; loop ++)
				totalGameScore += holesTotal[loop];
			
			
			advertWidth = 450;
			advertHeight = 450;
			advertPosX = 25;
			advertPosY = 100;
			if (IASInstance.LoadedAdTexture != null && IASInstance.LoadedAdTexture.height > 300){
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),IASInstance.LoadedAdTexture);
				if (IASLoaded == false){
					IASLoaded = true;
					Analytics.gua.sendEventHit("Internal Advertisements","AdShown: "+IASInstance.LoadedAdInfo.AdUrl.ToString(), " - Level Complete Screen", -1);
				}
			}else{
				GUI.DrawTexture(new Rect(advertPosX,advertPosY,advertWidth,advertHeight), Resources.Load("GUI/IASDefaultSquare", typeof(Texture2D)) as Texture2D);
			}
			if(GUI.Button(new Rect(advertPosX,advertPosY,advertWidth,advertHeight),string.Empty, "IAS")){
				if(IASInstance.LoadedAdInfo != null){
					Application.OpenURL(IASInstance.LoadedAdInfo.AdUrl);
					Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IASInstance.LoadedAdInfo.AdUrl.ToString()+" - Level Complete Screen", -1);
				}else{
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("Internal Advertisements", "Default Ad Clicked: linked to App Store", "Level Complete Screen", -1);
				}
			}
			
		
			// Holes before the last offer main menu, next hole and more games.
			if(curentHole < noOfHoles)
			{
				if(GUI.Button(new Rect(380,625,256, 98),string.Empty,"mainmenu")){
					Application.LoadLevel(0);
					Screen.lockCursor = false;
					Screen.showCursor = true;
					menu = mainMenu;
					loadAds = true;
					isInHole = false;
					curentHole = 1;			
					noOfHits = 0;
					holeTotalScore = 0;
					totalGameScore = 0;
					IASLoaded = false;
				}
				
			  	
				if(GUI.Button(new Rect(650,625,256, 98),string.Empty,"nexthole")){
					print("Time: "+Time.time);
					// The inner check repeats the outer one, so curentHole never passes noOfHoles.
					if(curentHole < noOfHoles)
						curentHole ++;
					Screen.lockCursor = true;
					Screen.showCursor = false;
					ShowAd();
					// Loads the scene whose index is the new hole number, after the interstitial
					// has been requested to show.
					Application.LoadLevel(curentHole);
					isInHole = false;
					noOfHits = 0;
					holeTotalScore = 0;
					IASLoaded = false;
				}
				if(GUI.Button(new Rect(100,625,256,98),string.Empty,"moregames")){
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("More Games","ButtonClicked","Level Complete Screen", -1);
				}
				
			}
			
			// The last hole offers Finish instead of Next.
			if(curentHole == noOfHoles)
			{
				// Leaving gameMenu stops the panel above from recomputing, so totalGameScore keeps
				// the sum the score screen shows.
				if(GUI.Button(new Rect(650,625,256, 98),string.Empty,"finish")){
					winGame = true;
					menu = scoreMenu;
					noOfHits = 0;
					holeTotalScore = 0;
					Application.LoadLevel(0);
					Screen.lockCursor = false;
					Screen.showCursor = true;
					curentHole = 1;
					IASLoaded = false;
				}
				if(GUI.Button(new Rect(100,625,256,98),string.Empty,"moregames")){
					Application.OpenURL(StoreLink);
					Analytics.gua.sendEventHit("More Games","ButtonClicked","Level Complete Screen", -1);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Runs once per frame, after the hole's scene objects exist, and keeps the derived hole scores
	/// current.
	/// </summary>
	public virtual void Update(){
		// Inside a hole scene, the loaded scene index goes to the log only when both arrow clones
		// are found; otherwise nothing happens.
		if ((!GameObject.Find("arrowL(Clone)") || !GameObject.Find("arrowR(Clone)")) && Application.loadedLevel >= 1){
			
		}
		else if(Application.loadedLevel >= 1)
			print(Application.loadedLevel);
		
		
		// Relative score: par 3 with 5 strokes gives +2, and par 4 with 3 strokes gives -1.
		holeTotalScore = noOfHits - holes[curentHole];
		
		// While the ball is in, this frame's relative score and stroke count overwrite the entries
		// for the current hole number.
		if(isInHole)
		{
				holesTotal[curentHole] = holeTotalScore;
				holesHits[curentHole]	= noOfHits;
		}
		

	}
	
	/// <summary>
	/// Handles content unlock messages: "levelPack" sets levelUnlock to 1, which draws rows 3 and 4
	/// of the level grid, and "reset" sets it to 0. Any other message leaves it unchanged.
	/// </summary>
	public virtual void unlockContent(string message){
		
		switch (message) {
			case "levelPack" :
				print("UnlockLevels");
				levelUnlock = 1;
				break;
			case "reset" :
				levelUnlock = 0;
				break;
		}
	}


}
