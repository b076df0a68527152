/*
 * Draws a screen-relative menu on every GUI pass: a header, three image buttons that each open a
 * fixed web page with a caption beside it, and a back button that starts loading the Main scene. A
 * flag set by the back button keeps a centred loading texture on screen until Unity reports that
 * no level is loading.
 */
using UnityEngine;

[System.Serializable]
public class GamesScript : MonoBehaviour
{
    private float sw;
    private float sh;

    private bool LoadingScreenOn;
    public Texture LoadingScreen;
    private float FontScaleBaseScreenWidth;
    private float FontSizeBase;
    private float FontSizeScaler;

    public Texture TextureHeader;

    public Texture TextureTextTruckChallenge3D;
    public Texture TextureTextLaneRacer3D;
    public Texture TextureTextHeadToHeadRacing3D;

    public GUIStyle ButtonTruckChallenge3DStyle;
    public GUIStyle ButtonLaneRacer3DStyle;
    public GUIStyle ButtonHeadToHeadRacing3DStyle;
    public GUIStyle ButtonBackStyle;

    public virtual void Awake()
    {
        if (MainMenuScript.GameIsRunningOnAndroid)
        {
        }
    }

    public virtual void OnGUI()
    {
        // All rects are fractions of the screen size, re-read on each call so the layout follows
        // resizing; for example, 0.16 * sw on an 800-wide screen gives x = 128.
        sw = Screen.width;
        sh = Screen.height;

        GUI.DrawTexture(new Rect(0.17f * sw, -0.15f * sh, 0.65f * sw, 0.55f * sh), TextureHeader, ScaleMode.ScaleToFit, true, 0);

        // Width and height both use sw, so the icon buttons stay square.
        if(GUI.Button(new Rect(0.16f * sw, 0.25f * sh, 0.07f * sw, 0.07f * sw), "", ButtonTruckChallenge3DStyle))
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnevo.truckchallenge");

        GUI.DrawTexture(new Rect(0.26f * sw, 0.16f * sh, 0.4f * sw, 0.3f * sh), TextureTextTruckChallenge3D, ScaleMode.ScaleToFit, true, 0);

        if(GUI.Button(new Rect(0.16f * sw, 0.4f * sh, 0.07f * sw, 0.07f * sw), "", ButtonLaneRacer3DStyle))
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnevo.laneracer3d");

        GUI.DrawTexture(new Rect(0.26f * sw, 0.31f * sh, 0.4f * sw, 0.3f * sh), TextureTextLaneRacer3D, ScaleMode.ScaleToFit, true, 0);

        if(GUI.Button(new Rect(0.16f * sw, 0.55f * sh, 0.07f * sw, 0.07f * sw), "", ButtonHeadToHeadRacing3DStyle))
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnevo.headtoheadracing3d");

		GUI.DrawTexture(new Rect(0.26f * sw, 0.46f * sh, 0.4f * sw, 0.3f * sh), TextureTextHeadToHeadRacing3D, ScaleMode.ScaleToFit, true, 0);

		if(GUI.Button(new Rect(0.8f * sw, 0.84f * sh, 0.2f * sw, 0.16f * sh), "", ButtonBackStyle))
		{
            LoadingScreenOn = true;
            Application.LoadLevel("Main");
		}

        if (LoadingScreenOn)
        {
            // A negative depth puts this box above GUI drawn at higher depths.
            GUI.depth = -10;
            // Centres the texture at its native pixel size.
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
        }

        // This check runs after the draw, so the box shows at least on the frame the button was
        // pressed.
        if (Application.isLoadingLevel == false)
            LoadingScreenOn = false;
    }
}
