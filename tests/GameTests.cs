/*
 * Plays whole games through Play's text commands and checks the results on scene objects, script
 * statics, prefs, the printed sound lines and the recorded screen. Most tests open a mode from the
 * menu with Start, which waits out the countdown, and then feed in touches, waits, hit and bump
 * commands. Score, prog, rem_time and the game-over flags are statics that persist between
 * commands, so each test reads them after the waits that let the scripts react. Play's constructor
 * resets prefs and several statics, and the tests run one at a time.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void BallAfterOneSecondThenCountdownWithWhistlesOpensPlay()
	{
		// The ball is expected between 0.9 and 1.1 seconds after the mode button: it is absent
		// after the first wait and present after the second.
		string printed = Run("load MainMenu", TimeAttack, "wait 0.9");
		Assert.Null(Ball());
		printed += Run("wait 0.2");
		Assert.NotNull(Ball());
		// The 300 by 300 countdown image sits centred on the 1280 by 800 screen: (1280 - 300) / 2
		// = 490 and (800 - 300) / 2 = 250.
		Assert.Contains("Texture (490,250,300,300) count3", Screen());
		Assert.True(Obj("TimeText").activeSelf);
		Assert.False(Obj("TargetLarge").activeSelf);
		// Four more seconds cover three short whistles and one long one before play opens. The
		// printed text gathers every run, so the counts span the whole countdown.
		printed += Run("wait 4");
		Assert.Equal(3, Count(printed, "sound: shortWhistle"));
		Assert.Equal(1, Count(printed, "sound: longWhistle"));
		Assert.Contains("Game Start", printed);
		Assert.True(ModeController.playgame);
		Assert.Matches("Label .* \"[0-3]\\.[0-9]+\"", Screen());
	}

	[Fact]
	public void SwipeLaunchesTheBallAlongTheArrowOneSecondLater()
	{
		Start(TimeAttack);
		GameObject ball = Ball();
		// The swipe goes 300 right and 300 up, so the launch should carry roughly equal x and z
		// speed. After 0.9 seconds the ball must still be at rest.
		Run("down 600 100", "move 750 250", "up 900 400", "wait 0.9");
		Assert.Equal(0, ball.rigidbody.velocity.magnitude, 0.001f);
		Run("wait 0.2");
		Assert.Equal(-0.3f, Obj("Player").transform.position.x, 0.05f);
		Vector3 v = ball.rigidbody.velocity;
		Assert.InRange(v.magnitude, 20, 31);
		Assert.True(v.x > 15 && v.z > 15);
		// The first real kick in time attack stores 1 under this pref.
		Assert.Equal(1, PlayerPrefs.GetInt("time_attack_mode"));
		Run("wait 1");
		// A second later, the main camera has followed the ball past z 21.
		Assert.True(Obj("MainCamera").transform.position.z > 21);
	}

	[Fact]
	public void GoalAndTargetsScoreWithPopupsAndANewBallAtASpawnPoint()
	{
		Start(Target);
		// Spawn positions are copied before play, so each new ball can be matched against them.
		Vector3[] spawns = System.Array.ConvertAll(Get<GameController>("MainCamera").spawnPoints, t => t.position);
		string[] hits = { "Goal", "TargetLarge", "TargetMedium", "TargetSmall", "TargetClock" };
		string[] popups = { "GoalPopup", "HundredPopup", "FiveHundredPopup", "ThousandPopup", "TenPopup" };
		// These are running totals for goal 10, large 100, medium 500, small 1000 and clock 10:
		// 10, 110, 610, 1610, 1620.
		int[] scores = { 10, 110, 610, 1610, 1620 };
		GameObject first = null;
		for (int i = 0; i < hits.Length; i++)
		{
			GameObject ball = Ball();
			Run("hit " + hits[i]);
			GameObject popup = GameObject.Find(popups[i] + "(Clone)");
			Assert.NotNull(popup);
			// The first popup is kept, to check later that it slides off to the left and is
			// destroyed by the end.
			first = first ?? popup;
			Run("wait 2.1");
			Assert.Equal(scores[i], GameController.score);
			Assert.NotSame(ball, Ball());
			Assert.Contains(Ball().transform.position, spawns);
			if (i == 0)
				Assert.Equal(0.5f, popup.transform.position.x, 0.1f);
			if (i == 1)
				Assert.True(first.transform.position.x < -30);
		}
		Assert.DoesNotContain(first, Host.objects);
	}

	[Fact]
	public void KeeperPostMissTriggerAndMissedResetEachGiveANewBall()
	{
		Start(TimeAttack);
		// These are four different misses. rep_button is cleared before each one, so the assertion
		// proves that every miss sets it again.
		foreach (string miss in new[] { "bump Keeper", "bump Cylinder001", "hit miss", "send MainCamera invokeMissedReset" })
		{
			GameObject ball = Ball();
			GameController.rep_button = false;
			Run(miss);
			if (miss == "bump Keeper")
				Assert.NotNull(GameObject.Find("MissPopup(Clone)"));
			Run("wait 3.1");
			Assert.NotSame(ball, Ball());
			Assert.True(GameController.rep_button);
		}
		// None of the misses scores.
		Assert.Equal(0, GameController.score);
	}

	[Fact]
	public void ReplayButtonOffersThreeCamerasThatReplayTheKickForNoPoints()
	{
		Start(TimeAttack);
		Kick();
		Run("hit Goal", "wait 2.1");
		// Replay camera buttons sit at x 420, 640 and 890, matched by index to the camera angles
		// expected after each.
		string[] cameras = { "click 420 520", "click 640 520", "click 890 520" };
		Vector3[] angles = { new Vector3(1.22f, 80, 0), new Vector3(30, 0, 0), new Vector3(1.22f, 280, 0) };
		for (int i = 0; i < 3; i++)
		{
			// The replay button at the top left opens the camera choice, which is expected to draw
			// skin10, skin11 and skin12 in turn.
			Run("click 70 70");
			Assert.True(GameController.showReplyCams);
			Assert.Contains("skin1" + i, Screen());
			Run(cameras[i], "wait 2.1");
			Assert.True(GameController.isreplay);
			Assert.True(Ball().rigidbody.velocity.z > 5);
			Vector3 e = Obj("MainCamera").transform.eulerAngles;
			Assert.Equal(angles[i].x, e.x, 0.1f);
			Assert.Equal(angles[i].y, e.y, 0.1f);
			Run("hit Goal", "wait 2.1");
			// The replayed goal adds nothing: the score stays at the 10 from the real goal.
			Assert.Equal(10, GameController.score);
		}
	}

	[Fact]
	public void PauseStopsTimeAndResumeGoesOn()
	{
		Start(TimeAttack);
		Assert.Contains("sound: gpause", Run("key Escape", "wait 0.1"));
		Assert.True(Obj("PausePanel").activeSelf);
		Assert.Equal("YOUR SCORE IS 0 POINTS", Get<Text>("PausePanel").text);
		// Time.time must not move during a paused second.
		float time = Time.time;
		Run("wait 1");
		Assert.Equal(time, Time.time);
		Assert.Contains("sound: gresume", Run("send ModeController Resume", "wait 0.1"));
		Assert.False(Obj("PausePanel").activeSelf);
		Assert.True(Time.time > time);

		// The pause button near the top right opens the same panel, and the panel's own Resume
		// restores timeScale to 1.
		Run("click 1195 71");
		Assert.True(Obj("PausePanel").activeSelf);
		Run("send PausePanel Resume", "wait 0.1");
		Assert.False(Obj("PausePanel").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TimeAttackClockDrainsGainsOnClockHitsCountsDownAndEnds()
	{
		Start(TimeAttack);
		ModeController modes = Modes();
		Assert.Equal("1 : 59", Get<Text>("TimeText").text);
		float left = modes.rem_time;
		Run("wait 2");
		Assert.Equal(left - 2, modes.rem_time, 0.02f);
		Obj("TargetClock").SetActive(true);
		Run("hit TargetClock", "wait 2.1");
		// 2 + 2.1 = 4.1 seconds have drained, and the clock hit gives back 10.
		Assert.Equal(left - 4.1f + 10, modes.rem_time, 0.02f);
		// With cd_num at 0 and 12.9 seconds left, one more tenth of a second must print count12.
		ModeController.cd_num = 0;
		modes.rem_time = 12.9f;
		Assert.Contains("sound: count12", Run("wait 0.1"));
		modes.rem_time = 2;
		Assert.Contains("sound: gover", Run("wait 2.1"));
		Assert.True(ModeController.isGameOver);
		// The 10 points from the clock hit become the time attack high score.
		Assert.Equal(10, PlayerPrefs.GetInt("time_high"));
	}

	[Fact]
	public void TargetModeBarLosesATenthPerMissAndTheFifthMissEndsIt()
	{
		Start(Target);
		// The bar starts at 640, half of 1280.
		Assert.Equal(640, ModeController.prog);
		Run("hit TargetSmall", "wait 2.1");
		Assert.Contains("\"10% Increase\"", Screen());
		for (int miss = 1; miss <= 4; miss++)
		{
			Run("bump Keeper", "wait 2.1");
			// Each miss takes 128, a tenth of 1280: 512, 384, 256, 128. The fifth miss then
			// reaches 0 and ends the game.
			Assert.Equal(640 - 128 * miss, ModeController.prog, 0.1f);
		}
		Assert.False(ModeController.isGameOver);
		Run("bump Keeper", "wait 2.1");
		Assert.True(ModeController.isGameOver);
		// The single small target hit, worth 1000 points, is the high score.
		Assert.Equal(1000, PlayerPrefs.GetInt("target_high"));
	}

	[Fact]
	public void RandomModeBarDrainsAndPlusTenRefillsATenth()
	{
		Start(RandomMode);
		// The bar drains about 10.67 a second, which is 1280 over 120 seconds, and at this point
		// it has run for one to two seconds of play.
		Assert.InRange(ModeController.prog, 1280 - 2 * 10.67f, 1280 - 10.67f);
		Run("wait 2");
		Assert.InRange(ModeController.prog, 1280 - 4 * 10.67f, 1280 - 2 * 10.67f);
		ModeController.prog = 1000;
		Run("hit Plus_ten", "wait 2.1");
		// +10 adds 128 to the 1000, less one to three seconds of drain across the 2.1 second wait.
		Assert.InRange(ModeController.prog, 1000 + 128 - 3 * 10.67f, 1000 + 128 - 10.67f);
		Assert.Equal(10, GameController.score);
	}

	[Fact]
	public void GameOverShowsTheScoreAddsItToGoldAndHidesTheHud()
	{
		PlayerPrefs.SetInt("Gold", 5);
		Start(RandomMode);
		Run("hit Goal", "wait 2.1");
		ModeController.prog = 0;
		// An empty bar ends the game within 1.1 seconds.
		Assert.Contains("sound: gover", Run("wait 1.1"));
		Assert.True(Obj("GameOverPanel").activeSelf);
		Assert.Equal("YOUR SCORE IS 10 PTS", Get<Text>("GameOverPanel").text);
		// The 10 points are added to the 5 gold already stored, giving 15.
		Assert.Equal(15, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(10, PlayerPrefs.GetInt("random_high"));
		Assert.False(Obj("ScorePanel").activeSelf);
		Assert.DoesNotContain("skin0", Screen());
	}

	[Fact]
	public void KeeperModeShootsByItselfAndASwipeDivesTheKeeper()
	{
		// Keeper mode loads straight from its scene. After 5.1 seconds the keeper camera has
		// replaced the main one.
		Run("load GameKeeper", "wait 5.1");
		Assert.False(Get<Camera>("MainCamera").enabled);
		Assert.Same(Obj("KeeperCamera"), Camera.main.gameObject);
		Assert.Equal(0, Ball().rigidbody.velocity.magnitude, 0.001f);
		Run("wait 1.1");
		// The game shoots on its own within another 1.1 seconds.
		Assert.True(Ball().rigidbody.velocity.z > 15);
		Vector3 start = Obj("Keeper").transform.position;
		// A swipe to the left moves the keeper 3 right and 1 up, and a short swipe to the right
		// moves it 1.5 right. Both are measured from the starting spot.
		Run("down 640 100", "up 100 300", "wait 0.6");
		Assert.Equal(start.x + 3, Obj("Keeper").transform.position.x, 0.01f);
		Assert.Equal(start.y + 1, Obj("Keeper").transform.position.y, 0.01f);
		Run("down 640 100", "up 700 100", "wait 0.6");
		Assert.Equal(start.x + 1.5f, Obj("Keeper").transform.position.x, 0.01f);
		Assert.Equal(start.y + 1, Obj("Keeper").transform.position.y, 0.01f);
		// swingType is private, so reflection reads it to pick which wind sign the screen must
		// show. 0 gives wind_rite at the left edge, and any other value gives wind_left at the
		// right.
		int swingType = (int)typeof(GameController).GetField("swingType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get<GameController>("MainCamera"));
		Assert.Contains(swingType == 0 ? "Texture (20,350,100,100) wind_rite" : "Texture (1160,350,100,100) wind_left", Screen());
	}

	[Fact]
	public void MovingTargetPatrolsAndAHitAddsClockTime()
	{
		Start(Target);
		float min = 0, max = 0;
		// 300 frames of 0.02 seconds give six seconds of patrol. min and max start at 0 and keep
		// the extremes, which are expected near plus and minus 3.25.
		for (int i = 0; i < 300; i++)
		{
			Run("wait 0.02");
			min = System.Math.Min(min, Obj("TargetClock").transform.position.x);
			max = System.Math.Max(max, Obj("TargetClock").transform.position.x);
		}
		Assert.InRange(max, 3.2f, 3.3f);
		Assert.InRange(min, -3.3f, -3.2f);
		float left = Modes().rem_time;
		Assert.Contains("sound: hitSounds on TargetClock", Run("bump TargetClock"));
		// The bump adds 10 seconds at once, with no wait.
		Assert.Equal(left + 10, Modes().rem_time);
	}

	[Fact]
	public void KickedBallSpinsReversesAndStopsOnACollision()
	{
		Start(TimeAttack);
		Kick();
		Transform ball = Ball().transform;
		float y = ball.eulerAngles.y;
		Run("wait 0.5");
		// Half a second of spin turns the ball 30 degrees, so it spins 60 degrees a second,
		// wrapped at 360.
		Assert.Equal((y + 30) % 360, ball.eulerAngles.y, 0.1f);
		Run("send Ball(Clone) SetDirection -1", "wait 0.5");
		// Reversed, the ball's next half second brings it back to where it began.
		Assert.Equal(y, ball.eulerAngles.y, 0.1f);
		Run("bump Goal", "wait 0.5");
		// After a collision, the spin has stopped.
		Assert.Equal(y, ball.eulerAngles.y, 0.1f);
	}

	[Fact]
	public void GoalHitSoundPlaysOnceInTwoSecondsAndNotWithSoundOff()
	{
		Start(TimeAttack);
		// A second bump one second after the first stays silent. A bump 2.1 seconds after the
		// first plays the sound again.
		Assert.Equal(1, Count(Run("bump Goal", "wait 1", "bump Goal"), "sound: clip on Goal"));
		Assert.Equal(1, Count(Run("wait 1.1", "bump Goal"), "sound: clip on Goal"));
		PlayerPrefs.SetString("Sound", "OFF");
		// With the Sound pref OFF, the hit is silent even after the two-second gap.
		Assert.DoesNotContain("sound: clip on Goal", Run("wait 2.1", "bump Goal"));
	}

	[Fact]
	public void SceneryScrollsItsTextureOffsets()
	{
		Run("load MainMenu", TimeAttack, "wait 1");
		// Time.time is read after the wait. Each material is expected at a fixed multiple of 0.1
		// times that time: 1/3, 1/4, 1 or 2, with some negated.
		float offset = Time.time * 0.1f;
		Assert.Equal(offset / 3, Get<Renderer>("Clouds").materials[3].offsets["_MainTex"].x, 0.0001f);
		Assert.Equal(-offset / 3, Get<Renderer>("Sky").material.offsets["_MainTex"].y, 0.0001f);
		Assert.Equal(offset / 4, Get<Renderer>("Water").material.offsets["_FoamTex"].x, 0.0001f);
		Assert.Equal(offset, Get<Renderer>("Water").material.offsets["_FoamTex"].y, 0.0001f);
		Assert.Equal(offset * 2, Get<Renderer>("Waterfall").material.offsets["_FoamTex"].y, 0.0001f);
		Assert.Equal(-offset / 3, Get<Renderer>("Grass").material.offsets["_BumpMap"].y, 0.0001f);
	}

	[Fact]
	public void CammoveTakesTheCameraToXAndZ45InTwoSeconds()
	{
		Start(TimeAttack);
		Run("send MainCamera cammove 10", "wait 1");
		// Halfway through, the camera is still on its way to z 45.
		Assert.InRange(Obj("MainCamera").transform.position.z, 25, 40);
		Run("wait 1.1");
		Assert.Equal(10, Obj("MainCamera").transform.position.x, 0.01f);
		Assert.Equal(45, Obj("MainCamera").transform.position.z, 0.01f);
	}
}
