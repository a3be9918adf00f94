/*
 * Five anchor positions: the four screen corners and the center.
 */
using UnityEngine;

[System.Serializable]
public enum Alignment
{
	LeftTop = 0,
	LeftBottom = 1,
	RightTop = 2,
	RightBottom = 3,
	Center = 4
}
