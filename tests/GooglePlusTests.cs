/*
 * Drives the GooglePlus scene by clicks and touches, then checks what the last frame drew, picked
 * out by GUI style, and what was logged to Game.output. The names, achievements and scores the
 * tests expect come from the account PlayGameServices loads on sign-in. That account holds the
 * player "Local Player", two achievements, and scores for Ada, Ben and the local player, with Ben
 * and the local player in the circles. Signing in goes through the scene's own buttons, and the
 * service's events reach the scene's handlers as soon as they fire.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GooglePlusTests
{
	static void SignIn()
	{
		Game.ClickAndDraw("MenuButtonSignInStyle");
		Game.ClickAndDraw("SkinSignOutTable.button");
	}

	/// <summary>
	/// Drawn contents are kept quoted, so the quote marks are trimmed before comparing.
	/// </summary>
	static string[] Labels(string style)
	{
		return GUI.drawn.Where(i => i.style == style).Select(i => i.content.Trim('"')).ToArray();
	}

	[Fact]
	public void Signed_out_each_section_asks_to_sign_in()
	{
		Game.Start("GooglePlus");
		Assert.True(Game.Shows("To see the achievements table, you need to be signed in Google+."));
		Game.ClickAndDraw("MenuButtonLeaderboardsStyle");
		Assert.True(Game.Shows("To see the leaderboard tables, you need to be signed in Google+."));
		// Opening the leaderboards while signed out still asks for scores, and the failure event
		// must appear in the log.
		Assert.Contains("loadScoresFailedEvent", Game.output.ToString());
		Game.ClickAndDraw("MenuButtonSignInStyle");
		Assert.Equal(new[] { "Not signed in." }, Labels("SkinSignOutHeader.label"));
		Assert.Equal(new[] { "You are not signed in Google+." }, Labels("SkinSignOutTable.label"));
		Assert.NotNull(Game.Drawn("SkinSignOutTable.button"));
	}

	[Fact]
	public void Sign_in_and_sign_out()
	{
		Game.Start("GooglePlus");
		SignIn();
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(new[] { "Local Player" }, Labels("SkinSignOutHeader.label"));
		Assert.StartsWith("You are signed in to Google Play Game Services.", Labels("SkinSignOutTable.label")[0]);
		Game.ClickAndDraw("SkinSignOutTable.button");
		Assert.Equal(new[] { "Not signed in." }, Labels("SkinSignOutHeader.label"));
		Assert.Contains("authenticationSucceededEvent: Local Player", Game.output.ToString());
		Assert.Contains("userSignedOutEvent", Game.output.ToString());
	}

	[Fact]
	public void Achievements_show_progress_and_rows()
	{
		Game.Start("GooglePlus");
		SignIn();
		Game.ClickAndDraw("MenuButtonAchievementsStyle");
		// One of the two achievements is unlocked, so 1 of 2 gives 50.0%. The unlocked texture is
		// drawn first.
		Assert.Equal(new[] { "Achievement progress     50.0%    1/2" }, Labels("SkinAchievementsProgress.label"));
		Assert.Equal(new[] { "TextureAchievementUnLocked", "TextureAchievementLocked" }, GUI.drawn.Where(i => i.kind == "DrawTexture").Select(i => i.content));
		Assert.Equal(new[] { "First Maze", "Finish your first maze.", "Maze Master", "Finish all 45 mazes." }, Labels("SkinAchievementsTable.label"));
	}

	[Fact]
	public void Leaderboards_load_my_circles_then_public()
	{
		Game.Start("GooglePlus");
		SignIn();
		Game.ClickAndDraw("MenuButtonLeaderboardsStyle");
		Assert.Equal(new[] { "My circles" }, Labels("SkinLeaderboardsMenu.label"));
		// My circles keeps only Ben and the local player, ranked 2100 above 1200. Public adds
		// Ada's 3400 at the top.
		Assert.Equal(new[] { "1.", "Ben", "2100", "2.", "Local Player", "1200" }, Labels("SkinLeaderboardTable.label"));
		Game.ClickAndDraw("MenuButtonProgressBarRightStyle");
		Assert.Equal(new[] { "Public" }, Labels("SkinLeaderboardsMenu.label"));
		Assert.Equal(new[] { "1.", "Ada", "3400", "2.", "Ben", "2100", "3.", "Local Player", "1200" }, Labels("SkinLeaderboardTable.label"));
		Game.ClickAndDraw("MenuButtonProgressBarLeftStyle");
		Assert.Equal(new[] { "My circles" }, Labels("SkinLeaderboardsMenu.label"));
		// Three loads in all: on opening, on the right arrow, and on the left arrow back to My
		// circles.
		Assert.Equal(3, Game.output.ToString().Split('\n').Count(l => l == "loadScoresSucceededEvent"));
	}

	[Fact]
	public void Offline_each_section_says_so()
	{
		Game.Start("GooglePlus");
		SignIn();
		Player.Command("offline");
		Game.ClickAndDraw("MenuButtonAchievementsStyle");
		Assert.Equal(new[] { "Could not connect to the Internet." }, Labels("SkinAchievementsTable.label"));
		Game.ClickAndDraw("MenuButtonLeaderboardsStyle");
		Assert.Equal(new[] { "Could not connect to the Internet." }, Labels("SkinLeaderboardTable.label"));
		Game.ClickAndDraw("MenuButtonSignInStyle");
		Assert.Equal(new[] { "No connection." }, Labels("SkinSignOutHeader.label"));
		Assert.Equal(new[] { "Could not connect to the Internet." }, Labels("SkinSignOutTable.label"));
	}

	static float Scroll()
	{
		// The ScrollView item's content holds comma-separated values; the second is the vertical
		// offset.
		return float.Parse(GUI.drawn.Single(i => i.kind == "ScrollView").content.Split(',')[1]);
	}

	[Fact]
	public void Touch_drag_scrolls_the_table_and_glides_to_rest()
	{
		Game.Start("GooglePlus");
		Player.Command("touch 0 Began 500 200 0 0");
		Player.Command("touch 0 Moved 500 200 0 20");
		// A drag with a y delta of 20 must move the table by 10.
		Assert.Equal(10f, Scroll());
		Game.Wait(60);
		float gliding = Scroll();
		Assert.True(gliding > 10f);
		Game.Wait(600);
		float resting = Scroll();
		Game.Wait(10);
		// Precision 1 compares after rounding to one decimal, so the glide must have come to rest.
		Assert.Equal(resting, Scroll(), 1);
		Assert.True(resting > gliding);

		Player.Command("touch 0 Began 500 200 0 0");
		Player.Command("touch 0 Moved 500 200 0 400");
		Game.Wait(600);
		Rect view = GUI.drawn.Single(i => i.kind == "ScrollView").rect;
		// After a drag of 400, the table must settle within one unit of 20 × 51.24 minus the
		// view's height.
		Assert.True(Scroll() < 20 * 51.24f - view.height + 1f && Scroll() > 20 * 51.24f - view.height - 1f);
	}

	[Fact]
	public void Leaving_removes_every_handler()
	{
		Game.Start("GooglePlus");
		// Field-like events are backed by private static delegate fields, so reading those fields
		// shows which events have handlers.
		FieldInfo[] events = typeof(GPGManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
		// GPGManager declares 24 events, so the scene must subscribe to every one of them.
		Assert.Equal(24, events.Count(f => f.GetValue(null) != null));
		Game.Click("MenuButtonCloseStyle");
		Assert.Equal("Main", Game.Level);
		// After closing to Main, none may keep a handler, or a later service event would call into
		// scripts of a scene no longer in play.
		Assert.All(events, f => Assert.Null(f.GetValue(null)));
	}
}
