// The example: plays the game's scripts by doing the engine's part. It opens the MainMenu scene on
// a 1280 x 800 phone screen, then reads one command a line (README.md lists them) and prints what
// happens: logs and sounds as they come, the screen and objects on request.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command is one line of words split on spaces: the first word names the command and the rest
/// are its arguments, and every command after the first load is run against whatever scene is open
/// at the time.
/// </summary>
public static class Commands
{
	public static void Main()
	{
		// Sets the invariant culture as the default for formatting, so the vectors and numbers
		// printed below do not depend on the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// The menu scene is built and given one frame before any input is read.
		Run("load MainMenu");
		string line;
		// Stops at the end of input, or as soon as Host.quit is true after a command.
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Repeated spaces give no empty words, and a blank line does nothing.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		// Arguments are parsed only when a command asks for them. A missing argument throws
		// IndexOutOfRangeException and a non-number throws FormatException, and neither is caught
		// here.
		Func<int, float> number = i => float.Parse(a[i], CultureInfo.InvariantCulture);
		GameObject ball = GameObject.FindGameObjectWithTag("Ball");
		// For "show" only, a name that GameObject.Find does not resolve is also looked up in
		// Host.objects, so "show" can still report an object that Find does not return.
		GameObject named = a.Length < 2 ? null : GameObject.Find(a[1]) ?? (a[0] == "show" ? Host.objects.Find(o => o.name == a[1]) : null);
		// && binds tighter than ||. The test rejects a name that resolved to nothing for these
		// four commands, and it rejects "hit" or "bump" when no object is tagged Ball. For
		// example, "hit Goal" before any ball exists prints "no such object".
		if (a.Length > 1 && named == null && "hit bump send show".Contains(a[0]) || ball == null && (a[0] == "hit" || a[0] == "bump"))
		{
			Console.WriteLine("no such object");
			return;
		}
		switch (a[0])
		{
			case "load":
				Host.Load(a[1]);
				Host.Frame();
				break;
			case "wait":
				Host.Wait(number(1));
				break;
			case "down":
			case "move":
			case "up":
				// These three pass y as given, while click flips it: on the 800-pixel screen,
				// "click 640 100" touches at y 700.
				Input.SetTouch(a[0] == "down" ? TouchPhase.Began : a[0] == "move" ? TouchPhase.Moved : TouchPhase.Ended, number(1), number(2));
				Host.Frame();
				break;
			case "click":
				Input.SetTouch(TouchPhase.Began, number(1), Screen.height - number(2));
				Host.Frame();
				Input.SetTouch(TouchPhase.Ended, number(1), Screen.height - number(2));
				Host.Frame();
				// The extra frame matters because a coroutine started during a frame only steps
				// again in a later frame, and new behaviours only get Start in the next frame.
				// Without it, whatever the release starts would not have run yet when the command
				// ends.
				Host.Frame();
				break;
			case "key":
				Input.SetKey(a[1]);
				Host.Frame();
				break;
			case "hit":
				// Both sides get the contact, each receiving the other's collider. No frame runs
				// here, so any effects show up at the next command that advances time.
				ball.SendMessage("OnTriggerEnter", named.collider);
				named.SendMessage("OnTriggerEnter", ball.collider);
				break;
			case "bump":
				ball.SendMessage("OnCollisionEnter", new Collision(named));
				named.SendMessage("OnCollisionEnter", new Collision(ball));
				break;
			case "send":
				// The fourth word, if present, is passed as a string argument; with no fourth word
				// the argument is null.
				named.SendMessage(a[2], a.Length > 3 ? a[3] : null);
				break;
			case "screen":
				// Host.drawn holds what OnGUI drew in the last whole frame. The Text components
				// listed after it come only from active objects.
				foreach (string drawn in Host.drawn)
					Console.WriteLine(drawn);
				foreach (Text text in Host.All<Text>())
					Console.WriteLine("Text " + text.gameObject.name + ": " + text.text);
				break;
			case "show":
				Console.WriteLine(named.name + (named.activeSelf ? " active" : " inactive") + " at " + named.transform.position + " rotation " + named.transform.eulerAngles
					+ (named.rigidbody != null ? " velocity " + named.rigidbody.velocity : "") + (named.audio != null && named.audio.mute ? " muted" : ""));
				// A line renderer prints its points. Any other renderer prints the texture offsets
				// of each material, to three decimals, which shows how far the UV scrollers have
				// moved.
				LineRenderer trail = named.renderer as LineRenderer;
				if (trail != null)
					Console.WriteLine("line: " + string.Join(" ", trail.positions));
				else if (named.renderer != null)
					foreach (Material m in named.renderer.materials)
						foreach (var offset in m.offsets)
							Console.WriteLine("offset " + m.name + " " + offset.Key + " " + offset.Value.x.ToString("F3") + " " + offset.Value.y.ToString("F3"));
				break;
			default:
				Console.WriteLine("unknown command: " + a[0]);
				break;
		}
	}
}
