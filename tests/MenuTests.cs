/*
 * Drives the main menu by taps and the Escape key, then checks the Sound and Music prefs, the
 * BgSound mute, the chosen mode, the help screen and quitting.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void PrefsDefaultToOnWhenEitherIsMissingAndStoredMusicOffMutesBgSound()
	{
		// With Sound missing, a stored Music OFF is overwritten, so both prefs become ON.
		PlayerPrefs.SetString("Music", "OFF");
		Run("load MainMenu");
		Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));
		Assert.False(Obj("BgSound").audio.mute);
		// Once both prefs exist, Music OFF is kept and mutes BgSound.
		PlayerPrefs.SetString("Music", "OFF");
		Run("load MainMenu");
		Assert.True(Obj("BgSound").audio.mute);
	}

	[Fact]
	public void EachModeButtonSetsTheModeAndLoadsTheGame()
	{
		foreach (string[] pick in new[] { new[] { TimeAttack, "TimeAttackMode" }, new[] { Target, "TargetMode" }, new[] { RandomMode, "RandomMode" } })
		{
			string printed = Run("load MainMenu", pick[0]);
			Assert.Contains("sound: buttonClick on MainMenu", printed);
			Assert.Equal(pick[1], Constants.CURRENT_MODE);
			Assert.NotNull(GameObject.Find("ModeController"));
		}
	}

	[Fact]
	public void SettingsFlipSoundAndMusicWhichSilenceTheGame()
	{
		// These taps open Settings, then toggle sound and music.
		Run("load MainMenu", "click 1210 730", "click 930 480", "click 1190 480");
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
		Assert.True(Obj("BgSound").audio.mute);
		Assert.Contains("Button (880,430,100,100) soundOff", Screen());
		// With both off, five seconds of a game print no sound, and BgMusic is muted.
		Assert.DoesNotContain("sound:", Run(TimeAttack, "wait 5.5"));
		Assert.True(Obj("BgMusic").audio.mute);

		Run("load MainMenu", "click 1210 730", "click 930 480", "click 1190 480");
		Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));
		Assert.False(Obj("BgSound").audio.mute);
	}

	[Fact]
	public void HelpShowsUntilTapped()
	{
		Run("load MainMenu", "click 70 730");
		Assert.Contains("Button (0,0,1280,800) help", Screen());
		// The tap that closes help lands on the time attack button's spot, yet it picks no mode.
		Run("click 640 300");
		Assert.DoesNotContain("help", Screen().Replace("btnHelp", ""));
		Assert.Equal("", Constants.CURRENT_MODE);
	}

	[Fact]
	public void BackKeyAsksToQuitWithAClick()
	{
		Assert.Contains("sound: buttonClick", Run("load MainMenu", "key Escape"));
		Assert.Contains("btnQuit2", Screen());
		// A tap at 740 460 declines the quit. After Escape again, a tap at 540 460 confirms it.
		Run("click 740 460");
		Assert.DoesNotContain("btnQuit", Screen());
		Run("key Escape", "click 540 460");
		Assert.True(Host.quit);
	}
}
