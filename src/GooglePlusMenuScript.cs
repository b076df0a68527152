/*
 * Draws a Unity immediate-mode menu with three sections (achievements, leaderboards and sign-in),
 * fills them from Google Play Game Services calls, and lets touch drags scroll its tables. On each
 * GUI pass OnGUI rescales fonts from the screen width and draws the fixed side buttons. It then
 * opens the two windows of whichever section flag is set, and every window is drawn through
 * DoMyWindow, which picks a drawing method by window ID. The side buttons set one section flag and
 * clear the others, but the score-load callback can raise the leaderboards flag later, so the
 * order of OnGUI's if-else tests decides which section shows. Update turns finger movement into
 * DragMovement, which the table windows add to their scroll position when drawn. Awake assigns the
 * window IDs and leaderboard type codes before the first OnGUI, and OnEnable and OnDisable pair
 * the subscriptions to GPGManager's events.
 */
using UnityEngine;
using System.Collections.Generic;

public class GooglePlusMenuScript : MonoBehaviour {

	// Variables referring to Screen size:
	private float sw;
	private float sh;
	// Variables related to the achievements window:
	private List<GPGAchievementMetadata> ListOfGPGAchievements = new List<GPGAchievementMetadata>();

	/// <summary>
	/// Window rects are rebuilt from the screen size on every pass. Update also reads the two table
	/// rects for touch hit-testing, so they keep the last drawn position between frames.
	/// </summary>
	private Rect AchievementsProgressWindowRect;
	private Rect AchievementsTableWindowRect;
	/// <summary>
	/// Section flags read by OnGUI; each side button clears the other two before setting its own.
	/// </summary>
	private bool AchievementsButtonIsPressed;
	private Vector2 AchievementsScrollPosition = Vector2.zero;
	public Texture TextureAchievementLocked;
	public Texture TextureAchievementUnLocked;
	/// <summary>
	/// Window IDs passed to GUI.Window and compared in DoMyWindow's if-else chain. They must stay
	/// distinct, because the first match in that chain wins; Awake assigns 1 to 6.
	/// </summary>
	private int ACHIEVEMENTS_PROGRESS_WINDOW;
	private int ACHIEVEMENTS_TABLE_WINDOW;
	
	// Variables related to the leaderboards window:
	private List<GPGScore> ListOfGPGScores = new List<GPGScore>();
	
	private Rect LeaderboardsMenuWindowRect;
	private Rect LeaderboardsTableWindowRect;
	private bool LeaderboardsButtonIsPressed;
	private Vector2 LeaderboardScrollPosition = Vector2.zero;
	private int LEADERBOARDS_MENU_WINDOW;
	private int LEADERBOARDS_TABLE_WINDOW;
	
	/// <summary>
	/// 0 until the leaderboards button is first pressed. After that it holds one of the two codes
	/// below (1 or 2 after Awake), which picks the list requested and the label shown.
	/// </summary>
	private int LOADED_LEADERBOARD_TYPE;
	private int LEADERBOARD_ISSOCIAL;
	private int LEADERBOARD_PERSONALWINDOW;
	
	// Variables related to the sign in/out window:
	private Rect SignOutHeaderWindowRect;
	private Rect SignOutTableWindowRect;
	private bool SignInButtonIsPressed;
	private int SIGN_OUT_HEADER_WINDOW;
	private int SIGN_OUT_TABLE_WINDOW;
	
	// GUI Skins
	public GUISkin SkinAchievementsProgress;
	public GUISkin SkinAchievementsTable;
	public GUISkin SkinLeaderboardsMenu;
	public GUISkin SkinLeaderboardTable;
	public GUISkin SkinSignOutHeader;
	public GUISkin SkinSignOutTable;
	
	/// <summary>
	/// Fraction of the screen width used for both sides of the square close and arrow buttons. For
	/// example, 0.1 of an 800-pixel width gives 80×80 pixels.
	/// </summary>
	private float ButtonCircleRadius;
	/// <summary>
	/// Font sizing inputs, reset in every OnGUI; FontSizeScaler multiplies FontSizeBase in all
	/// windows.
	/// </summary>
	private float FontScaleBaseScreenWidth;
	private float FontSizeBase;
	private float FontSizeScaler;
	
	// Styles for the menus and buttons
	public GUIStyle MenuLabelCareerStyle;
	public GUIStyle MenuButtonCloseStyle;
	public GUIStyle MenuButtonAchievementsStyle;
	public GUIStyle MenuButtonLeaderboardsStyle;
	public GUIStyle MenuButtonProgressBarLeftStyle;
	public GUIStyle MenuButtonProgressBarRightStyle;
	public GUIStyle MenuLabelLeaderboardsStyle;
	public GUIStyle MenuButtonSignInStyle;

	/// <summary>
	/// Leaderboard ID copied from MainMenuScript in Awake and passed to every score load.
	/// </summary>
	private string LeaderboardTopScore;
	public Texture TextureSignInNormal;
	public Texture TextureSignInActive;
	public Texture TextureSignOutNormal;
	public Texture TextureSignOutActive;
	
	// Variables related to scrolling
	private float DragMovement;
	/// <summary>
	/// fingerId of the touch that owns scrolling, or -1 when no finger does.
	/// </summary>
	private int ScrollTouchID = -1;
	private Vector2 ScrollTouchOrigin;
	/// <summary>
	/// Rate per second for easing the scroll glide to a stop; Awake sets it to 2.
	/// </summary>
	private int HowFastScrollingEnds;

	/// <summary>
	/// Runs for every GUI event, so all layout is recomputed from the current screen size on each
	/// call and nothing goes stale after a resize or rotation.
	/// </summary>
	void OnGUI() {
		sw = Screen.width;
		sh = Screen.height;
		ButtonCircleRadius = .1f;
		FontScaleBaseScreenWidth = 480f;
		FontSizeBase = 17f;
		
		// if the Screen Width is equal to the "base" screen width...
		if (sw == 480) { 
			// font is normal...
			FontSizeScaler = 1f; 
		} else {
			// otherwise, it modifies proportionally:
			FontSizeScaler = (sw/FontScaleBaseScreenWidth)*0.9f; // this proportion takes a buffer
		}
		
		// The side buttons are drawn before the section windows, so a click changes the flags that
		// the tests below read in the same pass.
		drawCareerLabel();
		drawCloseButton();
		drawAchievementsButton();
		drawLeaderboardsButton();
		DrawSignInButton();

		// Priority comes from the if-else order: achievements win over leaderboards, which win
		// over sign-in, when more than one flag is true.
		if (AchievementsButtonIsPressed) {
			PrepareToDrawAchievementsProgressWindow();
			PrepareToDrawAchievementsTableWindow();
		} else if (LeaderboardsButtonIsPressed) {
			PrepareToDrawLeaderboardsMenuWindow();
			PrepareToDrawLeaderboardsTableWindow();
		} else if (SignInButtonIsPressed) {
			PrepareToDrawSignOutHeaderWindow();
			PrepareToDrawSignOutTableWindow();
		}
	}

	/// <summary>
	/// Shared callback for every GUI.Window. The ID it receives is the first argument of the
	/// matching PrepareToDraw call, and anything drawn inside it uses coordinates relative to that
	/// window's top-left corner.
	/// </summary>
	void DoMyWindow(int windowID) {	
		// The indices for the Window IDs come from the PrepareWindow function "GUI.Window(int windexID...".
		if (windowID == ACHIEVEMENTS_PROGRESS_WINDOW) {
			DrawAchievementsProgressWindow();
		} else if (windowID == ACHIEVEMENTS_TABLE_WINDOW) {
			DrawAchievementsTableWindow();
		} else if (windowID == LEADERBOARDS_MENU_WINDOW) {
			DrawLeaderboardsMenuWindow();
		} else if (windowID == LEADERBOARDS_TABLE_WINDOW) {
			DrawLeaderboardsTableWindow();
		} else if (windowID == SIGN_OUT_HEADER_WINDOW) {
			DrawSignOutHeaderWindow();
		} else if (windowID == SIGN_OUT_TABLE_WINDOW) {
			DrawSignOutTableWindow();
		}
	}
	
	/// <summary>
	/// Label with an empty string; the style alone supplies its look. It spans from 3% to 40% of
	/// the width, starting 8% down the screen.
	/// </summary>
	void drawCareerLabel () {
		GUI.Label (new Rect(sw*.03f, sh*.08f, sw*.37f, sh*.16f), string.Empty, MenuLabelCareerStyle);
	}
	
	/// <summary>
	/// Square button near the top whose side is ButtonCircleRadius times the width. Clicking it
	/// leaves this menu by loading the scene named Main.
	/// </summary>
	void drawCloseButton () {
		if (GUI.Button(new Rect(sw*0.34f, sh*0.02f, (sw*ButtonCircleRadius), (sw*ButtonCircleRadius)), string.Empty, MenuButtonCloseStyle)) {
			Application.LoadLevel("Main");
		}
	}
	
	/// <summary>
	/// Top side button, at 21% of screen height. A click clears the other two flags and fetches
	/// achievement metadata before raising its own flag.
	/// </summary>
	void drawAchievementsButton () {
		if (GUI.Button(new Rect(sw*0.03f, sh*0.21f, sw*0.37f, sh*0.16f), string.Empty, MenuButtonAchievementsStyle)) {
			LeaderboardsButtonIsPressed = false;
			SignInButtonIsPressed = false;
			ListOfGPGAchievements = PlayGameServices.getAllAchievementMetadata();
			AchievementsButtonIsPressed = true;
		}
	}
	
	/// <summary>
	/// Places a strip above the table: x = sw*0.468, width sw*0.48, top at sh*0.08 and height
	/// sh*0.155. The rect GUI.Window returns is stored but rebuilt from these numbers on the next
	/// call.
	/// </summary>
	void PrepareToDrawAchievementsProgressWindow () {
		float WindowHeightPercentage = 0.155f;
		
		AchievementsProgressWindowRect = new Rect(sw/2-(sw*0.032f), (sh/2)-sh*0.42f, sw*0.48f, sh*WindowHeightPercentage);
		AchievementsProgressWindowRect = GUI.Window(ACHIEVEMENTS_PROGRESS_WINDOW, AchievementsProgressWindowRect, DoMyWindow, string.Empty, SkinAchievementsProgress.window);
	}
	
	/// <summary>
	/// Shows one of three texts: a plain title when offline or signed out, a loading message while
	/// the list is empty, and otherwise the unlocked share.
	/// </summary>
	void DrawAchievementsProgressWindow () {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			SkinAchievementsProgress.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, AchievementsProgressWindowRect.width, AchievementsProgressWindowRect.height), "Achievements", SkinAchievementsProgress.label);
			
		}
		else if (!PlayGameServices.isSignedIn()) {
			SkinAchievementsProgress.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, AchievementsProgressWindowRect.width, AchievementsProgressWindowRect.height), "Achievements", SkinAchievementsProgress.label);
		}
		else {
			SkinAchievementsProgress.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			// An empty list is treated as not loaded yet. The window shows a loading message and
			// asks for the metadata again on every GUI pass until a non-empty list arrives.
			int TotalAchievementsCount = ListOfGPGAchievements.Count;
			if (TotalAchievementsCount == 0) {
				GUI.Label(new Rect(0, 0, AchievementsProgressWindowRect.width, AchievementsProgressWindowRect.height), "Retrieving data...", SkinAchievementsProgress.label);
				ListOfGPGAchievements = PlayGameServices.getAllAchievementMetadata();
			} else {
				// Entries with state 0 count as unlocked, the same test the table uses for yellow
				// rows. For example, 17 of 21 gives 80.952…, shown as 81.0% followed by 17/21.
				int UnlockedCount = 0;
				foreach (GPGAchievementMetadata achievementMetadata in ListOfGPGAchievements) {
					if (achievementMetadata.state == 0) UnlockedCount = UnlockedCount+1;
				}
				var ProgressPercentage = ((float)UnlockedCount/TotalAchievementsCount)*100; // It yields a result like: 17.41%
				string ProgressPercentageString = ProgressPercentage.ToString("F1")+"%    "; // passes from 17.41 to 17.4%
				string ProgressCountString = UnlockedCount+"/"+TotalAchievementsCount; // passes from <17,41> to <17/21> for example
				GUI.Label(new Rect(0, 0, AchievementsProgressWindowRect.width, AchievementsProgressWindowRect.height), "Achievement progress     "+ProgressPercentageString+ProgressCountString, SkinAchievementsProgress.label);
			}
		}
	}
	
	/// <summary>
	/// Same x and width as the progress strip, starting at sh*0.2 and sh*0.65 tall.
	/// </summary>
	void PrepareToDrawAchievementsTableWindow () {
		float WindowHeightPercentage = 0.65f;
		
		AchievementsTableWindowRect = new Rect(sw/2-(sw*0.032f), (sh/2)-sh*0.3f, sw*0.48f, sh*WindowHeightPercentage);
		AchievementsTableWindowRect = GUI.Window(ACHIEVEMENTS_TABLE_WINDOW, AchievementsTableWindowRect, DoMyWindow, string.Empty, SkinAchievementsTable.window);
	}
	
	/// <summary>
	/// Rows are laid out by hand. Row n starts at n*(title font + description font + 2% of window
	/// height), with the title on top and the description one title-font lower. For example, fonts
	/// of 30 and 24 in a 500-pixel window give 64-pixel rows.
	/// </summary>
	void DrawAchievementsTableWindow () {
		int FontSizeAchievementsTable = (int)(FontSizeBase*FontSizeScaler*1f);
		int FontSizeAchievementsSubtable = (int)(FontSizeBase*FontSizeScaler*.8f);
		float BufferBetweenEachLabel = (AchievementsTableWindowRect.height*2/100); // <-- The space between each achievement
		float AchievementTitleH = FontSizeAchievementsTable*1.2f; // Height of the row representing the Achievement Title
		float AchievementDescriptionH = FontSizeAchievementsSubtable*1.2f; // Height of the row representing the Achievement Description

		// The content height counts at least 20 rows even when there are fewer achievements, so
		// the scroll view keeps a minimum scroll range. With 64-pixel rows that is 1280 pixels.
		int AchievementsCount = ListOfGPGAchievements.Count;
		if (AchievementsCount < 20) {
			AchievementsCount = 20;
		}
		// Each branch opens its own scroll view, so the offline and signed-out messages sit in the
		// same area as the table and move with DragMovement too.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			// The requested position is the last position plus DragMovement. BeginScrollView
			// clamps it to the content and returns the result, which is stored so drags build up
			// across frames.
			AchievementsScrollPosition = GUI.BeginScrollView (new Rect (0, AchievementsTableWindowRect.height*.08f, AchievementsTableWindowRect.width, AchievementsTableWindowRect.height*.84f),
			                                      new Vector2(AchievementsScrollPosition.x, AchievementsScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, AchievementsTableWindowRect.width*0.9f, AchievementsCount*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel)));

			// The skin's label style is one shared object for all labels in this window.
			// Alignment, padding and size are therefore set before each draw, or the previous
			// label's settings would carry over.
			SkinAchievementsTable.label.alignment = TextAnchor.UpperLeft;
			SkinAchievementsTable.label.padding.left = (int)(AchievementsTableWindowRect.width*.1f);
			SkinAchievementsTable.label.padding.right = (int)(AchievementsTableWindowRect.width*.1f);
			SkinAchievementsTable.label.fontSize = FontSizeAchievementsTable; 
			GUI.Label(new Rect(0, 0, AchievementsTableWindowRect.width, (AchievementTitleH*2)), "Could not connect to the Internet.", SkinAchievementsTable.label);
			GUI.EndScrollView();
		}
		else if (!PlayGameServices.isSignedIn()) {
			AchievementsScrollPosition = GUI.BeginScrollView (new Rect (0, AchievementsTableWindowRect.height*.08f, AchievementsTableWindowRect.width, AchievementsTableWindowRect.height*.84f),
			                                      new Vector2(AchievementsScrollPosition.x, AchievementsScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, AchievementsTableWindowRect.width*0.9f, AchievementsCount*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel)));

			SkinAchievementsTable.label.alignment = TextAnchor.UpperLeft;
			SkinAchievementsTable.label.padding.left = (int)(AchievementsTableWindowRect.width*.1f);
			SkinAchievementsTable.label.padding.right = (int)(AchievementsTableWindowRect.width*.1f);
			SkinAchievementsTable.label.fontSize = FontSizeAchievementsTable; 
			GUI.Label(new Rect(0, 0, AchievementsTableWindowRect.width, (AchievementTitleH*2)), "To see the achievements table, you need to be signed in Google+.", SkinAchievementsTable.label);
			GUI.EndScrollView();
		}
		else {
			AchievementsScrollPosition = GUI.BeginScrollView (new Rect (0, AchievementsTableWindowRect.height*.08f, AchievementsTableWindowRect.width, AchievementsTableWindowRect.height*.84f),
			                                      new Vector2(AchievementsScrollPosition.x, AchievementsScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, AchievementsTableWindowRect.width*0.9f, AchievementsCount*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel)));
			// Pos counts drawn rows and sets their y offset. TextureToLoad starts null, and for a
			// state other than 0 or 1 it keeps the previous row's texture and colour.
			int Pos = 0;
			Texture TextureToLoad = null;
			foreach (GPGAchievementMetadata achievementMetadata in ListOfGPGAchievements) {
				if (achievementMetadata.state == 0) { // if the achievement is unlocked...
					TextureToLoad = TextureAchievementUnLocked;
					GUI.contentColor = Color.yellow;
				}
				else if (achievementMetadata.state == 1) { // if the achievement is locked...
					TextureToLoad = TextureAchievementLocked;
					GUI.contentColor = Color.white;
				}
				// The icon sits at 10% of the window width, slightly below the row top. Its size
				// comes from screen height rather than from the window.
				GUI.DrawTexture(new Rect(AchievementsTableWindowRect.width*.1f, Pos*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel)+(AchievementsTableWindowRect.height*0.01f), sh*.1f, sh*.093f), TextureToLoad, ScaleMode.ScaleToFit, true, 0);
				
				SkinAchievementsTable.label.alignment = TextAnchor.UpperLeft;
				
				// Text starts 26% into the window, leaving room for the icon to its left.
				SkinAchievementsTable.label.padding.left = (int)(AchievementsTableWindowRect.width*.26f);
				SkinAchievementsTable.label.padding.right = 0;
				SkinAchievementsTable.label.fontSize = FontSizeAchievementsTable;
				GUI.Label(new Rect(0, Pos*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel), AchievementsTableWindowRect.width, AchievementTitleH), achievementMetadata.name, SkinAchievementsTable.label);
	
				SkinAchievementsTable.label.alignment = TextAnchor.UpperLeft;
				
				SkinAchievementsTable.label.padding.left = (int)(AchievementsTableWindowRect.width*.26f);
				SkinAchievementsTable.label.padding.right = 0;
				SkinAchievementsTable.label.fontSize = FontSizeAchievementsSubtable;
				// The description is drawn one title-font height below the title, inside the same
				// row slot.
				GUI.Label(new Rect(0, Pos*(FontSizeAchievementsTable+FontSizeAchievementsSubtable+BufferBetweenEachLabel)+(FontSizeAchievementsTable), AchievementsTableWindowRect.width, AchievementDescriptionH), achievementMetadata.achievementDescription, SkinAchievementsTable.label);
				Pos = Pos+1;
			}
			GUI.EndScrollView();
		}
	}

	void drawLeaderboardsButton () {
		// Second side button, at 34% of screen height.
		if (GUI.Button(new Rect(sw*0.03f, sh*0.34f, sw*0.37f, sh*0.16f), string.Empty, MenuButtonLeaderboardsStyle)) {
			AchievementsButtonIsPressed = false;
			SignInButtonIsPressed = false;
			// Zero means no leaderboard has been loaded yet, so the first click defaults to My
			// circles. Later clicks reload whichever type is current. The flag pair (true, false)
			// always goes with the "My circles" label and (false, true) with "Public".
			if (LOADED_LEADERBOARD_TYPE == 0) {
				LOADED_LEADERBOARD_TYPE = LEADERBOARD_ISSOCIAL;
				PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, true, false);
			} else if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_ISSOCIAL){
				PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, true, false);
			} else if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_PERSONALWINDOW){
				PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, false, true);
			}
			LeaderboardsButtonIsPressed = true;
		}
	}
	
	/// <summary>
	/// Same geometry as the achievements progress strip, so switching sections keeps the windows in
	/// place.
	/// </summary>
	void PrepareToDrawLeaderboardsMenuWindow () {
		float WindowHeightPercentage = 0.155f; // Buttons Window
		
		LeaderboardsMenuWindowRect = new Rect(sw/2-sw*0.032f, (sh/2)-sh*0.42f, sw*0.48f, sh*WindowHeightPercentage);
		LeaderboardsMenuWindowRect = GUI.Window(LEADERBOARDS_MENU_WINDOW, LeaderboardsMenuWindowRect, DoMyWindow, string.Empty, SkinLeaderboardsMenu.window);
	}
	
	/// <summary>
	/// When signed in, two arrow buttons sit at the strip's left and right edges and the label
	/// names the current list. Both arrows do the same thing: swap between the two list types and
	/// request the matching scores.
	/// </summary>
	void DrawLeaderboardsMenuWindow () {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			SkinLeaderboardsMenu.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, LeaderboardsMenuWindowRect.width, LeaderboardsMenuWindowRect.height), "Leaderboards", SkinLeaderboardsMenu.label);
		}
		else if (!PlayGameServices.isSignedIn()) {
			SkinLeaderboardsMenu.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, LeaderboardsMenuWindowRect.width, LeaderboardsMenuWindowRect.height), "Leaderboards", SkinLeaderboardsMenu.label);
		}
		else {
			// Negative y lifts the arrow slightly above the window top, since coordinates here are
			// window-relative.
			if (GUI.Button(new Rect(sw*0f, sh*-0.01f, (sw*ButtonCircleRadius), (sw*ButtonCircleRadius)), string.Empty, MenuButtonProgressBarLeftStyle)) {
				// A type of 0 matches neither branch, so the arrows do nothing until a list type
				// has been chosen.
				if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_ISSOCIAL) {
					PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, false, true);
					LOADED_LEADERBOARD_TYPE = LEADERBOARD_PERSONALWINDOW;
				} else if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_PERSONALWINDOW){
					PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, true, false);
					LOADED_LEADERBOARD_TYPE = LEADERBOARD_ISSOCIAL;
				}
			}
			if (GUI.Button (new Rect(sw*0.38f, sh*-0.01f, (sw*ButtonCircleRadius), (sw*ButtonCircleRadius)), string.Empty, MenuButtonProgressBarRightStyle)) {
				if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_ISSOCIAL) {
					PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, false, true);
					LOADED_LEADERBOARD_TYPE = LEADERBOARD_PERSONALWINDOW;
				} else if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_PERSONALWINDOW){
					PlayGameServices.loadScoresForLeaderboard(LeaderboardTopScore, GPGLeaderboardTimeScope.AllTime, true, false);
					LOADED_LEADERBOARD_TYPE = LEADERBOARD_ISSOCIAL;
				}
			}
			
			// The label shows the new type in the same pass as the click, before the requested
			// scores arrive.
			if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_ISSOCIAL) {
				SkinLeaderboardsMenu.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
				GUI.Label(new Rect(0, 0, LeaderboardsMenuWindowRect.width, LeaderboardsMenuWindowRect.height), "My circles", SkinLeaderboardsMenu.label);
			}
			else if (LOADED_LEADERBOARD_TYPE == LEADERBOARD_PERSONALWINDOW) {
				SkinLeaderboardsMenu.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
				GUI.Label(new Rect(0, 0, LeaderboardsMenuWindowRect.width, LeaderboardsMenuWindowRect.height), "Public", SkinLeaderboardsMenu.label);
			}
		}
	}
	
	/// <summary>
	/// Same placement as the achievements table.
	/// </summary>
	void PrepareToDrawLeaderboardsTableWindow () {
		float WindowHeightPercentage = 0.65f;
		
		LeaderboardsTableWindowRect = new Rect(sw/2-(sw*0.032f), (sh/2)-sh*0.3f, sw*0.48f, sh*WindowHeightPercentage);
		LeaderboardsTableWindowRect = GUI.Window(LEADERBOARDS_TABLE_WINDOW, LeaderboardsTableWindowRect, DoMyWindow, string.Empty, SkinLeaderboardTable.window);
	}
	
	/// <summary>
	/// Each score row is the font size plus 2% of the window height tall. As in the achievements
	/// table, the content height counts at least 20 rows.
	/// </summary>
	void DrawLeaderboardsTableWindow () {

		int FontSizeLeaderboardsTable = (int)(FontSizeBase*FontSizeScaler*1f);
		float BufferBetweenEachLabel = (LeaderboardsTableWindowRect.height*2/100); // <-- The space between each score
		float ScoreTitleH = FontSizeLeaderboardsTable*1.2f; // Height of the row representing the score
		
		int LeaderboardsCount = ListOfGPGScores.Count;
		if (LeaderboardsCount < 20) {
			LeaderboardsCount = 20;
		}
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			LeaderboardScrollPosition = GUI.BeginScrollView (new Rect (0, LeaderboardsTableWindowRect.height*.08f, LeaderboardsTableWindowRect.width, LeaderboardsTableWindowRect.height*.84f),
			                                      new Vector2(LeaderboardScrollPosition.x, LeaderboardScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, LeaderboardsTableWindowRect.width*0.9f, LeaderboardsCount*(FontSizeLeaderboardsTable+BufferBetweenEachLabel)));
			SkinLeaderboardTable.label.alignment = TextAnchor.UpperLeft;
			SkinLeaderboardTable.label.padding.left = (int)(LeaderboardsTableWindowRect.width*.1f);
			SkinLeaderboardTable.label.padding.right = (int)(LeaderboardsTableWindowRect.width*.1f);
			SkinLeaderboardTable.label.fontSize = FontSizeLeaderboardsTable;
			GUI.Label(new Rect(0, 0, LeaderboardsTableWindowRect.width, ScoreTitleH*2), "Could not connect to the Internet.", SkinLeaderboardTable.label);
			GUI.EndScrollView();
		}
		else if (!PlayGameServices.isSignedIn()) {
			LeaderboardScrollPosition = GUI.BeginScrollView (new Rect (0, LeaderboardsTableWindowRect.height*.08f, LeaderboardsTableWindowRect.width, LeaderboardsTableWindowRect.height*.84f),
			                                      new Vector2(LeaderboardScrollPosition.x, LeaderboardScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, LeaderboardsTableWindowRect.width*0.9f, LeaderboardsCount*(FontSizeLeaderboardsTable+BufferBetweenEachLabel)));
			SkinLeaderboardTable.label.alignment = TextAnchor.UpperLeft;
			SkinLeaderboardTable.label.padding.left = (int)(LeaderboardsTableWindowRect.width*.1f);
			SkinLeaderboardTable.label.padding.right = (int)(LeaderboardsTableWindowRect.width*.1f);
			SkinLeaderboardTable.label.fontSize = FontSizeLeaderboardsTable;
			GUI.Label(new Rect(0, 0, LeaderboardsTableWindowRect.width, ScoreTitleH*2), "To see the leaderboard tables, you need to be signed in Google+.", SkinLeaderboardTable.label);
			GUI.EndScrollView();
		}
		else {
			// Rank, name and score are three labels drawn over the same full-width row rect, kept
			// apart only by padding and alignment.
			LeaderboardScrollPosition = GUI.BeginScrollView (new Rect (0, LeaderboardsTableWindowRect.height*.08f, LeaderboardsTableWindowRect.width, LeaderboardsTableWindowRect.height*.84f),
			                                      new Vector2(LeaderboardScrollPosition.x, LeaderboardScrollPosition.y+DragMovement), 
			                                      new Rect (0, 0, LeaderboardsTableWindowRect.width*0.9f, LeaderboardsCount*(FontSizeLeaderboardsTable+BufferBetweenEachLabel)));
			int Pos = 0;
			int positionInLeaderboard = 0;
			foreach (GPGScore score in ListOfGPGScores) {
				// The rank is cast to int and shown with a trailing dot, for example "3.".
				positionInLeaderboard = (int)score.rank;
	
				SkinLeaderboardTable.label.alignment = TextAnchor.UpperLeft;
				SkinLeaderboardTable.label.padding.right = 0;
				SkinLeaderboardTable.label.padding.left = (int)(LeaderboardsTableWindowRect.width*.1f);
				SkinLeaderboardTable.label.fontSize = FontSizeLeaderboardsTable;
				GUI.Label(new Rect(0, Pos*(FontSizeLeaderboardsTable+BufferBetweenEachLabel), LeaderboardsTableWindowRect.width, ScoreTitleH), positionInLeaderboard+".", SkinLeaderboardTable.label);
				
				SkinLeaderboardTable.label.alignment = TextAnchor.UpperLeft;
				SkinLeaderboardTable.label.padding.right = 0;
				// The name starts 30% in, clear of the rank column at 10%.
				SkinLeaderboardTable.label.padding.left = (int)(LeaderboardsTableWindowRect.width*.3f);
				SkinLeaderboardTable.label.fontSize = FontSizeLeaderboardsTable;
				GUI.Label(new Rect(0, Pos*(FontSizeLeaderboardsTable+BufferBetweenEachLabel), LeaderboardsTableWindowRect.width, ScoreTitleH), score.displayName, SkinLeaderboardTable.label);

				SkinLeaderboardTable.label.alignment = TextAnchor.UpperRight;
				// The score is right-aligned, with right padding equal to the skin's scrollbar
				// width plus 6% of the window, so it ends left of the scrollbar's width plus a
				// margin.
				SkinLeaderboardTable.label.padding.right = (int)(SkinLeaderboardTable.verticalScrollbar.fixedWidth+(LeaderboardsTableWindowRect.width*.06f));
				SkinLeaderboardTable.label.padding.left = 0;
				SkinLeaderboardTable.label.fontSize = FontSizeLeaderboardsTable;
				GUI.Label(new Rect(0, Pos*(FontSizeLeaderboardsTable+BufferBetweenEachLabel), LeaderboardsTableWindowRect.width, FontSizeLeaderboardsTable), score.formattedScore, SkinLeaderboardTable.label);
				Pos = Pos+1;
			}
			GUI.EndScrollView();
		}
	}
	
	/// <summary>
	/// Fourth side button, at 47% of screen height. Clicking it clears the other section flags and
	/// opens the sign-in section.
	/// </summary>
	void DrawSignInButton () {
			if (GUI.Button(new Rect(sw*0.03f, sh*0.47f, sw*0.37f, sh*0.16f), string.Empty, MenuButtonSignInStyle)) {
				LeaderboardsButtonIsPressed = false;
				AchievementsButtonIsPressed = false;
				if (Application.platform != RuntimePlatform.Android) {
					SignInButtonIsPressed = true;
				}
				SignInButtonIsPressed = true;
			}
	} 
	
	/// <summary>
	/// Same header geometry as the other two sections.
	/// </summary>
	void PrepareToDrawSignOutHeaderWindow () {
		float WindowHeightPercentage = 0.155f;
		
		SignOutHeaderWindowRect = new Rect(sw/2-(sw*0.032f), (sh/2)-sh*0.42f, sw*0.48f, sh*WindowHeightPercentage);
		SignOutHeaderWindowRect = GUI.Window(SIGN_OUT_HEADER_WINDOW, SignOutHeaderWindowRect, DoMyWindow, string.Empty, SkinSignOutHeader.window);
	}
	
	/// <summary>
	/// The header shows the connection state, the sign-in state, or, when signed in, the local
	/// player's name from getLocalPlayerInfo.
	/// </summary>
	void DrawSignOutHeaderWindow () {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			SkinSignOutHeader.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, SignOutHeaderWindowRect.width, SignOutHeaderWindowRect.height), "No connection.", SkinSignOutHeader.label);
		}
		else if (!PlayGameServices.isSignedIn()) {
			SkinSignOutHeader.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, 0, SignOutHeaderWindowRect.width, SignOutHeaderWindowRect.height), "Not signed in.", SkinSignOutHeader.label);
		}
		else {
			SkinSignOutHeader.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			var nameOfLocalPlayer = PlayGameServices.getLocalPlayerInfo().name;
			GUI.Label(new Rect(0, 0, SignOutHeaderWindowRect.width, SignOutHeaderWindowRect.height), nameOfLocalPlayer, SkinSignOutHeader.label);
		}
	}
	
	/// <summary>
	/// Same placement as the other two table windows.
	/// </summary>
	void PrepareToDrawSignOutTableWindow () {
		float WindowHeightPercentage = 0.65f;
		
		SignOutTableWindowRect = new Rect(sw/2-(sw*0.032f), (sh/2)-sh*0.3f, sw*0.48f, sh*WindowHeightPercentage);
		SignOutTableWindowRect = GUI.Window(SIGN_OUT_TABLE_WINDOW, SignOutTableWindowRect, DoMyWindow, string.Empty, SkinSignOutTable.window);
	}

	/// <summary>
	/// Shared label settings come first because every branch draws with SkinSignOutTable.label.
	/// </summary>
	void DrawSignOutTableWindow () {
		// In general:
		SkinSignOutTable.label.alignment = TextAnchor.UpperLeft;
		SkinSignOutTable.label.padding.right = 0;
		SkinSignOutTable.label.padding.left = (int)(SignOutTableWindowRect.width*.1f);
		SkinSignOutTable.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			SkinSignOutHeader.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, (SignOutTableWindowRect.height*.08f), SignOutTableWindowRect.width, SignOutTableWindowRect.height), "Could not connect to the Internet.", SkinSignOutTable.label);
		}
		else if (!PlayGameServices.isSignedIn()) {
			SkinSignOutHeader.label.fontSize = (int)(FontSizeBase*FontSizeScaler);
			GUI.Label(new Rect(0, (SignOutTableWindowRect.height*.08f), SignOutTableWindowRect.width, SignOutTableWindowRect.height), "You are not signed in Google+.", SkinSignOutTable.label);

			// In the sign in case:
			SkinSignOutTable.button.normal.background = (Texture2D)TextureSignInNormal;
			SkinSignOutTable.button.active.background = (Texture2D)TextureSignInActive;
			// The button is centred: x = w*0.5 - w*0.18 = w*0.32, so a 600-pixel window gives x
			// 192 and width 216. authenticate starts the sign-in, and this window switches branch
			// once isSignedIn reports true on a later pass.
			if (GUI.Button(new Rect(((SignOutTableWindowRect.width*.5f)-((SignOutTableWindowRect.width*.36f)/2)), SignOutTableWindowRect.height*.62f, SignOutTableWindowRect.width*.36f, SignOutTableWindowRect.height*.21f), string.Empty, SkinSignOutTable.button)) {
				PlayGameServices.authenticate();
			}
		}
		else {
		// In the sign out case
			string SignedInMessage = "You are signed in to Google Play Game Services. Your high scores and achievements are being saved online!";
			GUI.Label(new Rect(0, (SignOutTableWindowRect.height*.08f), SignOutTableWindowRect.width, SignOutTableWindowRect.height), SignedInMessage, SkinSignOutTable.label);
			// The same button style is reused with the sign-out textures, so the backgrounds are
			// reassigned on every pass in both branches.
			SkinSignOutTable.button.normal.background = (Texture2D)TextureSignOutNormal;
			SkinSignOutTable.button.active.background = (Texture2D)TextureSignOutActive;
			if (GUI.Button(new Rect(((SignOutTableWindowRect.width*.5f)-((SignOutTableWindowRect.width*.36f)/2)), SignOutTableWindowRect.height*.62f, SignOutTableWindowRect.width*.36f, SignOutTableWindowRect.height*.21f), string.Empty, SkinSignOutTable.button)) {
				PlayGameServices.signOut();
			}
		}
	}
	
	/// <summary>
	/// Runs before the first OnGUI, so the IDs and type codes below are set before any window
	/// opens. The achievements section is open by default.
	/// </summary>
	void Awake () {
		AchievementsButtonIsPressed = true;
		// The leaderboard ID is read once here; a later change in MainMenuScript is not picked up.
		LeaderboardTopScore = MainMenuScript.LeaderboardTag;
		if (MainMenuScript.GameIsRunningOnAndroid) {
		}
		// windows and leaderboards
		ACHIEVEMENTS_PROGRESS_WINDOW = 1;
		ACHIEVEMENTS_TABLE_WINDOW = 2;
		LEADERBOARDS_MENU_WINDOW = 3;
		LEADERBOARDS_TABLE_WINDOW = 4;
		SIGN_OUT_HEADER_WINDOW = 5;
		SIGN_OUT_TABLE_WINDOW = 6;
		// Type codes stored in LOADED_LEADERBOARD_TYPE; 0 is left to mean that no list has been
		// chosen.
		LEADERBOARD_ISSOCIAL = 1;
		LEADERBOARD_PERSONALWINDOW = 2;
		HowFastScrollingEnds = 2;
	}
	
	/// <summary>
	/// Turns touches into DragMovement for the table scroll views. Only touches inside a table rect
	/// count, and only the finger that began while no finger owned the scroll can move it.
	/// </summary>
	void Update () {
		foreach (Touch touch in Input.touches) {
			// Touch positions count y from the bottom of the screen, GUI rects from the top.
			Vector2 GuiPosition = new Vector2(touch.position.x, Screen.height - touch.position.y);
			// Both tables are tested separately with the same logic. DragMovement is shared, and
			// only the table OnGUI currently shows consumes it.
			if (AchievementsTableWindowRect.Contains(GuiPosition)) {
				if (touch.phase == TouchPhase.Began && ScrollTouchID == -1) {
					ScrollTouchID = touch.fingerId;
					ScrollTouchOrigin = touch.position;
				}
				// An end or cancel of any finger inside the rect frees ownership, not only one
				// from the owning finger.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					ScrollTouchID = -1; 
				}
				if (touch.phase == TouchPhase.Moved && touch.fingerId == ScrollTouchID) {
					// Half the finger's movement for the frame. A finger moving up gives a
					// positive y, which raises the scroll position on the next OnGUI.
					DragMovement = touch.deltaPosition.y*.5f;
				}			
				// A finger held still stops the scroll.
				if (touch.phase == TouchPhase.Stationary && touch.fingerId == ScrollTouchID) {
					DragMovement = 0;
				}
			}
			
			if (LeaderboardsTableWindowRect.Contains(GuiPosition)) {
				if (touch.phase == TouchPhase.Began && ScrollTouchID == -1) {
					ScrollTouchID = touch.fingerId;
					ScrollTouchOrigin = touch.position;
				}
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					ScrollTouchID = -1; 
				}
				if (touch.phase == TouchPhase.Moved && touch.fingerId == ScrollTouchID) {
					DragMovement = touch.deltaPosition.y*.5f;
				}			
				if (touch.phase == TouchPhase.Stationary && touch.fingerId == ScrollTouchID) {
					DragMovement = 0;
				}
			}
		}
		
		// With no fingers down, the last drag speed eases toward zero. At 60 fps t = 0.0167*2 ≈
		// 0.033, so about 3.3% of the remaining speed is removed each frame, giving a glide. While
		// any finger is down, even outside the tables, no easing happens.
		if (Input.touchCount == 0) {
			DragMovement = Mathf.Lerp(DragMovement, 0f, Time.deltaTime*HowFastScrollingEnds);
		}
	}

	/// <summary>
	/// Subscribes to GPGManager's static events when enabled. OnDisable removes exactly the same
	/// set, so a disabled or destroyed menu is not left as a listener.
	/// </summary>
	void OnEnable() {
		// Listen to all events for illustration purposes
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;

		GPGManager.reloadDataForKeyFailedEvent += reloadDataForKeyFailedEvent;
		GPGManager.reloadDataForKeySucceededEvent += reloadDataForKeySucceededEvent;
		GPGManager.loadCloudDataForKeyFailedEvent += loadCloudDataForKeyFailedEvent;
		GPGManager.loadCloudDataForKeySucceededEvent += loadCloudDataForKeySucceededEvent;
		GPGManager.updateCloudDataForKeyFailedEvent += updateCloudDataForKeyFailedEvent;
		GPGManager.updateCloudDataForKeySucceededEvent += updateCloudDataForKeySucceededEvent;
		GPGManager.clearCloudDataForKeyFailedEvent += clearCloudDataForKeyFailedEvent;
		GPGManager.clearCloudDataForKeySucceededEvent += clearCloudDataForKeySucceededEvent;
		GPGManager.deleteCloudDataForKeyFailedEvent += deleteCloudDataForKeyFailedEvent;
		GPGManager.deleteCloudDataForKeySucceededEvent += deleteCloudDataForKeySucceededEvent;

		GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
		GPGManager.incrementAchievementFailedEvent += incrementAchievementFailedEvent;
		GPGManager.incrementAchievementSucceededEvent += incrementAchievementSucceededEvent;
		GPGManager.revealAchievementFailedEvent += revealAchievementFailedEvent;
		GPGManager.revealAchievementSucceededEvent += revealAchievementSucceededEvent;

		GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
	}


	/// <summary>
	/// Must mirror OnEnable line for line. A handler added there but not removed here would keep
	/// this component referenced by the static event.
	/// </summary>
	void OnDisable() {
		// Remove all event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent -= licenseCheckFailedEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;

		GPGManager.reloadDataForKeyFailedEvent -= reloadDataForKeyFailedEvent;
		GPGManager.reloadDataForKeySucceededEvent -= reloadDataForKeySucceededEvent;
		GPGManager.loadCloudDataForKeyFailedEvent -= loadCloudDataForKeyFailedEvent;
		GPGManager.loadCloudDataForKeySucceededEvent -= loadCloudDataForKeySucceededEvent;
		GPGManager.updateCloudDataForKeyFailedEvent -= updateCloudDataForKeyFailedEvent;
		GPGManager.updateCloudDataForKeySucceededEvent -= updateCloudDataForKeySucceededEvent;
		GPGManager.clearCloudDataForKeyFailedEvent -= clearCloudDataForKeyFailedEvent;
		GPGManager.clearCloudDataForKeySucceededEvent -= clearCloudDataForKeySucceededEvent;
		GPGManager.deleteCloudDataForKeyFailedEvent -= deleteCloudDataForKeyFailedEvent;
		GPGManager.deleteCloudDataForKeySucceededEvent -= deleteCloudDataForKeySucceededEvent;

		GPGManager.unlockAchievementFailedEvent -= unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent -= unlockAchievementSucceededEvent;
		GPGManager.incrementAchievementFailedEvent -= incrementAchievementFailedEvent;
		GPGManager.incrementAchievementSucceededEvent -= incrementAchievementSucceededEvent;
		GPGManager.revealAchievementFailedEvent -= revealAchievementFailedEvent;
		GPGManager.revealAchievementSucceededEvent -= revealAchievementSucceededEvent;

		GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
	}
	
	// Events that are listening
	void authenticationSucceededEvent(string param) { Debug.Log("authenticationSucceededEvent: " + param); }
	void authenticationFailedEvent(string error) { Debug.Log("authenticationFailedEvent: " + error); }
	void licenseCheckFailedEvent() { Debug.Log("licenseCheckFailedEvent"); }
	void userSignedOutEvent() { Debug.Log("userSignedOutEvent"); }
	
	/// <summary>
	/// The cloud data handlers only log; the int key passed to the success callbacks is not
	/// printed.
	/// </summary>
	void reloadDataForKeyFailedEvent(string error) { Debug.Log("reloadDataForKeyFailedEvent: " + error); }
	void reloadDataForKeySucceededEvent(string param) { Debug.Log("reloadDataForKeySucceededEvent: " + param); }
	void loadCloudDataForKeyFailedEvent(string error) { Debug.Log("loadCloudDataForKeyFailedEvent: " + error); }
	void loadCloudDataForKeySucceededEvent(int key, string data) { Debug.Log("loadCloudDataForKeySucceededEvent:" + data); }
	void updateCloudDataForKeyFailedEvent(string error) { Debug.Log("updateCloudDataForKeyFailedEvent: " + error); }
	void updateCloudDataForKeySucceededEvent(int key, string data) { Debug.Log("updateCloudDataForKeySucceededEvent: " + data); }
	void clearCloudDataForKeyFailedEvent(string error) { Debug.Log("clearCloudDataForKeyFailedEvent: " + error); }
	void clearCloudDataForKeySucceededEvent(string param) { Debug.Log("clearCloudDataForKeySucceededEvent: " + param); }
	void deleteCloudDataForKeyFailedEvent(string error) { Debug.Log("deleteCloudDataForKeyFailedEvent: " + error); }
	void deleteCloudDataForKeySucceededEvent(string param) { Debug.Log("deleteCloudDataForKeySucceededEvent: " + param); }

	/// <summary>
	/// The achievement handlers log IDs and results but do not refresh ListOfGPGAchievements. The
	/// table keeps its earlier states until the achievements button is pressed again.
	/// </summary>
	void unlockAchievementFailedEvent(string achievementId, string error) { Debug.Log("unlockAchievementFailedEvent.achievementId: " + achievementId + ", error: " + error); }
	void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked) { Debug.Log("unlockAchievementSucceededEvent.achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked); }
	void incrementAchievementFailedEvent(string achievementId, string error) { Debug.Log("incrementAchievementFailedEvent.achievementId: " + achievementId + ", error: " + error); }
	void incrementAchievementSucceededEvent(string achievementId, bool newlyUnlocked) { Debug.Log("incrementAchievementSucceededEvent.achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked); }
	void revealAchievementFailedEvent(string achievementId, string error) { Debug.Log("revealAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error); }
	void revealAchievementSucceededEvent(string achievementId) { Debug.Log("revealAchievementSucceededEvent: " + achievementId); }

	/// <summary>
	/// The score submission handlers only log; the success case also dumps the report dictionary
	/// through the utility logger.
	/// </summary>
	void submitScoreFailedEvent(string leaderboardId, string error) { Debug.Log("submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error); }
	void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport) {
		Debug.Log("submitScoreSucceededEvent");
	 	Prime31.Utils.logObject (scoreReport);	
	}

	/// <summary>
	/// A failed load leaves ListOfGPGScores unchanged, so the previous list stays on screen.
	/// </summary>
	void loadScoresFailedEvent(string leaderboardId, string error) {Debug.Log("loadScoresFailedEvent.leaderboardId: " + leaderboardId + ", error: " + error);}
	/// <summary>
	/// Score loads finish asynchronously, so the table keeps showing the previous list until this
	/// replaces it wholesale. Setting the flag does not override the achievements section, which
	/// OnGUI tests first, and it is left alone while the sign-in section is open.
	/// </summary>
	void loadScoresSucceededEvent(List<GPGScore> scores) {
		Debug.Log("loadScoresSucceededEvent");
		Prime31.Utils.logObject(scores);
		// got scores! We'll store them here but it will be up to the queue to actually show them
		ListOfGPGScores = scores;
		if (!SignInButtonIsPressed) LeaderboardsButtonIsPressed = true;
	}
}
