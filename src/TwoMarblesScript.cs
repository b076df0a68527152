/*
 * Drives the player's marble. Update acts in one of three states: rolling under tilt or arrow-key
 * forces, falling into an enemy hole, or being pulled into the home hole. OnTriggerEnter switches
 * the state by the hole's tag and stores that hole. After the state step in every state, Update
 * moves the shadow and the edge object to follow the marble. Sounds track rolling speed, wall hits
 * and falls into holes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TwoMarblesScript : MonoBehaviour
{
	public Texture[] ArrayOfAnimationSprites;

	public Transform Marble;

	public Transform MarbleEdgeSmootherer;

	public Transform MarbleShadow;

	public AudioSource AudioSourceHitWall;

	public AudioSource AudioSourceMarbleRolling;

	public AudioSource AudioSourceHoleSound;

	private int FixedSpeed;

	public bool HitAHomeHole;

	public bool HitAnEnemyHole;

	public GameObject hole;

	/// <summary>
	/// Position from the previous MoveUpdate; the frame-to-frame change sets the rolling volume.
	/// </summary>
	private Vector3 LastPosition;

	private float Velocity;

	public bool IsExecutedAlreadyOnce;

	public Vector3 MarblePositionAtStart;

	public Vector3 MarbleEdgeSmoothererPositionAtStart;

	public Vector3 MarbleShadowPositionAtStart;

	public bool DropInEnemyHoleAnimationIsStopped;

	private Vector3 dir;

	public void Awake()
	{
		AudioSourceMarbleRolling.Play();
		Marble.rigidbody.drag = 0.2f;
		MarblePositionAtStart = Marble.transform.position;
		MarbleEdgeSmoothererPositionAtStart = MarbleEdgeSmootherer.transform.position;
		MarbleShadowPositionAtStart = MarbleShadow.transform.position;
	}

	
	public void Start()
	{
		FixedSpeed = 30;
		LastPosition = Vector3.zero;
		Velocity = 0f;
	}

	
	public void Update()
	{
		// The enemy hole is checked before the home hole, so if both flags are set the enemy
		// outcome wins.
		if (!HitAnEnemyHole && !HitAHomeHole)
		{
			MoveUpdate();
		}
		else if (HitAnEnemyHole)
		{
			// Runs once: the marble stops and is hidden, and the hole plays its sprite animation
			// in place of the marble.
			if (!IsExecutedAlreadyOnce)
			{
				Marble.transform.rigidbody.velocity = Vector3.zero;
				Marble.transform.rigidbody.angularVelocity = Vector3.zero;
				Marble.renderer.enabled = false;
				MarbleEdgeSmootherer.renderer.enabled = false;
				MarbleShadow.renderer.enabled = false;
				StartCoroutine_Auto(DrawAnimation());
				IsExecutedAlreadyOnce = true;
			}
		}
		else if (HitAHomeHole)
		{
			Marble.rigidbody.drag = 1f;
			dir = Marble.transform.position - hole.transform.position;
			Marble.rigidbody.mass = 3f;
			// Pushes the marble toward the hole's centre with a force of 30 / 0.2 = 150 times the
			// offset each second. Extra drag and mass damp the motion so it settles in.
			Marble.rigidbody.AddForce(-dir * FixedSpeed / 0.2f * Time.deltaTime);
		}
		// Only x and z are copied, so the shadow and edge object keep their own heights. The
		// shadow sits 0.06 units off in +x and -z.
		float marbleDifferenceToShadow = 0.06f;
		Vector3 shadowPosition = MarbleShadow.transform.position;
		shadowPosition.x = Marble.transform.position.x + marbleDifferenceToShadow;
		MarbleShadow.transform.position = shadowPosition;
		shadowPosition = MarbleShadow.transform.position;
		shadowPosition.z = Marble.transform.position.z - marbleDifferenceToShadow;
		MarbleShadow.transform.position = shadowPosition;
		Vector3 smoothererPosition = MarbleEdgeSmootherer.transform.position;
		smoothererPosition.x = Marble.transform.position.x;
		MarbleEdgeSmootherer.transform.position = smoothererPosition;
		smoothererPosition = MarbleEdgeSmootherer.transform.position;
		smoothererPosition.z = Marble.transform.position.z;
		MarbleEdgeSmootherer.transform.position = smoothererPosition;
	}

	
	/// <summary>
	/// Shows each sprite on the hole's material for 0.06 s, so 10 sprites take 0.6 s, then sets the
	/// stopped flag. With an empty array, the flag is set at once.
	/// </summary>
	public virtual IEnumerator DrawAnimation()
	{
		int index = 0;
		while (index < ArrayOfAnimationSprites.Length)
		{
			hole.renderer.material.mainTexture = ArrayOfAnimationSprites[index];
			yield return new WaitForSeconds(0.06f);
			index++;
		}
		DropInEnemyHoleAnimationIsStopped = true;
	}

	
	public virtual void MoveUpdate()
	{
		// The squared distance moved this frame, times 100, gives the volume: moving 0.05 units
		// gives 0.0025 * 100 = 0.25.
		Velocity = (transform.position - LastPosition).sqrMagnitude;
		LastPosition = transform.position;
		if (AudioSourceMarbleRolling != null)
		{
			AudioSourceMarbleRolling.volume = Velocity * 100f;
		}
		if (!MainMenuScript.GameIsRunningOnAndroid)
		{
			Marble.transform.rigidbody.AddForce(new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")) * FixedSpeed * Time.deltaTime);
		}
		else if (MainMenuScript.GameIsRunningOnAndroid)
		{
			// Tilt x and y map to world x and z, with 1.8 times the keyboard force.
			Marble.transform.rigidbody.AddForce(new Vector3(Input.acceleration.x, 0f, Input.acceleration.y) * FixedSpeed * 1.8f * Time.deltaTime);
		}
	}

	
	public void OnTriggerEnter(Collider other)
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
			AudioSourceMarbleRolling.Stop();
			Marble.transform.rigidbody.velocity = Vector3.zero;
			hole = other.gameObject;
			HitAHomeHole = true;
		}
	}

	
	public void OnCollisionEnter(Collision collision)
	{
		// Only impacts with squared relative speed over 0.9 make a sound, at volume sqr / 3. A
		// speed of 1.5 gives 2.25, so the volume is 0.75.
		float sqrMagnitude = collision.relativeVelocity.sqrMagnitude;
		if (sqrMagnitude > 0.9f)
		{
			AudioSourceHitWall.volume = sqrMagnitude / 3f;
			AudioSourceHitWall.Play();
		}
	}
}
