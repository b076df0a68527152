/*
 * Covers the maze picker, result, games and marbles menus. Progress and records are staged by
 * writing PlayerPrefs before a scene loads. The tests then read the drawn buttons and labels by
 * style, or read PlayerPrefs back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests
{
	static string[] MazeButtons()
	{
		// Drawn contents are quoted, so the quotes are trimmed to leave the maze numbers.
		return GUI.drawn.Where(i => i.style == "MenuButtonMazeStyle").Select(i => i.content.Trim('"')).ToArray();
	}

	static void OpenMazes()
	{
		Game.ClickAndDraw("MenuButtonMazesStyle");
	}

	[Fact]
	public void Maze_picker_pages_through_45_mazes()
	{
		Game.Start("Main");
		OpenMazes();
		// Twelve mazes fit on a page, and 45 = 3 × 12 + 9. The pages therefore hold 1–12, 13–24,
		// 25–36 and 37–45, and the left arrow is grey on the first page.
		Assert.Equal(Enumerable.Range(1, 12).Select(n => n.ToString()), MazeButtons());
		Assert.NotNull(Game.Drawn("MenuButtonLeftGrayStyle"));
		for (int page = 2; page <= 4; page++)
		{
			Game.Click("MenuButtonRightStyle");
			Game.Wait(1);
		}
		Assert.Equal(Enumerable.Range(37, 9).Select(n => n.ToString()), MazeButtons());
		Assert.NotNull(Game.Drawn("MenuButtonRightGrayStyle"));
		Game.ClickAndDraw("MenuButtonLeftStyle");
		// One page back from the last starts at 25.
		Assert.Equal("25", MazeButtons()[0]);

		Game.Click("MenuButtonBackStyle");
		Assert.Equal("Main", Game.Level);
	}

	[Fact]
	public void Maze_picker_shows_best_times()
	{
		Game.Start("Main");
		PlayerPrefs.SetFloat("RecordTime2", 12.5f);
		OpenMazes();
		string[] labels = GUI.drawn.Where(i => i.style == "MenuLabelMazeStyle").Select(i => i.content).ToArray();
		// Labels are kept as quoted text with a literal backslash-n. A maze with no record shows
		// n/a, and 12.5 shows as 12.50s.
		Assert.Equal("\"Best time:\\nn/a\"", labels[0]);
		Assert.Equal("\"Best time:\\n12.50s\"", labels[1]);
	}

	[Fact]
	public void Maze_picker_opens_mazes_up_to_one_past_the_highest_passed()
	{
		Game.Start("Main");
		OpenMazes();
		Rect maze2 = GUI.drawn.Where(i => i.style == "MenuButtonMazeStyle").ElementAt(1).rect;
		// With nothing passed, maze 2 is locked, so clicking it gives a notice that the OK button
		// clears.
		Player.Click(maze2.x + maze2.width / 2, maze2.y + 5);
		Game.Wait(1);
		Assert.True(Game.Shows("You need to complete all the previous mazes"));
		Game.ClickAndDraw("ButtonNoticeOkStyle");
		Assert.False(Game.Shows("You need to complete all the previous mazes"));
		// 60 units left of maze 2 lands on maze 1, which opens with nothing passed.
		Player.Click(maze2.x - 60, maze2.y + 5);
		Assert.Equal("1", Game.Level);

		Game.Start("Main");
		PlayerPrefs.SetString("HighestMazePassed", "5");
		OpenMazes();
		Rect[] mazes = GUI.drawn.Where(i => i.style == "MenuButtonMazeStyle").Select(i => i.rect).ToArray();
		// A HighestMazePassed of 5 opens mazes up to 6. Index 6 (maze 7) stays locked, while index
		// 5 (maze 6) loads.
		Player.Click(mazes[6].x + mazes[6].width / 2, mazes[6].y + mazes[6].height / 2);
		Game.Wait(1);
		Assert.True(Game.Shows("You need to complete all the previous mazes"));
		Game.ClickAndDraw("ButtonNoticeOkStyle");
		Player.Click(mazes[5].x + mazes[5].width / 2, mazes[5].y + mazes[5].height / 2);
		Assert.Equal("6", Game.Level);
	}

	static void Result(string maze, float time)
	{
		PlayerPrefs.SetString("LatestMazePlayed", maze);
		PlayerPrefs.SetFloat("CurrentEndTime", time);
		Player.Load("Result");
		// One frame, so the result screen's scripts start and draw.
		Game.Wait(1);
	}

	[Fact]
	public void Result_keeps_progress_and_best_time_and_shows_them()
	{
		Game.Start("Main");
		PlayerPrefs.SetString("HighestMazePassed", "5");
		PlayerPrefs.SetFloat("RecordTime3", 12f);
		Result("3", 10f);
		// Finishing maze 3 leaves the higher HighestMazePassed of 5 alone, and 10 beats the record
		// of 12.
		Assert.Equal("5", PlayerPrefs.GetString("HighestMazePassed", "0"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("RecordTime3", 100f));
		Assert.True(Game.Shows("You have complited level 3.\\nIt took 10.00 seconds."));
		Assert.True(Game.Shows("Record time is 10.00 seconds."));
		Assert.True(Object("ResultMenu").GetComponent<AudioSource>().isPlaying);

		Result("7", 15f);
		// Finishing maze 7 raises it to 7, even though 6 was skipped. A slower 20 afterwards keeps
		// the record of 15.
		Assert.Equal("7", PlayerPrefs.GetString("HighestMazePassed", "0"));
		Result("7", 20f);
		Assert.Equal(15f, PlayerPrefs.GetFloat("RecordTime7", 100f));
		Assert.True(Game.Shows("Record time is 15.00 seconds."));
		Result("9", 150f);
		// With no record, 150 is stored first and 120 then beats it. The 100 passed to GetFloat is
		// only the test's fallback.
		Result("9", 120f);
		Assert.Equal(120f, PlayerPrefs.GetFloat("RecordTime9", 100f));
		Assert.True(Game.Shows("Record time is 120.00 seconds."));

		PlayerPrefs.SetInt("SFXOn", 0);
		Result("7", 20f);
		// With SFXOn at 0, the result sound doesn't play.
		Assert.False(Object("ResultMenu").GetComponent<AudioSource>().isPlaying);
	}

	static GameObject Object(string name) { return Game.Object(name); }

	[Fact]
	public void Result_buttons_replay_go_home_and_go_on()
	{
		Game.Start("Main");
		Result("3", 10f);
		Game.Click("MenuButtonReplayStyle");
		Assert.Equal("3", Game.Level);
		Result("3", 10f);
		Game.Click("MenuButtonNextStyle");
		// Next loads the maze after the one just played.
		Assert.Equal("4", Game.Level);
		Result("3", 10f);
		Game.Click("MenuButtonMainStyle");
		Assert.Equal("Main", Game.Level);

		Result("45", 10f);
		Game.ClickAndDraw("MenuButtonNextStyle");
		// Next after maze 45 stays on Result and says that all the mazes are done.
		Assert.Equal("Result", Game.Level);
		Assert.True(Game.Shows("You have completed all the mazes!"));
		// Passing maze 45 also asks to rate, in a window on top of this one.
		Game.ClickAndDraw("ButtonRateAppNotNowStyle");
		Game.ClickAndDraw("ButtonNoMoreMazesOkStyle");
		Assert.False(Game.Shows("You have completed all the mazes!"));
	}

	[Fact]
	public void Result_asks_once_to_rate_after_maze_20()
	{
		Game.Start("Main");
		Result("19", 10f);
		Assert.False(Game.Shows("please rate it"));
		Result("20", 10f);
		// The rate request appears after maze 20 but not after 19.
		Assert.True(Game.Shows("please rate it"));
		Game.ClickAndDraw("ButtonRateAppNotNowStyle");
		Assert.False(Game.Shows("please rate it"));

		Game.Start("Main");
		Result("20", 10f);
		Game.Click("ButtonRateAppRateStyle");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.telnevo.mazinglabyrinth", Game.output.ToString());
		Result("21", 10f);
		// Once Rate has opened the store page, a later result doesn't ask again.
		Assert.False(Game.Shows("please rate it"));
	}

	[Fact]
	public void Games_links_and_back()
	{
		Game.Start("Games");
		Game.Click("ButtonTruckChallenge3DStyle");
		Game.Click("ButtonLaneRacer3DStyle");
		Game.Click("ButtonHeadToHeadRacing3DStyle");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.telnevo.truckchallenge\nopen https://play.google.com/store/apps/details?id=com.telnevo.laneracer3d\nopen https://play.google.com/store/apps/details?id=com.telnevo.headtoheadracing3d", Game.output.ToString());
		Game.Click("ButtonBackStyle");
		// Back draws the loading screen box and ends in Main.
		Assert.Equal("LoadingScreen", GUI.drawn.Find(i => i.kind == "Box").content);
		Assert.Equal("Main", Game.Level);
	}

	[Fact]
	public void Marbles_menu_back_returns_to_the_main_menu()
	{
		Game.Start("MarblesMenu");
		Game.Click("MenuButtonBackStyle");
		Assert.Equal("Main", Game.Level);
	}
}
