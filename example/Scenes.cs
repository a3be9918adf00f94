// The example's scenes, built in code as the editor would wire them: objects with their names and
// tags, components and inspector fields. Pictures and clips are blank placeholders named after
// their fields.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// "Game" and "GameKeeper" share one builder and differ only in the mode it receives.
	/// </summary>
	public static void Register()
	{
		Host.scenes["MainMenu"] = MainMenuScene;
		Host.scenes["Game"] = () => GameScene(gameMode.Player);
		Host.scenes["GameKeeper"] = () => GameScene(gameMode.GoalKeeper);
		Host.scenes["Sandbox"] = Sandbox;
	}

	/// <summary>
	/// Adds the components in the given order. The returned object can be handed to Host.MakePrefab
	/// to keep it out of the scene.
	/// </summary>
	static GameObject At(string name, float x, float y, float z, params Type[] components)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		foreach (Type t in components)
			o.AddComponent(t);
		return o;
	}

	/// <summary>
	/// Returns its argument so tagging can be nested inside another call.
	/// </summary>
	static GameObject Tagged(string tag, GameObject o)
	{
		o.tag = tag;
		return o;
	}

	/// <summary>
	/// Host.All skips inactive objects, so the behaviours of this object get no Start or Update
	/// until it is activated.
	/// </summary>
	static GameObject Inactive(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	/// <summary>Gives every empty style, picture and clip field of the component a placeholder named after the field.</summary>
	static T Fill<T>(T component) where T : Component
	{
		// Only public instance fields of T are filled, and only those that are null and declared
		// exactly as GUIStyle, Texture or AudioClip. Values that are already set are kept, and
		// placeholder textures are 100 x 100.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(component) == null)
			{
				if (f.FieldType == typeof(GUIStyle))
					f.SetValue(component, new GUIStyle { name = f.Name });
				else if (f.FieldType == typeof(Texture))
					f.SetValue(component, new Texture2D(100, 100) { name = f.Name });
				else if (f.FieldType == typeof(AudioClip))
					f.SetValue(component, new AudioClip { name = f.Name });
			}
		return component;
	}

	/// <summary>
	/// Calls make with 0 up to count - 1, in order; a count of 0 gives an empty array.
	/// </summary>
	static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make(i);
		return items;
	}

	static void MainMenuScene()
	{
		At("BgSound", 0, 0, 0, typeof(AudioSource));
		// Fill runs before the sizes below are set. The full-screen pictures take the 1280 x 800
		// screen size and the two dialogs 400 x 250, which needs those fields to be non-null.
		MainMenu menu = Fill(At("MainMenu", 0, 0, 0, typeof(AudioSource)).AddComponent<MainMenu>());
		// The loader starts inactive and is handed to the menu as objLoader.
		menu.objLoader = Inactive(At("Loader", 0, 0, 0, typeof(Loader)));
		menu.bg.width = menu.help.width = 1280;
		menu.bg.height = menu.help.height = 800;
		menu.settingBg.width = menu.quit_bg.width = 400;
		menu.settingBg.height = menu.quit_bg.height = 250;
	}

	/// <summary>
	/// Each popup is a prefab at (20, 3, 0) that is kept out of the scene, so only clones of it
	/// ever appear.
	/// </summary>
	static GameObject Popup(string name)
	{
		return Host.MakePrefab(At(name, 20, 3, 0, typeof(PopupAnim)));
	}

	static void GameScene(gameMode mode)
	{
		// Thirteen styles, named skin0 to skin12, in a single skin that both ModeController and
		// GameController receive.
		GUISkin skin = new GUISkin { customStyles = Many(13, i => new GUIStyle { name = "skin" + i }) };
		GameObject large = At("TargetLarge", 2.5f, 1.8f, 54.5f, typeof(Collider));
		GameObject medium = At("TargetMedium", -2.5f, 1.8f, 54.5f, typeof(Collider));
		GameObject small = At("TargetSmall", 0, 2.2f, 54.5f, typeof(Collider));
		GameObject clock = At("TargetClock", 0, 2, 54.5f, typeof(Collider), typeof(AudioSource), typeof(TargetClock));
		Fill(clock.AddComponent<TargetMoving>());
		GameObject plusTen = At("Plus_ten", 1, 2, 54.5f, typeof(Collider));

		// The uGUI texts sit on their panels, as the stand-in has no parenting.
		ModeController modes = Fill(Tagged("ModeController", At("ModeController", 0, 0, 0, typeof(AudioSource))).AddComponent<ModeController>());
		// The pause score text sits on the inactive pause panel, so it is left out of "screen"
		// until the panel is activated.
		modes.pausePanel = Inactive(At("PausePanel", 0, 0, 0, typeof(pauseScriptForkicks)));
		modes.uiPauseScore = modes.pausePanel.AddComponent<Text>();
		modes.GameOverPanel = Inactive(new GameObject("GameOverPanel"));
		modes.uiGameOverScore = modes.GameOverPanel.AddComponent<Text>();
		modes.ScorePanel = new GameObject("ScorePanel");
		modes.uiScore = modes.ScorePanel.AddComponent<Text>();
		modes.uiHighScore = modes.ScorePanel.AddComponent<Text>();
		modes.TimePanel = new GameObject("TimePanel");
		modes.timeBack = Inactive(new GameObject("TimeBack"));
		modes.timeText = Inactive(new GameObject("TimeText"));
		modes.uiTime = modes.timeText.AddComponent<Text>();
		// Twelve clips, named count1 to count12.
		modes.countDownSounds = Many(12, i => new AudioClip { name = "count" + (i + 1) });
		modes.guiSkin = skin;
		modes.clok = clock;
		modes.target = large;
		modes.med_target = medium;
		modes.small_target = small;
		modes.plus_ten = plusTen;

		At("BgMusic", 0, 0, 0, typeof(AudioSource));
		Fill(At("Goal", 0, 1.2f, 51, typeof(Collider), typeof(AudioSource)).AddComponent<HitSound>());
		At("miss", 0, 0, 53, typeof(Collider));
		At("Cylinder001", 3.66f, 1.2f, 51, typeof(Collider));
		GameObject keeper = Tagged("Keeper", At("Keeper", -0.07f, 0.12f, 50.51f, typeof(Collider), typeof(keeperAnimation)));
		// The keeper camera starts inactive at z 55, turned 180 degrees so it looks back along -z.
		// In GoalKeeper mode it carries the MainCamera tag, which the camera object built below
		// also carries.
		GameObject keeperCamera = Inactive(At("KeeperCamera", 0, 1.5f, 55, typeof(Camera)));
		keeperCamera.transform.eulerAngles = new Vector3(0, 180, 0);
		if (mode == gameMode.GoalKeeper)
			keeperCamera.tag = "MainCamera";

		// The ball is a prefab that is kept out of the scene. Host.Clone copies the tag, so a
		// spawned copy is the object that "hit" and "bump" find.
		GameObject ball = Tagged("Ball", Host.MakePrefab(At("Ball", 0, 0, 28, typeof(Collider), typeof(AudioSource))));
		ball.AddComponent<Rigidbody>().mass = 8;
		HowBouncy bouncy = ball.AddComponent<HowBouncy>();
		bouncy.bounciness = 0.5f;
		// Clone maps references to the original onto the copy, so a clone's bouncy.ball points at
		// the clone itself, while the popups are not in that map and stay the shared prefabs.
		bouncy.ball = ball;
		bouncy.golpopup = Popup("GoalPopup");
		bouncy.misspopup = Popup("MissPopup");
		bouncy.hundred_popup = Popup("HundredPopup");
		bouncy.fhundred_popup = Popup("FiveHundredPopup");
		bouncy.tenhundred_popup = Popup("ThousandPopup");
		bouncy.tenpopup = Popup("TenPopup");
		bouncy.twentypopup = Popup("TwentyPopup");
		// Clone copies the enabled flag, so every spawned ball starts with RotateAround disabled
		// as well.
		ball.AddComponent<RotateAround>().enabled = false;

		GameController game = Fill(Tagged("MainCamera", At("MainCamera", 0, 2.86f, 20.5f, typeof(Camera), typeof(AudioSource))).AddComponent<GameController>());
		game.Mode = mode;
		game.modeController = modes.gameObject;
		game.uiText = At("DebugText", 0, 0, 0).AddComponent<Text>();
		// One Arrow object serves both fields.
		game.dirArrow = game.directrionIndication = At("Arrow", 0, 0, 26);
		game.smoothFollow = keeperCamera.AddComponent<SmoothFollow>();
		game.camTargetKprMode = At("CamTarget", 0, 0, 0).transform;
		game.keeperCamera = keeperCamera;
		game.Keeper = keeper;
		game.guiSkin = skin;
		game.player = At("Player", -1, 0, 24, typeof(PlayerAnimation));
		game.ball = ball;
		game.clok = clock;
		game.target = large;
		game.med_target = medium;
		game.small_target = small;
		game.plus_ten = plusTen;
		// With i from 0 to 3 this gives count3, count2, count1 and then go, each 300 x 300.
		game.timeGoTex = Many(4, i => (Texture)new Texture2D(300, 300) { name = i < 3 ? "count" + (3 - i) : "go" });
		game.timeGoCurrTex = game.timeGoTex[0];
		// x = -6 + 2i and z = 24 + (i % 3) * 3; for example, i = 4 gives x 2 and z 27, so the
		// seven points run from x -6 to 6.
		game.spawnPoints = Many(7, i => At("Spawn" + i, -6 + 2 * i, 0, 24 + i % 3 * 3).transform);

		// Four materials, clouds0 to clouds3, replace whatever the renderer held before.
		At("Clouds", 0, 30, 80, typeof(Renderer), typeof(UVScroller_clouds)).renderer.materials = Many(4, i => new Material { name = "clouds" + i });
		At("Sky", 0, 40, 90, typeof(Renderer), typeof(UVScroller_simple));
		At("Water", -30, 0, 70, typeof(Renderer), typeof(UVScroller_water));
		At("Waterfall", -30, 5, 80, typeof(Renderer), typeof(UVScroller_waterfall));
		At("Grass", 0, 0, 30, typeof(Renderer), typeof(UVScroller_bump));
	}

	static void Sandbox()
	{
		// The camera looks straight down from y 20.
		Tagged("MainCamera", At("Camera", 0, 20, 0, typeof(Camera))).transform.eulerAngles = new Vector3(90, 0, 0);
		PathMaker maker = At("PathMaker", 0, 0.5f, 0, typeof(LineRenderer)).AddComponent<PathMaker>();
		// Takes the LineRenderer that At added just above.
		maker.lineRenderer = maker.GetComponent(typeof(LineRenderer)) as LineRenderer;
		maker.objectPathMarker = Host.MakePrefab(new GameObject("Marker"));
		maker.trans = Many(3, i => At("Trans" + i, i * 2, 0, 5).transform);
		maker.pointsForCurve = new Vector3[5];

		iTweenPath path = At("Path", 0, 0, 0).AddComponent<iTweenPath>();
		path.pathName = "Swing1";
		// GetPath("Swing1") returns these three nodes for as long as this component stays enabled.
		path.nodes.AddRange(new[] { new Vector3(0, 1, 5), new Vector3(2, 3, 6), new Vector3(4, 1, 7) });
		At("Swing", 0, 1, 5, typeof(SwingController));

		eject gun = At("Cannon", 0, 1, -5).AddComponent<eject>();
		gun.speed = 20;
		// The bullet prefab carries a Rigidbody, so each fired copy falls and moves under
		// Host.Frame's simple physics.
		gun.proj = Host.MakePrefab(At("Bullet", 0, 0, 0, typeof(Rigidbody)));
		Fill(At("TimeAttackMode", 0, 0, 0).AddComponent<TimeAttackMode>());
		// The menu's loader is cleared with the menu as the game loads; this one stays in view.
		At("Loader", 0, 0, 0, typeof(Loader));
	}
}
