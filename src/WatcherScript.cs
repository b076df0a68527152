/*
 * Runs one two-marble maze level. Time is frozen until the first click or touch, then Update
 * watches both marbles each frame. When an enemy-hole drop animation finishes, both marbles return
 * to their start state and time freezes again until the next tap. When both marbles reach a home
 * hole, the elapsed time is stored and the Result scene loads after a delay. OnGUI draws the
 * prompts and the back, pause, sound-effect and music buttons, which mute the six marble sources
 * and the music according to the SFXOn and MusicOn preferences (default 1, meaning on).
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class WatcherScript : MonoBehaviour
{
	public TwoMarblesScript Marble1;
	public TwoMarblesScript Marble2;
	
	float StartTime;
	float EndTime;
	bool EndTimeIsSet = false;
	string LatestMazePlayed;
	
	float sw;
	float sh;
	
	public Texture ButtonBack;
	public Texture ButtonPause;
	public Texture MenuButtonTextureSFXOn;
	public Texture MenuButtonTextureSFXOff;
	public Texture MenuButtonTextureMusicOn;
	public Texture MenuButtonTextureMusicOff;
	public GUIStyle StyleButtonSFX;
	public GUIStyle StyleButtonMusic;
	
	float ButtonWidth;
	float ButtonHeight;
	public GameObject MainLight;
	
	bool PlayerTappedScreen = false;
	public Texture TapTheScreenText;
	
	bool GamePaused = false;
	public Texture GamePausedText;
	
	public AudioSource AudioSourceBackgroundMusic;	
	
	/// <summary>
	/// Time scale captured in Awake, before Start sets it to 0; every tap, unpause and return to
	/// the menu restores this value rather than assuming 1.
	/// </summary>
	float TimeScale;
	
	public virtual void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;
		// Button sizes are fractions of the screen, so at 1280x720 each button is 76.8 by 86.4
		// pixels.
		ButtonWidth = 0.06f;
		ButtonHeight = 0.12f;
		
		if (!PlayerTappedScreen)
		GUI.DrawTexture(new Rect(sw * 0.15f, sh * 0.4f, sw * 0.7f, sh * 0.2f), TapTheScreenText, ScaleMode.ScaleToFit, true, 0);
		
		if (GamePaused)
			GUI.DrawTexture(new Rect(sw * 0.15f, sh * 0.4f, sw * 0.7f, sh * 0.2f), GamePausedText, ScaleMode.ScaleToFit, true, 0);
		
		if (GUI.Button(new Rect(sw * 0.025f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), ButtonBack, StyleButtonSFX))
		{	
			// Time.timeScale is global and survives a scene load, so it is restored first or the
			// menu would open frozen when leaving during a pause or before the first tap.
			Time.timeScale = TimeScale;
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect(sw * 0.105f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), ButtonPause, StyleButtonSFX))
		{
			// The branch depends on timeScale being 0, which is also true while waiting for the
			// first tap after Start or after a reset, so pressing pause then takes the resume
			// branch.
			if (Time.timeScale == 0)
			{
				Time.timeScale = TimeScale;
				MainLight.light.intensity = 0.4f;
				GamePaused = false;
				// Only channels the player has left on are unmuted, so resuming keeps a muted
				// preference muted.
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
					AudioSourceBackgroundMusic.mute = false;
				if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
				{			
					Marble1.AudioSourceHitWall.mute = false;
					Marble1.AudioSourceMarbleRolling.mute = false;
					Marble1.AudioSourceHoleSound.mute = false;
				
				
					Marble2.AudioSourceHitWall.mute = false;
					Marble2.AudioSourceMarbleRolling.mute = false;
					Marble2.AudioSourceHoleSound.mute = false;
				}
			}
			else
			{
				Time.timeScale = 0;
				MainLight.light.intensity = 0;
				GamePaused = true;
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
					AudioSourceBackgroundMusic.mute = true;
				if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
				{
					Marble1.AudioSourceHitWall.mute = true;
					Marble1.AudioSourceMarbleRolling.mute = true;
					Marble1.AudioSourceHoleSound.mute = true;
				
					Marble2.AudioSourceHitWall.mute = true;
					Marble2.AudioSourceMarbleRolling.mute = true;
					Marble2.AudioSourceHoleSound.mute = true;
				}
			}
		}
		// The texture shown reflects the stored preference; pressing flips the preference and
		// applies it to all six marble sources at once.
		if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
		{
			if (GUI.Button(new Rect(sw * 0.835f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), MenuButtonTextureSFXOn, StyleButtonSFX))
			{
				PlayerPrefs.SetInt("SFXOn", 0);
				Marble1.AudioSourceHitWall.mute = true;
				Marble1.AudioSourceMarbleRolling.mute = true;
				Marble1.AudioSourceHoleSound.mute = true;				
				
				
				Marble2.AudioSourceHitWall.mute = true;
				Marble2.AudioSourceMarbleRolling.mute = true;
				Marble2.AudioSourceHoleSound.mute = true;
			}
		}
		else
		{
			if (GUI.Button(new Rect(sw * 0.835f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), MenuButtonTextureSFXOff, StyleButtonSFX))
			{
				PlayerPrefs.SetInt("SFXOn", 1);
				Marble1.AudioSourceHitWall.mute = false;
				Marble1.AudioSourceMarbleRolling.mute = false;
				Marble1.AudioSourceHoleSound.mute = false;
				
				
				Marble2.AudioSourceHitWall.mute = false;
				Marble2.AudioSourceMarbleRolling.mute = false;
				Marble2.AudioSourceHoleSound.mute = false;
			}
		}
		
		// Only mute changes here; the music source keeps playing because Start always calls Play.
		if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
		{
			if (GUI.Button(new Rect(sw * 0.915f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), MenuButtonTextureMusicOn, StyleButtonMusic))
			{
				AudioSourceBackgroundMusic.mute = true;
				PlayerPrefs.SetInt("MusicOn", 0);
				
			}
		}
		else
		{
			if (GUI.Button(new Rect(sw * 0.915f, sh * 0.03f, sw * ButtonWidth, sh * ButtonHeight), MenuButtonTextureMusicOff, StyleButtonMusic))
			{
				AudioSourceBackgroundMusic.mute = false;
				PlayerPrefs.SetInt("MusicOn", 1);
			}
		}
	}
	
	public void Awake()
	{		
		if (MainMenuScript.GameIsRunningOnAndroid)
		{
		}
		
		Application.targetFrameRate = 60;
		TimeScale = Time.timeScale;

		
	}
	
	public virtual void Start()
	{
			// Stores the scene name under LatestMazePlayed so other scenes can read which maze was
			// last played.
			LatestMazePlayed = Application.loadedLevelName;
			PlayerPrefs.SetString("LatestMazePlayed", LatestMazePlayed);
			if (PlayerPrefs.GetInt("SFXOn", 1) != 0)
				{
				Marble1.AudioSourceHitWall.mute = false;
				Marble1.AudioSourceMarbleRolling.mute = false;
				Marble1.AudioSourceHoleSound.mute = false;				
				
				
				Marble2.AudioSourceHitWall.mute = false;
				Marble2.AudioSourceMarbleRolling.mute = false;
				Marble2.AudioSourceHoleSound.mute = false;
			}
			else
			{
				Marble1.AudioSourceHitWall.mute = true;
				Marble1.AudioSourceMarbleRolling.mute = true;
				Marble1.AudioSourceHoleSound.mute = true;
				
				
				Marble2.AudioSourceHitWall.mute = true;
				Marble2.AudioSourceMarbleRolling.mute = true;
				Marble2.AudioSourceHoleSound.mute = true;
			}
			// Music is started in both cases and merely muted when off, so switching music on
			// later just unmutes a running source.
			if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
				AudioSourceBackgroundMusic.Play();
			else
			{
				AudioSourceBackgroundMusic.mute = true;
				AudioSourceBackgroundMusic.Play();
			}
		// Freezes the level until the player's first input is seen in Update.
		Time.timeScale = 0;
	}
	
	public virtual void Update()
	{
		// Before the first input, a mouse click off Android or any active touch on Android
		// restores the scale and starts the timer; the loop body is the same for every touch, so
		// one touch is enough.
		if (! PlayerTappedScreen)
		{
		if (! MainMenuScript.GameIsRunningOnAndroid)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Time.timeScale = TimeScale;
				StartTime = Time.time;
				PlayerTappedScreen = true;
			}
		}
		else if (MainMenuScript.GameIsRunningOnAndroid)
		{
			foreach (Touch touch in Input.touches)
			{
				Time.timeScale = TimeScale;
				StartTime = Time.time;
				PlayerTappedScreen = true;
		}
		}
		}
		if (Marble1.DropInEnemyHoleAnimationIsStopped
			|| Marble2.DropInEnemyHoleAnimationIsStopped)
			
		{
			// Waits while the other marble has also hit an enemy hole but is still dropping, so
			// both drops play out before the reset; e.g. Marble1 finished and Marble2 mid-drop
			// returns this frame.
			if (Marble1.DropInEnemyHoleAnimationIsStopped
				&& Marble2.HitAnEnemyHole
				&& !Marble2.DropInEnemyHoleAnimationIsStopped)
			    return;
			
			if (Marble2.DropInEnemyHoleAnimationIsStopped
				&& Marble1.HitAnEnemyHole
				&& !Marble1.DropInEnemyHoleAnimationIsStopped)
			    return;
			
			// Velocities are zeroed before moving so the marble carries no momentum into the
			// restart; drag and mass are then set to 0.2 and 0.5.
			Marble1.Marble.transform.rigidbody.velocity = Vector3.zero;
			Marble1.Marble.transform.rigidbody.angularVelocity = Vector3.zero;
			Marble1.Marble.transform.position = Marble1.MarblePositionAtStart;
			Marble1.Marble.renderer.enabled = true;
			Marble1.MarbleEdgeSmootherer.transform.position = Marble1.MarbleEdgeSmoothererPositionAtStart;
			Marble1.MarbleEdgeSmootherer.renderer.enabled = true;
			Marble1.MarbleShadow.transform.position = Marble1.MarbleShadowPositionAtStart;
			Marble1.MarbleShadow.renderer.enabled = true;
			Marble1.HitAnEnemyHole = false;
			Marble1.IsExecutedAlreadyOnce = false;
			Marble1.DropInEnemyHoleAnimationIsStopped = false;
			Marble1.AudioSourceMarbleRolling.Play();
			Marble1.HitAHomeHole = false;
			Marble1.Marble.rigidbody.drag = 0.2f;
			Marble1.Marble.rigidbody.mass = 0.5f;
			
			
			Marble2.Marble.transform.rigidbody.velocity = Vector3.zero;
			Marble2.Marble.transform.rigidbody.angularVelocity = Vector3.zero;
			Marble2.Marble.transform.position = Marble2.MarblePositionAtStart;
			Marble2.Marble.renderer.enabled = true;
			Marble2.MarbleEdgeSmootherer.transform.position = Marble2.MarbleEdgeSmoothererPositionAtStart;
			Marble2.MarbleEdgeSmootherer.renderer.enabled = true;
			Marble2.MarbleShadow.transform.position = Marble2.MarbleShadowPositionAtStart;
			Marble2.MarbleShadow.renderer.enabled = true;
			Marble2.HitAnEnemyHole = false;
			Marble2.IsExecutedAlreadyOnce = false;
			Marble2.DropInEnemyHoleAnimationIsStopped = false;
			Marble2.AudioSourceMarbleRolling.Play();
			Marble2.HitAHomeHole = false;
			Marble2.Marble.rigidbody.drag = 0.2f;
			Marble2.Marble.rigidbody.mass = 0.5f;
			
			// Back to the waiting state: the tap prompt shows, time freezes, the next tap resets
			// StartTime, and clearing EndTimeIsSet lets the next finish record a new time.
			PlayerTappedScreen = false;
			Time.timeScale = 0;
			EndTimeIsSet = false;
		}		
		
		
		
		if (Marble1.HitAHomeHole
			&& Marble2.HitAHomeHole)
		{	
			// EndTimeIsSet keeps the time from the first frame on which both marbles are home.
			if (!EndTimeIsSet)
			{
	       		// Time.time is scaled, so dividing by the current scale gives real seconds; e.g.
	       		// 30 scaled seconds at scale 0.5 give 60.
	       		EndTime = (Time.time - StartTime) / Time.timeScale;
				EndTimeIsSet = true;
			}
			StartCoroutine(YieldAndLoadResultScene());
		}		
	}
	
	public virtual IEnumerator YieldAndLoadResultScene()
	{
			// WaitForSeconds counts scaled time, so multiplying by the saved scale keeps the wait
			// near two real seconds, and a pause holds it. At scale 0.5 it waits 1 scaled second.
			yield return new WaitForSeconds(2 * TimeScale);
			// Saved under CurrentEndTime for the Result scene to read.
			PlayerPrefs.SetFloat("CurrentEndTime", EndTime);
			
			
			Application.LoadLevel("Result");
		
	}

}
