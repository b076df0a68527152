/*
 * Shows the result screen after a maze is finished. Awake runs first: it reads the finish time and
 * maze number that PlayerPrefs hold, raises "HighestMazePassed", saves a new record if the time
 * beat the old one, may flag a one-time rating prompt, and plays applause. OnGUI then draws the
 * result text and the replay, main-menu and next buttons on every GUI event, plus the
 * no-more-mazes and rating windows while their flags are set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ResultMenuScript : MonoBehaviour
{
	private float sw;

	private float sh;

	private float CurrentEndTime;

	private float ModifiedCurrentEndTime;

	private string LatestMazePlayed;

	private string MazeName;

	public GUIStyle MenuButtonReplayStyle;

	public GUIStyle MenuButtonMainStyle;

	public GUIStyle MenuButtonNextStyle;

	public GUIStyle MenuLabelStyle;

	private bool LoadingScreenOn;

	public Texture LoadingScreen;

	public Texture LabelCongratulations;

	public Texture Star;

	public Texture Star2;

	private float FontScaleBaseScreenWidth;

	private float FontSizeBase;

	private float FontSizeScaler;

	private bool NoMoreMazes;

	private Rect NoMoreMazesWindowRect;

	public GUISkin SkinNoMoreMazesWindow;

	public GUIStyle ButtonNoMoreMazesCancelStyle;

	public GUIStyle ButtonNoMoreMazesBuyStyle;

	public GUIStyle ButtonNoMoreMazesOkStyle;

	private bool RateApp;

	private Rect RateAppWindowRect;

	public GUISkin SkinRateAppWindow;

	public GUIStyle ButtonRateAppNotNowStyle;

	public GUIStyle ButtonRateAppRateStyle;

	public AudioSource AudioSourceApplause;

	public void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;
		GUI.DrawTexture(new Rect(sw * 0.17f, sh * 0f, sw * 0.65f, sh * 0.55f), LabelCongratulations, ScaleMode.ScaleToFit, true, 0f);
		FontScaleBaseScreenWidth = 480f;
		FontSizeBase = 17f;
		if (sw == 480f)
		{
			FontSizeScaler = 1f;
		}
		else
		{
			FontSizeScaler = sw / FontScaleBaseScreenWidth * 0.9f;
		}
		// Works like the maze menu's scaling, but from a base of 17. At 960 pixels wide, 17 * 1.8
		// = 30.6 truncates to a 30-point font.
		int fontSize = (int)(FontSizeBase * FontSizeScaler * 1f);
		MenuLabelStyle.fontSize = fontSize;
		GUI.Label(new Rect(sw * 0.365f, sh * 0.41f, sw * 0.6f, sh * 0.5f), "You have complited level " + LatestMazePlayed + "." + "\nIt took " + CurrentEndTime.ToString("F2") + " seconds.", MenuLabelStyle);
		// Awake has already saved any new record, so this shows the updated value. The default of
		// CurrentEndTime only applies if no record is stored.
		GUI.Label(new Rect(sw * 0.365f, sh * 0.535f, sw * 0.6f, sh * 0.5f), "Record time is " + PlayerPrefs.GetFloat("RecordTime" + LatestMazePlayed, CurrentEndTime).ToString("F2") + " seconds.", MenuLabelStyle);
		GUI.DrawTexture(new Rect(sw * 0.15f, sh * 0.34f, sw * 0.18f, sh * 0.18f), Star, ScaleMode.ScaleToFit, true, 0f);
		GUI.DrawTexture(new Rect(sw * 0.14f, sh * 0.5f, sw * 0.12f, sh * 0.12f), Star2, ScaleMode.ScaleToFit, true, 0f);
		GUI.DrawTexture(new Rect(sw * 0.68f, sh * 0.38f, sw * 0.14f, sh * 0.14f), Star, ScaleMode.ScaleToFit, true, 0f);
		float buttonWidth = 0.2f;
		float buttonHeight = 0.14f;
		float buttonTop = 0.7f;
		if (GUI.Button(new Rect(sw * 0.2f, sh * buttonTop, sw * buttonWidth, sh * buttonHeight), string.Empty, MenuButtonReplayStyle))
		{
			LoadingScreenOn = true;
			Application.LoadLevel(LatestMazePlayed);
		}
		if (GUI.Button(new Rect(sw * 0.4f, sh * buttonTop, sw * buttonWidth, sh * buttonHeight), string.Empty, MenuButtonMainStyle))
		{
			LoadingScreenOn = true;
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect(sw * 0.6f, sh * buttonTop, sw * buttonWidth, sh * buttonHeight), string.Empty, MenuButtonNextStyle))
		{
			if (CheckIfThereIsMoreMazes())
			{
				LoadingScreenOn = true;
				// Scene names are maze numbers, so after maze "7" this loads scene "8".
				Application.LoadLevel((UnityBuiltins.parseInt(LatestMazePlayed) + 1).ToString("F0"));
			}
			else
			{
				NoMoreMazes = true;
			}
		}
		if (NoMoreMazes)
		{
			NoMoreMazesWindowRect = new Rect(sw / 2f - sw * 0.24f, sh / 2f - sh * 0.3f, sw * 0.48f, sh * 0.5f);
			// The two windows use different ids, 0 and 1, so both can be open in the same frame.
			NoMoreMazesWindowRect = GUI.Window(0, NoMoreMazesWindowRect, windowID => DrawNoMoreMazesWindow(), string.Empty, SkinNoMoreMazesWindow.window);
		}
		if (RateApp)
		{
			RateAppWindowRect = new Rect(sw / 2f - sw * 0.24f, sh / 2f - sh * 0.3f, sw * 0.48f, sh * 0.5f);
			RateAppWindowRect = GUI.Window(1, RateAppWindowRect, windowID => DrawRateAppWindow(), string.Empty, SkinRateAppWindow.window);
		}
		if (LoadingScreenOn)
		{
			GUI.depth = -10;
			GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
		}
		if (!Application.isLoadingLevel)
		{
			LoadingScreenOn = false;
		}
	}

	
	public virtual void DrawNoMoreMazesWindow()
	{
		SkinNoMoreMazesWindow.label.alignment = TextAnchor.UpperLeft;
		SkinNoMoreMazesWindow.label.padding.top = (int)(NoMoreMazesWindowRect.width * 0.03f);
		SkinNoMoreMazesWindow.label.padding.left = (int)(NoMoreMazesWindowRect.width * 0.12f);
		SkinNoMoreMazesWindow.label.padding.right = (int)(NoMoreMazesWindowRect.width * 0.12f);
		SkinNoMoreMazesWindow.label.fontSize = (int)(FontSizeBase * FontSizeScaler);
		// The message is shown only in the free build; the OK button closes the window in either.
		if (MainMenuScript.FreeOrFullVersion == MainMenuScript.FREE)
		{
			string text = "You have completed all the mazes!";
			GUI.Label(new Rect(0f, NoMoreMazesWindowRect.height * 0.08f, NoMoreMazesWindowRect.width, NoMoreMazesWindowRect.height), text, SkinNoMoreMazesWindow.label);
		}
		if (GUI.Button(new Rect(NoMoreMazesWindowRect.width * 0.5f - NoMoreMazesWindowRect.width * 0.2f / 2f, NoMoreMazesWindowRect.height * 0.65f, NoMoreMazesWindowRect.width * 0.2f, NoMoreMazesWindowRect.height * 0.25f), string.Empty, ButtonNoMoreMazesOkStyle))
		{
			NoMoreMazes = false;
		}
	}

	
	public virtual void DrawRateAppWindow()
	{
		SkinRateAppWindow.label.alignment = TextAnchor.UpperCenter;
		SkinRateAppWindow.label.padding.top = (int)(RateAppWindowRect.width * 0.04f);
		SkinRateAppWindow.label.fontSize = (int)(FontSizeBase * FontSizeScaler);
		string text = "If you like the game, please rate it!";
		GUI.Label(new Rect(0f, RateAppWindowRect.height * 0.08f, RateAppWindowRect.width, RateAppWindowRect.height), text, SkinRateAppWindow.label);
		// The two buttons are each 28% of the window wide and meet at its centre: "not now" sits
		// to the left, "rate" to the right.
		if (GUI.Button(new Rect(RateAppWindowRect.width * 0.5f - RateAppWindowRect.width * 0.28f, RateAppWindowRect.height * 0.6f, RateAppWindowRect.width * 0.28f, RateAppWindowRect.height * 0.25f), string.Empty, ButtonRateAppNotNowStyle))
		{
			RateApp = false;
		}
		if (GUI.Button(new Rect(RateAppWindowRect.width * 0.5f, RateAppWindowRect.height * 0.6f, RateAppWindowRect.width * 0.28f, RateAppWindowRect.height * 0.25f), string.Empty, ButtonRateAppRateStyle))
		{
			RateApp = false;
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnevo.mazinglabyrinth");
		}
	}

	
	/// <summary>
	/// Returns true while the last maze played is below MainMenuScript.MazeCount. With 30 mazes,
	/// after maze 29 it is true; after maze 30 it is false.
	/// </summary>
	public virtual bool CheckIfThereIsMoreMazes()
	{
		return UnityBuiltins.parseInt(LatestMazePlayed) < MainMenuScript.MazeCount;
	}

	
	public void Awake()
	{
		// If the key is missing, the finish time defaults to 100 and the maze played to "1".
		CurrentEndTime = PlayerPrefs.GetFloat("CurrentEndTime", 100f);
		LatestMazePlayed = PlayerPrefs.GetString("LatestMazePlayed", "1");
		int highestMazePassed = UnityBuiltins.parseInt(PlayerPrefs.GetString("HighestMazePassed", "0"));
		// The value is stored as text but compared as an integer, and it only ever rises.
		if (highestMazePassed < UnityBuiltins.parseInt(LatestMazePlayed))
		{
			PlayerPrefs.SetString("HighestMazePassed", LatestMazePlayed);
		}
		// float.MaxValue stands for "no record yet".
		float recordTime = PlayerPrefs.GetFloat("RecordTime" + LatestMazePlayed, float.MaxValue);
		// Strictly less, so a tie keeps the old record and a missing record is replaced by any
		// time.
		if (CurrentEndTime < recordTime)
		{
			PlayerPrefs.SetFloat("RecordTime" + LatestMazePlayed, CurrentEndTime);
		}
		// The rating prompt appears once 20 mazes are passed. AskedToRate is then set to 1, so it
		// never appears again.
		if (UnityBuiltins.parseInt(PlayerPrefs.GetString("HighestMazePassed", "0")) >= 20 && PlayerPrefs.GetFloat("AskedToRate", 0f) == 0f)
		{
			RateApp = true;
			PlayerPrefs.SetFloat("AskedToRate", 1f);
		}
		// Sound effects are on unless SFXOn is stored as 0.
		if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
		{
			AudioSourceApplause.Play();
		}
	}
}
