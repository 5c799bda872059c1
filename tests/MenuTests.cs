/*
 * Drives the menus and HUD by clicking screen positions through Play.Click, then checks the time
 * scale, the loaded level and which windows exist. A window opened by a click or message only
 * exists after the next frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void GoLoadsTheGameWithTimeRunningAfterAPause()
	{
		Play.Level(0);
		Time.timeScale = 0;
		// The Go button is expected to work and to reset the time scale to 1 even while time is
		// stopped.
		Play.Click(950, 700);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Play.Find("Player"));
	}

	[Fact]
	public void HudPutsCoinTopLeftScoreBesideItAndHidesTheForceBar()
	{
		Play.Level(1);
		Vector3 coin = Play.Find("UICoin(Clone)").transform.localPosition;
		Vector3 score = Play.Find("Score(Clone)").transform.localPosition;
		Assert.True(coin.x < 0 && coin.y > 0);
		Assert.True(score.x > coin.x);
		Assert.Equal(coin.y, score.y, 3);
		Assert.Equal("+0", Play.Score());
		Assert.False(Play.Find("ForceBar(Clone)").renderer.enabled);
		Assert.False(Play.Find("ForceBar(Clone)").transform.FindChild("background").renderer.enabled);
		Assert.True(Play.Drawn("pause"));
	}

	[Fact]
	public void PauseButtonStopsTimeAndResumeRestartsIt()
	{
		Play.Level(1);
		Play.Click(950, 74);
		Assert.Equal(0f, Time.timeScale);
		Play.Frames(1);
		Assert.NotNull(Play.Find("PauseWnd(Clone)"));
		Assert.False(Play.Drawn("pause"));
		Assert.True(Play.Drawn("resume"));
		Play.Click(950, 418);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Play.Find("PauseWnd(Clone)"));
		Play.Frames(1);
		Assert.True(Play.Drawn("pause"));
	}

	[Fact]
	public void ChaserJumpEndStopsTimeAndOpensTheWindowForTheScore()
	{
		Play.Level(1);
		UIRoot.GetRoot().GetScore().AddScore(5);
		Play.Send("badman", "OnAnimEnd");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(5, PlayerPrefs.GetInt("score"));
		Play.Frames(1);
		Assert.NotNull(Play.Find("HigherScoreWnd(Clone)"));
		Play.Click(950, 418);
		Assert.Equal(1f, Time.timeScale);
		Play.Click(950, 694);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Play.Find("HigherScoreWnd(Clone)"));
		Play.Frames(1);
		// A second end with the same score of 5 is not higher, so the game-over window opens
		// instead and the stored score stays 5.
		Play.Send("badman", "OnAnimEnd");
		Play.Frames(1);
		Assert.NotNull(Play.Find("OverWnd(Clone)"));
		Assert.Equal(5, PlayerPrefs.GetInt("score"));
		Play.Click(950, 556);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}
}
