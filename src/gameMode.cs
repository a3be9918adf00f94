/*
 * Two play modes: Player and GoalKeeper.
 */
using UnityEngine;

[System.Serializable]
public enum gameMode
{
	Player = 0,
	GoalKeeper = 1
}
