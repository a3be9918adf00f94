using UnityEngine;

[System.Serializable]
public class keeperAnimation : MonoBehaviour
{
	// Set by GameController from each swipe.
	public static bool isHeigh;
	public static bool longSwipe;
	
	/// <summary>
	/// "Left" dives toward -x and "Right" toward +x: 1.5 units, 3 after a long swipe, and 1 unit
	/// up after a high one, in half a second. InstantiateBallRandomly puts the keeper back.
	/// </summary>
	public void diveAnimation(string side) {
		float reach = longSwipe ? 3f : 1.5f;
		if(side == "Left")
			reach = -reach;
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + reach, "y", transform.position.y + (isHeigh ? 1f : 0f), "time", 0.5f));
	}
}
