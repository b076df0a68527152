using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one maze round: tap to start, steer the marble, reset it after an enemy hole and load the
/// result scene after the home hole.
/// </summary>
public class MarbleScript : MonoBehaviour {
	// ANIMATION SPRITES
	public Texture[] ArrayOfAnimationSprites;
	
	// Screenwidth and Screenheight
	private float sw; 
	/// <summary>
	/// Refreshed from Screen every OnGUI call, so every button rect scales with the current
	/// resolution.
	/// </summary>
	private float sh;
	
	// MARBLE
	public Transform Marble;
	
	// MARBLE EDGE SMOOTHERER
	public Transform MarbleEdgeSmootherer;
	
	// MARBLE SHADOW
	public Transform MarbleShadow;
	
	// AUDIO SOURCE
	public AudioSource AudioSourceHitWall;
	public AudioSource AudioSourceMarbleRolling;
	public AudioSource AudioSourceHoleSound;
	public AudioSource AudioSourceBackgroundMusic;
	public AudioSource AudioSourceApplause;

	// INITIAL VARIABLES
	private int FixedSpeed;
	private bool HitAHomeHole;
	private bool HitAnEnemyHole;
	private GameObject hole;
	private Vector3 LastPosition;	 
	private float Velocity;
	private bool IsExecutedAlreadyOnce;
	
	// BACKGROUND, PAUSE, MUSIC, SFX BUTTON GUI TEXTURE
	public Texture ButtonBack;
	public Texture ButtonPause;
	public Texture MenuButtonTextureSFXOn;
	public Texture MenuButtonTextureSFXOff;
	public Texture MenuButtonTextureMusicOn;
	public Texture MenuButtonTextureMusicOff;
	// GUI STYLE
	public GUIStyle StyleButtonSFX;
	public GUIStyle StyleButtonMusic;
	
	// BUTTON MEASUREMENTS
	private float ButtonWidth;
	private float ButtonHeight;
	
/////////////////////////////////////////////////////////////////
	private Vector3 MarblePositionAtStart;
	private Vector3 MarbleEdgeSmoothererPositionAtStart;
	private Vector3 MarbleShadowPositionAtStart;
	
	// MAIN LIGHT
	public GameObject	MainLight;
	
	// TAP TO START
	private bool PlayerTappedScreen;
	public Texture TapTheScreenText;
	
	// PAUSE
	private bool GamePaused;
	public Texture GamePausedText;
	
	// ROUND TIME
	private float StartTime;
	private float EndTime;
	private bool EndTimeIsSet;
	
	// LATEST MAZE PLAYED
	private string LatestMazePlayed;
	
	/// <summary>
	/// Time scale captured in Awake before it is forced to 0, and restored when play starts or
	/// resumes.
	/// </summary>
	private float TimeScale;
	
	private Vector3 dir;
	
	/*========================================================================*/
	
void OnGUI()
{	
	sw = Screen.width;
	sh = Screen.height;
	
		if (PlayerTappedScreen == false)
			GUI.DrawTexture(new Rect(sw*0.15f, sh*0.4f, sw*0.7f, sh*0.2f), TapTheScreenText, ScaleMode.StretchToFill, true, 0);
		
		if (GamePaused == true)
			GUI.DrawTexture(new Rect(sw*0.15f, sh*0.4f, sw*0.7f, sh*0.2f), GamePausedText, ScaleMode.StretchToFill, true, 0);
	
	
		//**********************************************************
		//****** BUTTON SETTINGS ***********************************
		ButtonWidth = 0.06f;
		ButtonHeight = 0.12f;
	
		// BACK BUTTON ON THE UPPER LEFT CORNER
		if(GUI.Button(new Rect(sw*0.025f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), ButtonBack, StyleButtonSFX) )
		{
			// RELOAD THE MAIN LEVEL
			Time.timeScale = TimeScale;
			Application.LoadLevel("Main");
		}
	
		// PAUSE BUTTON ON THE UPPER LEFT CORNER
		if(GUI.Button(new Rect(sw*0.105f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), ButtonPause, StyleButtonSFX) )
		{
			// IF GAME HAS BEEN PAUSED
			if (Time.timeScale == 0)
			{
				// Restores the saved scale rather than 1, so resuming keeps whatever scale the
				// scene began with.
				Time.timeScale = TimeScale;
				MainLight.light.intensity = 0.4f;
				GamePaused = false;

				// Unmutes only the channels the player left on, so a pause never overrides the
				// sound and music settings.
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
					AudioSourceBackgroundMusic.mute = false;
				
				if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
				{
					AudioSourceHitWall.mute = false;
					AudioSourceMarbleRolling.mute = false;
					AudioSourceHoleSound.mute = false;
				}
		}

			// IF GAME IS CURRENTLY RUNNING
			else
			{
				// A time scale of 0 also stops the hole animation and the result-scene delay,
				// because WaitForSeconds runs on scaled time.
				Time.timeScale = 0;
				MainLight.light.intensity = 0f;
				GamePaused = true;
				
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
					AudioSourceBackgroundMusic.mute = true;
				
				// The applause source is left as it is here; only the SFX toggle below mutes or
				// unmutes it.
				if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
				{
					AudioSourceHitWall.mute = true;
					AudioSourceMarbleRolling.mute = true;
					AudioSourceHoleSound.mute = true;
				}
			}

		}
	
	// IF SFX in GAME SETTINGS IS SET TO ON....
	if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
	{
			// Clicking writes the setting at once; the opposite texture is drawn from the next
			// OnGUI pass.
			if(GUI.Button(new Rect(sw*0.835f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), MenuButtonTextureSFXOn, StyleButtonSFX) )
			{
				PlayerPrefs.SetInt("SFXOn", 0);
				AudioSourceHitWall.mute = true;
				AudioSourceMarbleRolling.mute = true;
				AudioSourceHoleSound.mute = true;
				AudioSourceApplause.mute = true;
			}
				
	}
	
	// IF SFX in GAME SETTINGS IS SET TO OFF....
	else
		{
			if(GUI.Button(new Rect(sw*0.835f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), MenuButtonTextureSFXOff, StyleButtonSFX) )
				{
					PlayerPrefs.SetInt("SFXOn", 1);
					AudioSourceHitWall.mute = false;
					AudioSourceMarbleRolling.mute = false;
					AudioSourceHoleSound.mute = false;
					AudioSourceApplause.mute = false;
					
				}

		}
	
	
		
	if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
	{
		if(GUI.Button(new Rect(sw*0.915f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), MenuButtonTextureMusicOn, StyleButtonMusic))
			{
					AudioSourceBackgroundMusic.mute = true;
				
					PlayerPrefs.SetInt("MusicOn", 0);
			}
	}
	
	else
	{
		if(GUI.Button(new Rect(sw*0.915f, sh*0.03f, sw*ButtonWidth, sh*ButtonHeight), MenuButtonTextureMusicOff, StyleButtonMusic))
			{
					AudioSourceBackgroundMusic.mute = false;
				
					PlayerPrefs.SetInt("MusicOn", 1);
			}
	}

}
	
/*========================================================================*/
	
void Awake()
{
	AdMobUnityPlugin.SetPosition("middle", "top");

		Application.targetFrameRate = 60;
	
		// SAVE TIME SCALE
			TimeScale = Time.timeScale;
	
	
		// SAVE THE LATEST MAZE THAT WAS PLAYED
			LatestMazePlayed = Application.loadedLevelName;
			// Stores the scene name so the last maze can be reopened later.
			PlayerPrefs.SetString("LatestMazePlayed", LatestMazePlayed);
	
	
			AudioSourceMarbleRolling.Play();
	
		// VALUE REVERT
			Time.timeScale = TimeScale;
	
			// Low base drag; the home-hole pull raises it to 1.
			Marble.rigidbody.drag = 0.2f;

///////////////////////////////////////////////////////////	
		// MARBLE POSITION
		MarblePositionAtStart = Marble.transform.position;
			
		// MARBLE EDGE SMOOTHERER POSITION
		MarbleEdgeSmoothererPositionAtStart = MarbleEdgeSmootherer.transform.position;

		// MARBLE SHADOW POSITION
		MarbleShadowPositionAtStart = MarbleShadow.transform.position;
	
		// The maze starts frozen until the first tap or touch restores TimeScale in Update.
		Time.timeScale = 0;

}

/*========================================================================*/
	
void Start ()
{
	// IF SFX in GAME SETTINGS IS SET TO ON....
	if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
	{
		AudioSourceHitWall.mute = false;
		AudioSourceMarbleRolling.mute = false;
		AudioSourceHoleSound.mute = false;
				
	}
	
	// IF SFX in GAME SETTINGS IS SET TO OFF....
	else
		{
			AudioSourceHitWall.mute = true;
			AudioSourceMarbleRolling.mute = true;
			AudioSourceHoleSound.mute = true;
		}
	
		
		
	if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
	{
		AudioSourceBackgroundMusic.Play();
					
		
	}
	
	
	else
	{
		AudioSourceBackgroundMusic.mute = true;
		// Music still plays while muted, so unmuting it later needs no Play call.
		AudioSourceBackgroundMusic.Play();

	}
	
    FixedSpeed = 30;
    LastPosition = Vector3.zero;
    Velocity = 0;

}

/*========================================================================*/

void Update ()
{

	// BEFORE GAME STARTED
		if (PlayerTappedScreen == false)
		{
			// On desktop a left mouse click starts the round; on Android any touch starts it.
			if (MainMenuScript.GameIsRunningOnAndroid == false)
			{
				if (Input.GetMouseButtonDown(0))
				{
					Time.timeScale = TimeScale;
				
					// SAVE START TIME
						StartTime = Time.time;
				
						PlayerTappedScreen = true;
				
				}
			}
			
			else if (MainMenuScript.GameIsRunningOnAndroid == true)
			{
					// The loop runs once per active touch and sets the same values each time; with
					// no touches nothing happens.
					foreach (Touch singleTouch in Input.touches)
					{
							Time.timeScale = TimeScale;
						
						// SAVE START TIME
							StartTime = Time.time;
							
							PlayerTappedScreen = true;
					}
				
			}
		}
	
	
		// IF THE MARBLE DIDNT FALL INTO A HOLE
		if (HitAnEnemyHole == false && HitAHomeHole == false)
		{
			MoveUpdate();	
		}
	
		
		
		// IF THE MARBLE ENTERED A WRONG HOLE
		else if (HitAnEnemyHole == true)
		{
					// The flag keeps the coroutine from starting again every frame while
					// HitAnEnemyHole stays true.
					if (IsExecutedAlreadyOnce == false)
					{
 	 					Marble.transform.rigidbody.velocity = Vector3.zero;
						Marble.transform.rigidbody.angularVelocity = Vector3.zero;
				 
						// DISABLE THE RENDERER OF THE MARBLE
						Marble.renderer.enabled = false;

						// DISABLE THE RENDERER OF THE MARBLE EDGE SMOOTHERER
						MarbleEdgeSmootherer.renderer.enabled = false;
						
						// DISABLE THE RENDERER OF THE MARBLE SHADOW
						MarbleShadow.renderer.enabled = false;
						
						StartCoroutine (DrawAnimation());
						IsExecutedAlreadyOnce = true;
					}
				
		} // IF THE MARBLE ENTERED A WRONG HOLE
	
	
		// IF THE MARBLE ENTERED A RIGHT HOLE
		else if (HitAHomeHole == true)
		{
				// Higher drag and mass together with a pull toward the hole centre settle the
				// marble into the home hole.
				Marble.rigidbody.drag = 1;
			
    			dir = Marble.transform.position - hole.transform.position;
	        	Marble.rigidbody.mass = 3;

				// This runs every frame after a home hit, so YieldAndLoadResultScene is started
				// again each frame; the first to finish loads Result.
				Marble.rigidbody.AddForce(-dir*FixedSpeed/0.2f*Time.deltaTime);

					StartCoroutine (YieldAndLoadResultScene());
					
		} // ELSE THE MARBLE ENTERED A RIGHT HOLE
	
	
	// MARBLE SHADOW'S POSITION UPDATE TO MARBLE 
	
	float MarbleDifferenceToShadow = 0.06f;
	
	// The shadow follows on x and z with a 0.06 offset (for example, a marble at x 1.0, z 2.0 puts
	// the shadow at x 1.06, z 1.94) and keeps its own height.
	Vector3 ShadowPosition = MarbleShadow.transform.position;
	ShadowPosition.x = Marble.transform.position.x + MarbleDifferenceToShadow;
	MarbleShadow.transform.position = ShadowPosition;
	ShadowPosition = MarbleShadow.transform.position;
	ShadowPosition.z = Marble.transform.position.z - MarbleDifferenceToShadow;
	MarbleShadow.transform.position = ShadowPosition;
	
	// The edge smootherer follows on x and z with no offset.
	Vector3 SmoothererPosition = MarbleEdgeSmootherer.transform.position;
	SmoothererPosition.x = Marble.transform.position.x;
	MarbleEdgeSmootherer.transform.position = SmoothererPosition;
	SmoothererPosition = MarbleEdgeSmootherer.transform.position;
	SmoothererPosition.z = Marble.transform.position.z;
	MarbleEdgeSmootherer.transform.position = SmoothererPosition;

}

/*========================================================================*/


IEnumerator DrawAnimation()
{
	 // Swaps the hole texture through the frames 0.06 s apart, so 10 frames last about 0.6 s of
	 // scaled time.
	 foreach (Texture f in ArrayOfAnimationSprites) 
		{ 
			 hole.renderer.material.mainTexture = f; 
	 		yield return new WaitForSeconds(0.06f); 
		 } 
		
		
		// REVERT MARBLE TO STARTING POSITION
    Marble.transform.rigidbody.velocity = Vector3.zero;
	Marble.transform.rigidbody.angularVelocity = Vector3.zero;
	Marble.transform.position = MarblePositionAtStart;
	
	// ENABLE THE RENDERER/ THE VISIBILITY OF THE MARBLE
	Marble.renderer.enabled = true;
	
	
	// REVERT MARBLE EDGE SMOOTHERER TO STARTING POSITION
	MarbleEdgeSmootherer.transform.position = MarbleEdgeSmoothererPositionAtStart;
	
	// ENABLE THE RENDERER/ THE VISIBILITY OF THE MARBLE EDGE SMOOTHERER
	MarbleEdgeSmootherer.renderer.enabled = true;
	
	
	// REVERT MARBLE SHADOW TO STARTING POSITION
	MarbleShadow.transform.position = MarbleShadowPositionAtStart;
	
	// ENABLE THE RENDERER/ THE VISIBILITY OF THE MARBLE SHADOW
	MarbleShadow.renderer.enabled = true;
	
	
	
	// Clearing these flags brings Update back to MoveUpdate and makes a later enemy hit animate
	// again.
	HitAnEnemyHole = false;
	IsExecutedAlreadyOnce = false;
	
	
	// Sends the player back to the frozen tap-to-start state after a respawn.
	PlayerTappedScreen = false;
	Time.timeScale = 0;

	AudioSourceMarbleRolling.Play();
	EndTimeIsSet = false;
}

/*========================================================================*/
	
void MoveUpdate()
{
        	            
          // The squared distance moved since the last frame; at 0.01 units per frame this gives
          // 0.0001, so the volume below is 0.01.
          Velocity = (transform.position - LastPosition).sqrMagnitude;
          LastPosition = transform.position;
	
		if (AudioSourceMarbleRolling != null)
			AudioSourceMarbleRolling.volume = Velocity*100;

	// Tilt input is scaled by 1.8 against keyboard axes; both are multiplied by deltaTime.
	if (MainMenuScript.GameIsRunningOnAndroid == false)
          	Marble.transform.rigidbody.AddForce(new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * FixedSpeed * Time.deltaTime);
	
	else if (MainMenuScript.GameIsRunningOnAndroid == true)
          	Marble.transform.rigidbody.AddForce(new Vector3 (Input.acceleration.x, 0, Input.acceleration.y) * FixedSpeed*1.8f * Time.deltaTime);
	
}

/*========================================================================*/

void OnTriggerEnter (Collider other)
{
   	if (other.tag == "HoleEnemy")
        {
			hole = other.gameObject;
            HitAnEnemyHole = true;
			AudioSourceMarbleRolling.Stop();
			AudioSourceHitWall.Stop();
            AudioSourceHoleSound.Play();
        }
   
   		else if (other.tag == "HoleHome")
        {
			// Only the first home hit of a round records a time, so later triggers cannot
			// overwrite it.
			if (EndTimeIsSet == false)
			{
				// SAVE END TIME
				EndTime = (Time.time - StartTime) /Time.timeScale;
				EndTimeIsSet = true;
			}
				AudioSourceMarbleRolling.Stop();
   				Marble.transform.rigidbody.velocity = Vector3.zero;
            	hole = other.gameObject;
	    		HitAHomeHole = true;
        }
}


/*========================================================================*/

IEnumerator YieldAndLoadResultScene()
{
		// The 2 s wait is multiplied by the saved time scale so that a slowed-down scene still
		// waits about the same real time, and a pause holds it.
		yield return new WaitForSeconds (2*TimeScale);

//	SAVE END TIME
		PlayerPrefs.SetFloat("CurrentEndTime", EndTime);

		
		Application.LoadLevel("Result");

}

/*========================================================================*/

void OnCollisionEnter (Collision collision)
{
		// The squared impact speed sets the hit volume; 0.9 gives about 0.3 and values of 3 or
		// more reach full volume.
		float Vol = collision.relativeVelocity.sqrMagnitude;
		
		// IF YOU DIDNT GIVE ANY INPUT FOR CONTROLLING THE MARBLE, NO SFX PLAYS
		if (Vol > 0.9f)
		{	
			AudioSourceHitWall.volume = Vol/3.0f;

			AudioSourceHitWall.Play();
		}
		
}

}
