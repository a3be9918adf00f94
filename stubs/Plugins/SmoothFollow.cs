// Stand-in for the engine's standard SmoothFollow camera script, not the script: the distance and
// height that GameController sets.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public float distance = 10;
	public float height = 5;
}
