using UnityEngine;
using Xunit;

// Each test plays the level scene through the example host's commands, as a user would.
public class LevelSceneTests
{
	readonly Host host = new Host ();

	// Runs the commands after clearing the stored preferences; returns all that they printed.
	string Play (params string[] commands)
	{
		PlayerPrefs.stored.Clear ();
		return Then (commands);
	}

	string Then (params string[] commands)
	{
		string said = "";
		foreach (string command in commands) {
			said += host.Run (command);
		}
		return said;
	}

	[Fact]
	public void LevelSetupShowsTheChosenLevelAndMovesThePlayer ()
	{
		string objects = Play ("pref level 2", "load", "objects");
		Assert.Contains ("Level2 ", objects);
		Assert.DoesNotContain ("Level1 ", objects);
		Assert.Contains ("Player (10, 0, 5) (0, 0, 0, 1)", objects);
		objects = Then ("pref level 4", "load", "objects");
		Assert.Contains ("Level4 ", objects);
		Assert.DoesNotContain ("Level2 ", objects);
		Assert.Contains ("Player (-20, 3, 40) (0, 0.6, 0, 0.8)", objects);
		objects = Then ("pref level 0", "load", "objects");
		Assert.Contains ("Level1 ", objects);
		Assert.Contains ("Level6 ", objects);
		Assert.Contains ("Player (0, 0, 0) (0, 0, 0, 1)", objects);
	}

	[Fact]
	public void MissionBriefFreezesTheGameUntilStart ()
	{
		string brief = Play ("pref level 3", "pref PlayedLevels 1", "load", "wait 5");
		Assert.Contains ("* Heyzap started", brief);
		Assert.Contains ("* AdMob interstitial loaded", brief);
		Assert.Contains ("label \"Hunt 2 Flying Pigeon in this Level within Given time.\"", brief);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayedLevels"));
		string started = Then ("click StartBtn");
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("label \"  0 / 2\"", started);
		Assert.Contains ("button pausebtn", started);
		Assert.Contains ("label \"00:30\"", started);
		Assert.DoesNotContain ("* sound btnsound", started);
	}

	[Fact]
	public void TimerCountsDownAndTurnsRedInItsLastFourSeconds ()
	{
		Play ("pref level 4", "pref sound 2", "load", "click StartBtn");
		string early = Then ("wait 35.875");
		Assert.Contains ("label \"00:05\" RGBA(0, 0, 0, 1)", early);
		Assert.DoesNotContain ("timesound", early);
		string late = Then ("wait 0.125", "wait 1");
		Assert.Contains ("label \"00:04\" RGBA(1, 0, 0, 1)", late);
		Assert.Contains ("label \"00:03\" RGBA(1, 0, 0, 1)", late);
		Assert.Single (late.Split ('\n'), line => line == "* sound timesound");
	}

	[Fact]
	public void MissionFailsWhenTimeRunsOut ()
	{
		Play ("pref level 1", "load", "click StartBtn", "wait 19.875");
		string failed = Then ("wait 0.25", "wait 1");
		Assert.Contains ("label \"Better Luck Next Time\"", failed);
		Assert.Single (failed.Split ('\n'), line => line == "* AdMob interstitial shown");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("* open market://details?id=com.Meldebex.BirdsShooting", Then ("click RateBtn"));
		Assert.Contains ("* scene Menu asked for", Then ("click HomeBtn"));
		Assert.Empty (Engine.drawn);
	}

	[Fact]
	public void PauseFreezesTheGameUntilResume ()
	{
		Play ("pref level 1", "pref sound 2", "load", "click StartBtn");
		string paused = Then ("click pausebtn", "wait 5");
		Assert.Contains ("* AdMob interstitial shown", paused);
		Assert.Contains ("* audio stopped", paused);
		Assert.Contains ("label \"Tap To Resume Game\"", paused);
		Assert.Equal (0, Time.timeScale);
		string resumed = Then ("click ResumeBtn", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("label \"00:19\"", resumed);
		Assert.Contains ("label \"Tap To Resume Game\"", Then ("key Escape"));
		string restarted = Then ("click RestartBtn");
		Assert.Contains ("* scene Level asked for", restarted);
		Assert.Contains ("button StartBtn", restarted);
	}

	[Theory]
	[InlineData (50.5f, 3)]
	[InlineData (50, 2)]
	[InlineData (30.5f, 2)]
	[InlineData (30, 1)]
	public void StarsFollowTheShareOfTimeLeft (float percent, int stars)
	{
		Engine.Unload ();
		new GameObject ("Score").AddComponent<Score> ();
		Timer.percent = percent;
		Engine.Frame (0.125f);
		Assert.Equal (stars, Score.Stars);
	}
}
