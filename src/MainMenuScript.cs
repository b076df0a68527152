/*
 * Draws the main menu with Unity's immediate-mode GUI on every OnGUI pass, sizing each element as
 * a fraction of the current screen. Awake runs first, setting the static flags and reading the
 * maze that Play should load from PlayerPrefs. OnGUI computes the font scale and the credits
 * window rectangle, and DrawCreditsWindow then reads both during the same pass. The credits window
 * and the loading overlay are both driven by boolean fields that button clicks set and later
 * passes clear.
 */
using UnityEngine;

[System.Serializable]

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Refreshed at the start of every OnGUI pass, so the layout follows resolution changes.
    /// </summary>
    private float sw;
    private float sh;

    public Texture							GameName;
    public GUIStyle     					MenuButtonCreditsStyle;
    public GUIStyle     					MenuButtonPlayStyle;
    public GUIStyle     					MenuButtonMarblesStyle;
    public GUIStyle     					MenuButtonGooglePlusStyle;	
    public GUIStyle     					MenuButtonMazesStyle;	
    public GUIStyle     					MenuButtonQuitStyle;	
    public GUIStyle     					MenuButtonGamesStyle;	
    public GUIStyle     					MenuButtonRateStyle;	
    public GUIStyle     					MenuLabelCreditsStyle;	
    private bool LoadingScreenOn = false;
    public Texture LoadingScreen;
 	[System.NonSerialized]
    public static string                    LeaderboardTag;
    [System.NonSerialized]
    public static int						MazeCount;

    
    [System.NonSerialized]
    public static int                       FreeOrFullVersion;
    [System.NonSerialized]
    public static int                       FREE=0;
    [System.NonSerialized]
    public static int                       FULL=1;
    [System.NonSerialized]
    public static bool                      GameIsRunningOnAndroid = false;

	private string	LatestMazePlayed;
	private string	SuggestedMazeToPlay;

    private float FontScaleBaseScreenWidth;
    private float FontSizeBase;
    private float FontSizeScaler;
	

	/// <summary>
	/// Shared by both GUI methods: the Credits button sets it, and the window's close button clears
	/// it.
	/// </summary>
	bool CreditsButtonIsPressed			= false;
	Rect CreditsWindowRect;
	
	public GUISkin					SkinCreditsWindow;
	
	float UpperRowOffset;
	

public void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;


		UpperRowOffset = 0.050f;


        FontScaleBaseScreenWidth			= 480;
        FontSizeBase				= 17;
		
        // At 480 wide the scaler is exactly 1. At other widths it is sw/480*0.9, so 960 wide gives
        // 1.8 and a font of (int)30.6 = 30.
        if (sw ==   480) 	FontSizeScaler	= 1.0f;
		else				FontSizeScaler 	= sw / FontScaleBaseScreenWidth * 0.9f;
		
		int FontSize = (int) (FontSizeBase * FontSizeScaler * 1.0f);
		MenuLabelCreditsStyle.fontSize = FontSize;
		

		// The negative y lets the title rectangle start above the screen top, and ScaleToFit keeps
		// the texture's aspect ratio inside it.
		GUI.DrawTexture(new Rect(sw*0.2f, sh*-0.12f,sw*0.6f, sh*0.5f),GameName, ScaleMode.ScaleToFit, true, 0);
		
	
		// These are fractions of the screen. At 480x320 each button is 96 by about 44.8 pixels.
		float buttonWidth	= 0.200f;
		float buttonHeight	= 0.140f;
		


		// Centred horizontally: at 480 wide, x = 240 - 48 = 192.
		if (GUI.Button(new Rect(sw*0.5f-sw*buttonWidth/2, sh*0.28f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonCreditsStyle)) { CreditsButtonIsPressed=true; }
		
		// UpperRowOffset moves Play right and Games left by 5% of the width, pulling the upper row
		// toward the centre. At 480 wide, Play starts at x = 120+24 = 144.
		if (GUI.Button(new Rect(sw*0.25f+sw*UpperRowOffset, sh*0.41f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonPlayStyle))
		{
            // The flag is set before loading so the overlay is drawn while the level loads.
            LoadingScreenOn=true;	
            // Awake fills this from the saved preference, or with "1" if nothing is saved.
            Application.LoadLevel(SuggestedMazeToPlay);

		}


		if (GUI.Button(new Rect(sw*0.25f, sh*0.54f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonMazesStyle))
		{
            LoadingScreenOn=true;	
            Application.LoadLevel("Mazes");

		}
		
		


		if (GUI.Button(new Rect(sw*0.55f-sw*UpperRowOffset, sh*0.41f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonGamesStyle))
		{
            LoadingScreenOn=true;	
            Application.LoadLevel("Games");

		}
		
		if (GUI.Button(new Rect(sw*0.55f, sh*0.54f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonQuitStyle)) Application.Quit();


		if (GUI.Button(new Rect(sw*0.5f-sw*buttonWidth/2, sh*0.67f, sw*buttonWidth, sh*buttonHeight), "", MenuButtonRateStyle)) Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnevo.mazinglabyrinth");		
		

		if (CreditsButtonIsPressed==true)
		{
		// At 480x320 this gives x = 124.8, y = 64, width 230.4 and height 185.6.
		CreditsWindowRect = new Rect(sw/2 - sw * 0.48f/2, sh/2 - sh * 0.60f/2, sw*0.48f, sh*0.58f);
		// The rectangle is rebuilt each pass, so the one GUI.Window returns lasts only until the
		// next pass. The lambda ignores the window id.
		CreditsWindowRect = GUI.Window(0, CreditsWindowRect, windowID => DrawCreditsWindow(), "", SkinCreditsWindow.window);
		}

		if (LoadingScreenOn==true)
		{		
		    // A lower GUI.depth draws on top of the other GUI.
		    GUI.depth = -10;
            // Centred at the texture's own pixel size, without scaling to the screen.
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2,
                        (Screen.height - LoadingScreen.height) / 2,
                        LoadingScreen.width, LoadingScreen.height),
                        LoadingScreen);				
		}
		
		// Hides the overlay on a pass where no level is loading.
		if (Application.isLoadingLevel == false)  LoadingScreenOn=false;	
		
	}

  public void DrawCreditsWindow()
   {
   
		SkinCreditsWindow.label.alignment = TextAnchor.UpperCenter; 
		// Padding follows the window width: 230.4 gives top 6, left 23 and right 27.
		SkinCreditsWindow.label.padding.top		= (int)(CreditsWindowRect.width * 0.03f);
		SkinCreditsWindow.label.padding.left	= (int)(CreditsWindowRect.width * 0.10f);
		SkinCreditsWindow.label.padding.right	= (int)(CreditsWindowRect.width * 0.12f);
		SkinCreditsWindow.label.fontSize		= (int)(FontSizeBase * FontSizeScaler);
	
		string CreditsLabelText;
		
		CreditsLabelText = "Programming and design\nTelnevo\n\n"+
							"Music\nLuca Ferri";
		// These coordinates are relative to the window, not the screen.
		GUI.Label(new Rect(0,CreditsWindowRect.height * 0.08f, CreditsWindowRect.width, CreditsWindowRect.height),
					CreditsLabelText,SkinCreditsWindow.label);			
   
		if (GUI.Button(new Rect(CreditsWindowRect.width * 0.5f - CreditsWindowRect.width * 0.20f/2, CreditsWindowRect.height * 0.7f,
						CreditsWindowRect.width * 0.20f, CreditsWindowRect.height * 0.22f),"",SkinCreditsWindow.button))
						{
						// The window stops being drawn on the next OnGUI pass.
						CreditsButtonIsPressed=false;	
						}
					
						
		
   }

public void Awake()
	{	
	
		// Only ever set to true here.
		if (Application.platform == RuntimePlatform.Android) GameIsRunningOnAndroid = true;

        
        AdMobUnityPlugin.SetPosition("middle", "bottom");


	                FreeOrFullVersion=FREE;


	       	                
					// Reads the key "LatestMazePlayed" and falls back to "1".
					SuggestedMazeToPlay=	PlayerPrefs.GetString("LatestMazePlayed","1");

	                MazeCount=45;
		
	}
}
