using UnityEngine;
using Xunit;

// Each test plays the level scene through the example host's commands, as a user would.
public class LevelSceneTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, but Host's constructor only sets static fields, so
	/// all the hosts share one engine.
	/// </summary>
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
		// The trailing space matches the level object's own line and not its pigeons' lines, such
		// as Level2Pigeon1.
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
		// With timeScale 0, every deltaTime is 0, so these five seconds of frames leave coroutine
		// waits where they were.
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
		// 35.875 s is 287 frames, stopping one frame before the display reaches 00:04; the next
		// 0.125 s crosses into the red.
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
		// 19.875 s is 159 frames; the next two frames run level 1's time out.
		Play ("pref level 1", "load", "click StartBtn", "wait 19.875");
		string failed = Then ("wait 0.25", "wait 1");
		Assert.Contains ("label \"Better Luck Next Time\"", failed);
		Assert.Single (failed.Split ('\n'), line => line == "* AdMob interstitial shown");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("* open market://details?id=com.Meldebex.BirdsShooting", Then ("click RateBtn"));
		Assert.Contains ("* scene Menu asked for", Then ("click HomeBtn"));
		// The host builds no menu, so after the request the scene is empty and nothing is drawn.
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
		// Paused frames don't count toward the timer, so after one more second it still reads
		// 00:19.
		Assert.Contains ("label \"00:19\"", resumed);
		Assert.Contains ("label \"Tap To Resume Game\"", Then ("key Escape"));
		string restarted = Then ("click RestartBtn");
		Assert.Contains ("* scene Level asked for", restarted);
		Assert.Contains ("button StartBtn", restarted);
	}

	[Fact]
	public void ShootingKillsAnEnemyOnce ()
	{
		Play ("pref level 2", "load", "click StartBtn");
		// Level1Pigeon1 belongs to a hidden level, so Find misses it; the tree is hit, but the
		// count stays 0 / 2.
		string shot = Then ("shoot Tree", "shoot Level1Pigeon1");
		Assert.Contains ("* bullet hit Tree", shot);
		Assert.Contains ("label \"  0 / 2\"", shot);
		Assert.Contains ("the shot missed", shot);
		shot = Then ("shoot Level2Pigeon1");
		Assert.Contains ("* hit sound at (20, 5, 1)", shot);
		Assert.Contains ("* bullet hit Level2Pigeon1", shot);
		Assert.Contains ("label \"  1 / 2\"", shot);
		Assert.Equal ("Level2Pigeon1", Hit_Body.killedname);
		// A killed pigeon can't be shot again; the death counter and the pigeon preference stay at
		// 1.
		Assert.StartsWith ("the shot missed", Then ("shoot Level2Pigeon1"));
		Assert.Equal (1, DeathCounter.DeadSoldier);
		Assert.Equal (1, PlayerPrefs.GetInt ("pigeon"));
	}

	[Fact]
	public void MissionCompletesThreeSecondsAfterTheLastKill ()
	{
		Play ("pref level 2", "load", "click StartBtn", "shoot Level2Pigeon1", "wait 1", "shoot Level2Pigeon2");
		// 2.875 s is 23 frames, one short of the three seconds after the last kill.
		Assert.DoesNotContain ("MissionCompleteBG", Then ("wait 2.875"));
		string complete = Then ("wait 0.125", "wait 1");
		Assert.Contains ("texture star3", complete);
		Assert.Single (complete.Split ('\n'), line => line == "* Heyzap interstitial shown");
		Assert.Equal (3, PlayerPrefs.GetInt ("Level2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayedLevels"));
		Assert.Contains ("button StartBtn", Then ("click RestartBtn"));
		Then ("click StartBtn", "shoot Level2Pigeon1", "shoot Level2Pigeon2", "wait 3");
		Assert.Contains ("* scene Levels asked for", Then ("click NextBtn"));
	}

	[Fact]
	public void LastKillInTheFinalSecondStillCompletes ()
	{
		// 19.5 s leaves level 1 under a second, yet completion three seconds after this kill still
		// wins over the time running out.
		Play ("pref level 1", "load", "click StartBtn", "wait 19.5", "shoot Level1Pigeon1");
		string complete = Then ("wait 3");
		Assert.Contains ("texture star1", complete);
		Assert.DoesNotContain ("Better Luck Next Time", complete);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1"));
	}

	[Fact]
	public void AfterLevelSixNextShowsTheOtherGame ()
	{
		Play ("pref level 6", "load", "click StartBtn");
		for (int i = 1; i <= 20; i++) {
			Then ("shoot Level6Pigeon" + i);
		}
		string banner = Then ("wait 3", "click NextBtn");
		Assert.Contains ("label \"Check Out our Other Game\"", banner);
		Assert.DoesNotContain ("* open", banner);
		Assert.Contains ("* open market://details?id=com.Meldebex.SniperArmyWar", Then ("click BannerBtn"));
		Assert.Contains ("* scene Levels asked for", Then ("click backbtn"));
	}

	[Fact]
	public void LevelFiveSendsFourMorePigeonsAfterFourKills ()
	{
		// The pigeon preference set here is expected to read 0 once the level loads.
		Play ("pref level 5", "pref pigeon 9", "load", "click StartBtn");
		Assert.Equal (0, PlayerPrefs.GetInt ("pigeon"));
		// Pigeon5 starts inactive, so it can't be shot until four kills bring it in.
		Assert.StartsWith ("the shot missed", Then ("shoot Pigeon5"));
		Then ("shoot Pigeon1", "shoot Pigeon2", "shoot Pigeon3", "shoot Pigeon4", "wait 1");
		Assert.Contains ("Pigeon8 ", Then ("objects"));
		Then ("shoot Pigeon5", "shoot Pigeon6", "shoot Pigeon7", "shoot Pigeon8", "wait 3");
		Assert.Equal (8, DeathCounter.DeadSoldier);
		Assert.True (GUI_Controller.missioncomplete);
	}

	/// <summary>
	/// Traced from the cases: 50.5 gives 3 stars, 50 and 30.5 give 2, and 30 gives 1, so a share
	/// exactly on a bound is not enough for the higher count.
	/// </summary>
	[Theory]
	[InlineData (50.5f, 3)]
	[InlineData (50, 2)]
	[InlineData (30.5f, 2)]
	[InlineData (30, 1)]
	public void StarsFollowTheShareOfTimeLeft (float percent, int stars)
	{
		// Runs Score alone, with an emptied scene, one object and one frame, so its messages see
		// the percent set here.
		Engine.Unload ();
		new GameObject ("Score").AddComponent<Score> ();
		Timer.percent = percent;
		Engine.Frame (0.125f);
		Assert.Equal (stars, Score.Stars);
	}
}
