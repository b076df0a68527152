/*
 * Plays rounds in the maze scenes, using input axes, taps and touches. It checks marble movement,
 * holes, walls, bouncers, sounds and pause through the scene's objects and PlayerPrefs. A round
 * waits for a first tap, so axes set before it leave the marble still. Game.Until runs frames
 * until its condition holds and returns a frame count, which the timing checks use.
 */
using System;
using UnityEngine;
using Xunit;

public class MazeRoundTests
{
	static GameObject O(string name) { return Game.Object(name); }

	static AudioSource Audio(string objectName, string name)
	{
		// Matches the AudioSource by its own name among the object's components; the as-cast gives
		// null when none matches.
		return O(objectName).components.Find(c => c is AudioSource && c.name == name) as AudioSource;
	}

	// A click in the middle of the board, away from the buttons.
	static void Tap() { Player.Click(400, 300); }

	[Fact]
	public void One_marble_rolls_home_and_the_time_is_kept()
	{
		Game.Start("1");
		Input.axes["Horizontal"] = 1f;
		Game.Wait(30);
		Assert.Equal(0f, O("Marble").transform.position.x);
		Tap();
		int toHome = Game.Until(() => !Audio("Marble", "AudioSourceMarbleRolling").isPlaying);
		float time = PlayerPrefs.GetFloat("CurrentEndTime", 0f);
		int toResult = Game.Until(() => Game.Level == "Result");
		Assert.Equal("1", PlayerPrefs.GetString("LatestMazePlayed", ""));
		// The stored time must match the frames until the rolling sound stopped, within one frame.
		// If that took 120 frames, it must lie between 119/60 ≈ 1.983 and 121/60 ≈ 2.017 s.
		Assert.InRange(PlayerPrefs.GetFloat("CurrentEndTime", 0f), (toHome - 1) / 60f, (toHome + 1) / 60f);
		// The result screen must follow 115 to 125 frames, about two seconds, after the rolling
		// stopped.
		Assert.InRange(toResult, 115, 125);
		Game.Wait(1);
		// One frame first, so the result scene's GUI is drawn before the text is checked.
		Assert.True(Game.Shows("It took " + PlayerPrefs.GetFloat("CurrentEndTime", 0f).ToString("F2") + " seconds."));
	}

	[Fact]
	public void Enemy_hole_animates_then_puts_the_marble_back_frozen()
	{
		Game.Start("1");
		Tap();
		Input.axes["Vertical"] = -1f;
		Game.Until(() => !O("Marble").renderer.enabled);
		Assert.True(Audio("Marble", "AudioSourceHoleSound").isPlaying);
		// The hole's texture runs through its sprite frames: frame 0 as the marble drops and frame
		// 9 when it comes back.
		Assert.Equal("ArrayOfAnimationSprites[0]", O("HoleEnemy").renderer.material.mainTexture.name);
		Game.Until(() => O("Marble").renderer.enabled);
		Assert.Equal("ArrayOfAnimationSprites[9]", O("HoleEnemy").renderer.material.mainTexture.name);
		// The marble comes back at the origin with its shadow and edge shown. It then stays put
		// for 30 frames until the next tap, after which the still-set Vertical axis moves it to
		// negative z.
		Assert.Equal(Vector3.zero, O("Marble").transform.position);
		Assert.True(O("MarbleShadow").renderer.enabled && O("MarbleEdgeSmootherer").renderer.enabled);
		Game.Wait(30);
		Assert.Equal(Vector3.zero, O("Marble").transform.position);
		Tap();
		Game.Wait(5);
		Assert.True(O("Marble").transform.position.z < 0f);
	}

	[Fact]
	public void Wall_hit_sound_follows_the_speed()
	{
		Game.Start("1");
		Tap();
		Rigidbody marble = O("Marble").rigidbody;
		O("Marble").transform.position = new Vector3(0f, 0f, 4.4f);
		marble.velocity = new Vector3(0f, 0f, 0.5f);
		Game.Until(() => marble.velocity.z < 0f);
		// Hitting the wall at 0.5 must be silent; hitting it at 1.5 must play the sound.
		Assert.False(Audio("Marble", "AudioSourceHitWall").isPlaying);

		O("Marble").transform.position = new Vector3(0f, 0f, 4f);
		marble.velocity = new Vector3(0f, 0f, 1.5f);
		Game.Until(() => marble.velocity.z < 0f);
		Assert.True(Audio("Marble", "AudioSourceHitWall").isPlaying);
		// The volume is the rebound speed squared over three, checked to two places: a rebound of
		// 1.2 gives 1.44 / 3 = 0.48.
		Assert.Equal(marble.velocity.sqrMagnitude / 3f, Audio("Marble", "AudioSourceHitWall").volume, 2);
	}

	[Fact]
	public void Pause_and_sound_buttons_and_back_from_a_pause()
	{
		Game.Start("1");
		Tap();
		Game.Click("MenuButtonTextureSFXOn");
		Assert.Equal(0, PlayerPrefs.GetInt("SFXOn", 1));
		// Turning effects off stores 0 in SFXOn and mutes the effect sources.
		Assert.True(Audio("Marble", "AudioSourceHitWall").mute && Audio("Marble", "AudioSourceApplause").mute);
		Game.Click("ButtonPause");
		// Pause stops time, darkens the main light and mutes the music. Unpausing brings back 1,
		// 0.4 and the music, while rolling stays muted because effects are still off.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, O("MainLight").light.intensity);
		Assert.True(Audio("Marble", "AudioSourceBackgroundMusic").mute);
		Game.Click("ButtonPause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.4f, O("MainLight").light.intensity);
		Assert.False(Audio("Marble", "AudioSourceBackgroundMusic").mute);
		Assert.True(Audio("Marble", "AudioSourceMarbleRolling").mute);

		Game.Click("MenuButtonTextureSFXOff");
		Assert.False(Audio("Marble", "AudioSourceMarbleRolling").mute);
		Game.Click("MenuButtonTextureMusicOn");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		Assert.True(Audio("Marble", "AudioSourceBackgroundMusic").mute);
		Game.Wait(1);
		Game.Click("MenuButtonTextureMusicOff");
		Assert.False(Audio("Marble", "AudioSourceBackgroundMusic").mute);

		// Back from a paused round: the next round still starts on the tap and rolls.
		Game.Click("ButtonPause");
		Game.Click("ButtonBack");
		Assert.Equal("Main", Game.Level);
		Game.Wait(1);
		Game.Click("MenuButtonPlayStyle");
		Tap();
		Input.axes["Horizontal"] = 1f;
		Game.Wait(5);
		Assert.True(O("Marble").transform.position.x > 0f);
	}

	[Fact]
	public void Two_marbles_roll_home_together()
	{
		Game.Start("2");
		Tap();
		Input.axes["Horizontal"] = 1f;
		Game.Until(() => Game.Level == "Result");
		Assert.Equal("2", PlayerPrefs.GetString("LatestMazePlayed", ""));
		Assert.InRange(PlayerPrefs.GetFloat("CurrentEndTime", 0f), 2f, 5f);
	}

	[Fact]
	public void Enemy_hole_resets_both_marbles_once_every_drop_has_ended()
	{
		Game.Start("2");
		Tap();
		Input.axes["Horizontal"] = -1f;
		Game.Until(() => !O("Marble1").renderer.enabled);
		Game.Until(() => O("Marble1").renderer.enabled);
		// After Marble1 comes back, Marble2 is at its start and time stays stopped until the next
		// tap.
		Assert.Equal(new Vector3(0f, 0f, 2f), O("Marble2").transform.position);
		Assert.Equal(0f, Time.timeScale);

		Tap();
		Game.Until(() => !O("Marble1").renderer.enabled);
		Game.Wait(20);
		// Marble2 is moved while Marble1 is still dropping. Marble1 must then stay hidden past
		// these 30 frames, and both must reappear together at their starts.
		O("Marble2").transform.position = new Vector3(-3f, 0f, -2f);
		Game.Wait(30);
		Assert.False(O("Marble1").renderer.enabled);
		Game.Until(() => O("Marble1").renderer.enabled);
		Assert.True(O("Marble2").renderer.enabled);
		Assert.Equal(new Vector3(0f, 0f, -2f), O("Marble1").transform.position);
		Assert.Equal(new Vector3(0f, 0f, 2f), O("Marble2").transform.position);
	}

	[Fact]
	public void Android_tilt_steers_after_a_touch()
	{
		Game.Start("Main", android: true);
		Player.Command("tilt 1 0");
		Game.Click("MenuButtonPlayStyle");
		Game.Wait(30);
		// Tilt alone moves nothing before the first touch.
		Assert.Equal(0f, O("Marble").transform.position.x);
		Player.Command("touch 0 Began 400 300 0 0");
		Game.Wait(30);
		Vector3 marble = O("Marble").transform.position;
		Assert.True(marble.x > 0f && marble.z == 0f);
		// The shadow sits 0.06 towards positive x and 0.06 towards negative z from the marble: at
		// x 0.5, it is at (0.56, 0, -0.06).
		Assert.Equal(new Vector3(marble.x + 0.06f, 0f, -0.06f), O("MarbleShadow").transform.position);
		Assert.Equal(marble, O("MarbleEdgeSmootherer").transform.position);
		Assert.True(Audio("Marble", "AudioSourceMarbleRolling").volume > 0f);
	}

	[Fact]
	public void Bouncer_throws_the_marble_back_and_springs_back()
	{
		Game.Start("1");
		Tap();
		Input.axes["Horizontal"] = -1f;
		Transform top = O("Bouncer2").transform;
		Vector3 before = Vector3.zero;
		Game.Until(() =>
		{
			// Records the velocity every frame while the top is unsquashed, so it ends holding the
			// last velocity before the hit.
			if (top.localScale.x == 1f) before = O("Marble").rigidbody.velocity;
			return top.localScale.x != 1f;
		});
		Assert.Equal(new Vector3(1.1f, 0.4f, 1.1f), top.localScale);
		float speed = -before.x * (1f - 0.2f / 60f);
		// Expected value: the earlier x velocity reversed and scaled by 1 - 0.2/60, plus 1.4,
		// minus 30/3600. For an earlier velocity of -2, that is 1.9933 + 1.4 - 0.0083 ≈ 3.385.
		Assert.Equal(speed + 1.4f - 30f / 3600f, O("Marble").rigidbody.velocity.x, 3);
		Game.Until(() => top.localScale.x == 1f);
		Assert.Equal(new Vector3(1f, 0.4f, 1f), top.localScale);
	}

	[Fact]
	public void Rotators_spin_both_ways()
	{
		Game.Start("3");
		Game.Wait(1);
		// One frame lets the rotators' scripts set their spin, with the opposite sign on
		// RotatingACW.
		Assert.Equal(1.2f, O("Rotating").rigidbody.angularVelocity.y);
		Assert.Equal(-1.2f, O("RotatingACW").rigidbody.angularVelocity.y);
	}
}
