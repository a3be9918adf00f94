using UnityEngine;

[System.Serializable]
public class Constants
{
	public static bool SHOULD_SKIP;
	public const string SOUND = "Sound";
	public const string MUSIC = "Music";
	// The menu sets the mode the game compares: TimeAttackMode, TargetMode or RandomMode.
	public static string CURRENT_MODE = "";
}
