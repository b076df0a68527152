/*
 * Draws a paged menu of maze buttons, 12 to a page, and loads the chosen maze scene by its number.
 * Awake works out the page count from MainMenuScript.MazeCount. OnGUI then runs every GUI event:
 * it rescales fonts to the screen width, draws the current page's buttons with each maze's best
 * time, and handles the arrow, back and lock-notice buttons. Progress is read from PlayerPrefs:
 * "HighestMazePassed" decides which mazes can be opened, and "RecordTimeN" holds maze N's best
 * time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MazesScript : MonoBehaviour
{
	private float sw;

	private float sh;

	public GUIStyle MenuButtonReplayStyle;

	public GUIStyle MenuButtonNextStyle;

	public GUIStyle MenuButtonBackStyle;

	public GUIStyle MenuLabelMazeStyle;

	public GUIStyle MenuButtonMazeStyle;

	public GUIStyle MenuButtonLeftStyle;

	public GUIStyle MenuButtonRightStyle;

	public GUIStyle MenuButtonLeftGrayStyle;

	public GUIStyle MenuButtonRightGrayStyle;

	private bool LoadingScreenOn;

	public Texture LoadingScreen;

	private int Rows;

	private int Cols;

	private int HowManyMazesInOneSlide;

	private int HowManySlides;

	/// <summary>
	/// Zero-based index of the page on screen; only the arrow buttons in OnGUI change it.
	/// </summary>
	private int SlideNumberShown;

	private float FontScaleBaseScreenWidth;

	private float FontSizeBase;

	private float FontSizeScaler;

	private float ContentOffsetBaseX;

	private float ContentOffsetBaseY;

	public Texture TextureHeader;

	private int AmountOfMazes;

	/// <summary>
	/// Set when a locked maze is clicked; while true, OnGUI shows the notice window, whose OK
	/// button clears it.
	/// </summary>
	private bool Notice;

	private Rect NoticeWindowRect;

	public GUISkin SkinNoticeWindow;

	public GUIStyle ButtonNoticeOkStyle;

	public void Awake()
	{
		Rows = 3;
		Cols = 4;
		HowManyMazesInOneSlide = Rows * Cols;
		AmountOfMazes = MainMenuScript.MazeCount;
		// The page count rounds up, so a partial last page still gets a page: 30 mazes at 12 per
		// page gives 30 % 12 = 6, so 30 / 12 + 1 = 3 pages.
		if (AmountOfMazes % HowManyMazesInOneSlide == 0)
		{
			HowManySlides = AmountOfMazes / HowManyMazesInOneSlide;
		}
		else
		{
			HowManySlides = AmountOfMazes / HowManyMazesInOneSlide + 1;
		}
		SlideNumberShown = 0;
	}

	
	public void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;
		FontScaleBaseScreenWidth = 480f;
		FontSizeBase = 15f;
		// Fonts scale with screen width against a 480-pixel base. At 960 wide the scaler is 960 /
		// 480 * 0.9 = 1.8, giving 15 * 1.8 = 27-point text. Exactly 480 uses 1 rather than 0.9.
		if (sw == 480f)
		{
			FontSizeScaler = 1f;
		}
		else
		{
			FontSizeScaler = sw / FontScaleBaseScreenWidth * 0.9f;
		}
		MenuLabelMazeStyle.fontSize = (int)(FontSizeBase * FontSizeScaler);
		MenuButtonMazeStyle.fontSize = (int)(FontSizeBase * FontSizeScaler);
		ContentOffsetBaseX = 10f;
		ContentOffsetBaseY = 10f;
		// contentOffset is a Vector2 struct, so each axis is changed on a copy and then written
		// back to the style.
		Vector2 contentOffset = MenuButtonMazeStyle.contentOffset;
		contentOffset.x = ContentOffsetBaseX * FontSizeScaler;
		MenuButtonMazeStyle.contentOffset = contentOffset;
		contentOffset = MenuButtonMazeStyle.contentOffset;
		contentOffset.y = ContentOffsetBaseY * FontSizeScaler;
		MenuButtonMazeStyle.contentOffset = contentOffset;
		GUI.DrawTexture(new Rect(sw * 0.17f, sh * -0.15f, sw * 0.65f, sh * 0.55f), TextureHeader, ScaleMode.ScaleToFit, true, 0f);
		for (int i = 0; i < Rows; i++)
		{
			for (int j = 0; j < Cols; j++)
			{
				// Mazes are numbered across the rows and then page by page. On page 1, row 2,
				// column 3, the index is 2 * 4 + 3 + 12 = 23, and the button reads 24.
				int mazeIndex = i * Cols + j + SlideNumberShown * HowManyMazesInOneSlide;
				// The break only leaves the column loop, but later rows give even larger indexes,
				// so they stop at once too and the last page stays partly empty.
				if (mazeIndex >= AmountOfMazes)
				{
					break;
				}
				float columnStep = 0.16f;
				float rowStep = 0.17f;
				float labelSize = 0.15f;
				int highestMazePassed = UnityBuiltins.parseInt(PlayerPrefs.GetString("HighestMazePassed", "0"));
				if (GUI.Button(new Rect(sw * 0.175f + sw * columnStep * j, sh * 0.25f + sh * rowStep * i, sw * 0.17f, sh * 0.2f), (mazeIndex + 1).ToString("F0"), MenuButtonMazeStyle))
				{
					// A maze is open if its number is at most one above the highest maze passed.
					// With nothing passed, only maze 1 is open; with 5 passed, mazes 1 to 6 are.
					// Maze scenes are named by their number as text.
					if (highestMazePassed == 0)
					{
						if (mazeIndex + 1 == 1)
						{
							LoadingScreenOn = true;
							Application.LoadLevel((mazeIndex + 1).ToString("F0"));
						}
						else
						{
							Notice = true;
						}
					}
					else if (mazeIndex + 1 <= highestMazePassed + 1)
					{
						LoadingScreenOn = true;
						Application.LoadLevel((mazeIndex + 1).ToString("F0"));
					}
					else
					{
						Notice = true;
					}
				}
				// A stored or default time of exactly 100 is shown as "n/a", meaning no record.
				float recordTime = PlayerPrefs.GetFloat("RecordTime" + (mazeIndex + 1).ToString("F0"), 100f);
				string text = null;
				if (recordTime == 100f)
				{
					text = "n/a";
				}
				else
				{
					text = recordTime.ToString("F2") + "s";
				}
				GUI.Label(new Rect(sw * 0.23f + sw * columnStep * j, sh * 0.283f + sh * rowStep * i, sw * labelSize, sh * labelSize), "Best time:\n" + text, MenuLabelMazeStyle);
			}
		}
		float leftArrowX = 0.035f;
		float leftArrowY = 0.425f;
		float rightArrowX = 0.845f;
		float rightArrowY = 0.425f;
		float arrowWidth = 0.12f;
		float arrowHeight = 0.19f;
		// Which arrow branch runs depends on the page: the first page draws a grayed left arrow
		// that does nothing, the last page draws a grayed right arrow, and middle pages draw both
		// arrows live.
		if (SlideNumberShown == 0)
		{
			if (GUI.Button(new Rect(sw * leftArrowX, sh * leftArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonLeftGrayStyle))
			{
			}
			if (GUI.Button(new Rect(sw * rightArrowX, sh * rightArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonRightStyle))
			{
				SlideNumberShown++;
			}
		}
		else if (SlideNumberShown > 0 && SlideNumberShown < HowManySlides - 1)
		{
			if (GUI.Button(new Rect(sw * leftArrowX, sh * leftArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonLeftStyle))
			{
				SlideNumberShown--;
			}
			if (GUI.Button(new Rect(sw * rightArrowX, sh * rightArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonRightStyle))
			{
				SlideNumberShown++;
			}
		}
		else if (SlideNumberShown == HowManySlides - 1)
		{
			if (GUI.Button(new Rect(sw * leftArrowX, sh * leftArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonLeftStyle))
			{
				SlideNumberShown--;
			}
			if (GUI.Button(new Rect(sw * rightArrowX, sh * rightArrowY, sw * arrowWidth, sh * arrowHeight), string.Empty, MenuButtonRightGrayStyle))
			{
			}
		}
		if (GUI.Button(new Rect(sw * 0.8f, sh * 0.84f, sw * 0.2f, sh * 0.16f), string.Empty, MenuButtonBackStyle))
		{
			LoadingScreenOn = true;
			Application.LoadLevel("Main");
		}
		if (Notice)
		{
			NoticeWindowRect = new Rect(sw / 2f - sw * 0.24f, sh / 2f - sh * 0.3f, sw * 0.48f, sh * 0.45f);
			// GUI.Window gives back the window rect, which is stored so DrawNoticeWindow can size
			// its contents from it.
			NoticeWindowRect = GUI.Window(0, NoticeWindowRect, windowID => DrawNoticeWindow(), string.Empty, SkinNoticeWindow.window);
		}
		// The loading image is drawn at depth -10, centred at its own pixel size, after whichever
		// button started a level load.
		if (LoadingScreenOn)
		{
			GUI.depth = -10;
			GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
		}
		// The flag is cleared once Unity reports no level load in progress.
		if (!Application.isLoadingLevel)
		{
			LoadingScreenOn = false;
		}
	}

	
	/// <summary>
	/// Runs inside the notice window's callback, so it relies on NoticeWindowRect and the font
	/// scaler that OnGUI set earlier in the same pass. It changes the shared skin's label style in
	/// place each time, and its OK button hides the window.
	/// </summary>
	public virtual void DrawNoticeWindow()
	{
		SkinNoticeWindow.label.alignment = TextAnchor.UpperLeft;
		SkinNoticeWindow.label.padding.top = (int)(NoticeWindowRect.width * 0.03f);
		SkinNoticeWindow.label.padding.left = (int)(NoticeWindowRect.width * 0.12f);
		SkinNoticeWindow.label.padding.right = (int)(NoticeWindowRect.width * 0.12f);
		SkinNoticeWindow.label.fontSize = (int)(FontSizeBase * FontSizeScaler);
		string text = "You need to complete all the previous mazes before to play this one.";
		GUI.Label(new Rect(0f, NoticeWindowRect.height * 0.08f, NoticeWindowRect.width, NoticeWindowRect.height), text, SkinNoticeWindow.label);
		if (GUI.Button(new Rect(NoticeWindowRect.width * 0.5f - NoticeWindowRect.width * 0.2f / 2f, NoticeWindowRect.height * 0.65f, NoticeWindowRect.width * 0.2f, NoticeWindowRect.height * 0.25f), string.Empty, ButtonNoticeOkStyle))
		{
			Notice = false;
		}
	}
}
