using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with its commands, as a player types them, on fresh prefs and
/// statics, and returns what they printed.
/// </summary>
public abstract class Play
{
	protected const string TimeAttack = "click 640 300", Target = "click 640 430", RandomMode = "click 640 560";

	static Play()
	{
		Scenes.Register();
	}

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Host.quit = false;
		GameController.isreplay = GameController.showReplyCams = false;
		Constants.CURRENT_MODE = "";
		ModeController.isGamePaused = false;
		UnityEngine.Random.seed = 7;
	}

	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string command in commands)
				Commands.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>Opens the mode from the menu and waits out the countdown.</summary>
	protected static string Start(string modeButton) { return Run("load MainMenu", modeButton, "wait 5.5"); }
	protected static string Kick() { return Run("down 640 100", "move 640 250", "up 640 400", "wait 1.2"); }
	protected static string Screen() { return Run("screen"); }
	protected static int Count(string text, string part) { return text.Split(part).Length - 1; }
	protected static GameObject Obj(string name) { return Host.objects.Find(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static GameObject Ball() { return GameObject.FindGameObjectWithTag("Ball"); }
	protected static ModeController Modes() { return Get<ModeController>("ModeController"); }
}
