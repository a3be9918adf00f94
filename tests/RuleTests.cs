/*
 * Checks the game's rules at their edges: which swipes launch nothing, the limits on swipe force,
 * which scoring contact wins when several come at once, a replay's free miss, the cap on the
 * random bar, the Loader's placements and the Escape key off the phone. Each test builds its scene
 * through Play's commands and reads statics, prefs and the recorded screen.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void SwipesOverThreeSecondsOutsideTheStartAreaShortDownwardOrPausedKickNothing()
	{
		Start(TimeAttack);
		// These five swipes must not kick: one held over three seconds, one begun at x 300, one
		// only 50 pixels long, one downward and one made while paused.
		string[][] swipes = {
			new[] { "down 640 100", "wait 3.1", "up 640 400" },
			new[] { "down 300 100", "up 300 400" },
			new[] { "down 640 100", "up 640 150" },
			new[] { "down 640 250", "up 640 0" },
			new[] { "key Escape", "down 640 100", "up 640 400", "send ModeController Resume" },
		};
		foreach (string[] swipe in swipes)
		{
			Run(swipe);
			Run("wait 1.2");
			Assert.Equal(0, Ball().rigidbody.velocity.magnitude, 0.001f);
		}
		// Prefs start empty, so a 0 here shows that none of the swipes counted as a kick.
		Assert.Equal(0, PlayerPrefs.GetInt("time_attack_mode"));
	}

	[Fact]
	public void SwipeForceIsHeldBetween8000And12000()
	{
		Start(TimeAttack);
		// A one-second swipe hits the 8000 floor, and a quick Kick hits the 12000 ceiling. Both
		// give 400 force per unit of z speed: 8000 / 20 and 12000 / 30.
		Run("down 640 100", "wait 1", "up 640 250", "wait 1.2");
		Assert.Equal(8000, Get<GameController>("MainCamera").forceAdd);
		Assert.Equal(20, Ball().rigidbody.velocity.z, 0.01f);
		Run("hit Goal", "wait 2.1");
		Kick();
		Assert.Equal(12000, Get<GameController>("MainCamera").forceAdd);
		Assert.Equal(30, Ball().rigidbody.velocity.z, 0.01f);
	}

	[Fact]
	public void TheFirstOfGoalTargetOrClockToCountBlocksTheOthers()
	{
		Start(Target);
		// Only the first contact of each shot scores: a goal for 10, then a small target for 1010,
		// then a clock for 1020.
		Run("hit Goal", "hit TargetSmall", "hit TargetClock", "wait 2.1");
		Assert.Equal(10, GameController.score);
		Run("hit TargetSmall", "hit Goal", "hit TargetClock", "wait 2.1");
		Assert.Equal(1010, GameController.score);
		Run("hit TargetClock", "hit Goal", "hit TargetLarge", "wait 2.1");
		Assert.Equal(1020, GameController.score);
	}

	[Fact]
	public void AReplayLetsOneMissPassFreeInTargetMode()
	{
		Start(Target);
		Kick();
		// After a goal and a replay, the miss during the replay leaves the bar at 640. The next
		// miss drops it by 128.
		Run("hit Goal", "wait 2.1", "click 70 70", "click 420 520", "wait 2.1", "bump Keeper", "wait 2.1");
		Assert.Equal(640, ModeController.prog);
		Run("bump Keeper", "wait 2.1");
		Assert.Equal(512, ModeController.prog);
	}

	[Fact]
	public void TheRandomBarNeverPassesFull()
	{
		Start(RandomMode);
		// 1275 plus the 128 from +10 would pass 1280, but across 2.2 seconds the bar tops out at
		// exactly 1280.
		ModeController.prog = 1275;
		Run("hit Plus_ten");
		float most = 0;
		for (int frame = 0; frame < 110; frame++)
		{
			Run("wait 0.02");
			most = System.Math.Max(most, ModeController.prog);
		}
		Assert.Equal(1280, most);
	}

	[Fact]
	public void LoaderSitsInEachOfItsFiveAlignments()
	{
		Run("load Sandbox");
		Obj("Loader").SetActive(false);
		foreach (Alignment align in System.Enum.GetValues<Alignment>())
			new GameObject("Loader" + align).AddComponent<Loader>().align = align;
		string screen = Run("wait 0.02", "screen");
		// The 80-pixel loaders sit 10 pixels from the edges: 1280 - 90 = 1190 and 800 - 90 = 710.
		// The centred one sits at (1280 - 80) / 2 = 600 and (800 - 80) / 2 = 360.
		foreach (string rect in new[] { "(10,10,80,80)", "(10,710,80,80)", "(1190,10,80,80)", "(1190,710,80,80)", "(600,360,80,80)" })
			Assert.Contains("Texture " + rect, screen);
	}

	[Fact]
	public void BackKeyAwayFromThePhoneDoesNothing()
	{
		// Off Android, Escape neither plays a click nor opens the quit dialog.
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.DoesNotContain("sound:", Run("load MainMenu", "key Escape"));
		Assert.DoesNotContain("btnQuit", Screen());
	}
}
