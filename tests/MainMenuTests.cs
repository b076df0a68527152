/*
 * Checks the main menu scene: what each button does, what its scripts set up when the scene wakes,
 * and that the mediation plugin object survives reloads of Main.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void Buttons_do_what_they_say()
	{
		Game.Start("Main");
		Player.Command("show");
		// The show command prints every drawn item, which lets the test check the Play button's
		// position, size and empty quoted content.
		Assert.Contains("Button 240,197 160x67 \"\" MenuButtonPlayStyle\n", Game.output.ToString());
		Game.ClickAndDraw("MenuButtonCreditsStyle");
		Assert.True(Game.Shows("Programming and design"));
		Game.ClickAndDraw("SkinCreditsWindow.button");
		Assert.DoesNotContain(GUI.drawn, i => i.kind == "Window");

		Game.Click("MenuButtonRateStyle");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.telnevo.mazinglabyrinth", Game.output.ToString());

		Game.Click("MenuButtonMazesStyle");
		Assert.Equal("LoadingScreen", GUI.drawn.Find(i => i.kind == "Box").content);
		Assert.Equal("Mazes", Game.Level);

		Game.Start("Main");
		Game.Click("MenuButtonGamesStyle");
		Assert.Equal("Games", Game.Level);

		Game.Start("Main");
		Rect quit = Game.Drawn("MenuButtonQuitStyle").rect;
		// A click in the middle of the quit button makes Command return false, because the game
		// has quit.
		Assert.False(Player.Command("click " + (quit.x + quit.width / 2) + " " + (quit.y + quit.height / 2)));
		Assert.EndsWith("quit", Game.output.ToString().Trim());
	}

	[Fact]
	public void Play_opens_maze_1_first_then_the_last_maze_played()
	{
		Game.Start("Main");
		Game.Click("MenuButtonPlayStyle");
		Assert.Equal("1", Game.Level);

		Player.Load("7");
		Player.Load("Main");
		// Load runs no frame, so one frame is run to get the menu drawn before its button is
		// clicked.
		Game.Wait(1);
		Game.Click("MenuButtonPlayStyle");
		Assert.Equal("7", Game.Level);
	}

	[Fact]
	public void Wake_sets_up_the_game()
	{
		Game.Start("Main", android: true);
		Assert.True(MainMenuScript.GameIsRunningOnAndroid);
		Assert.Equal("middle", AdMobUnityPlugin.horizontalPosition);
		Assert.Equal("bottom", AdMobUnityPlugin.verticalPosition);
		Assert.Equal(MainMenuScript.FREE, MainMenuScript.FreeOrFullVersion);
		Assert.Equal(45, MainMenuScript.MazeCount);
	}

	[Fact]
	public void Mediation_plugin_is_created_once_however_often_Main_loads()
	{
		Game.Start("Main");
		AndroidJavaObject plugin = MediationControllerScript.MediationPlugin;
		Assert.NotNull(plugin);
		Player.Load("Games");
		Player.Load("Main");
		Assert.Same(plugin, MediationControllerScript.MediationPlugin);
		// The plugin's Java object must be constructed only once in the log, across both loads of
		// Main.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Game.output.ToString(), "AndroidJavaObject com.telnevo.plugins.mediation"));
	}
}
