using UnityEngine;

/// <summary>
/// Menu screen that draws a back button returning to the main menu.
/// </summary>
public class MarblesMenuScript : MonoBehaviour {
public Texture BackgroundImage;

	// Screenwidth and Screenheight
	private float sw; 
	private float sh;

	// GUI STYLE
	public GUIStyle MenuButtonBackStyle;
	
	// BACKGROUND CUBE
	public Transform BackgroundCube;
	
void OnGUI()
{	
	sw = Screen.width;
	sh = Screen.height;
	
	// BACK BUTTON FOR RETURNING TO THE MAIN MENU
	float ButtonWidth = 0.2f;
	float ButtonHeight = 0.14f;
	
	// The button has an empty label, so only the style's textures show.
	if (GUI.Button(new Rect(sw*0.7f, sh*0.74f, sw*ButtonWidth, sh*ButtonHeight), "", MenuButtonBackStyle))
			{
				Application.LoadLevel("Main");
		}
}
}
