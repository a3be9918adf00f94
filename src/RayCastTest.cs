/*
 * Holds three static flags shared across the program, and no logic.
 */
using UnityEngine;

[System.Serializable]
public class RayCastTest : MonoBehaviour
{
	public static bool canSwipCSharp;
	public static bool isGamePausedCSharp;
	public static bool isGameOverCSharp;
}
