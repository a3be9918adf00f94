using UnityEngine;

[System.Serializable]
public class PlayerAnimation : MonoBehaviour
{
	public GameObject FootBall;
	
	/// <summary>
	/// Runs the kicker up to just behind the ball during the second GameController waits before
	/// the launch.
	/// </summary>
	public void kickAnimation() {
		Vector3 ballPos = FootBall.transform.position;
		iTween.MoveTo(gameObject, iTween.Hash("x", ballPos.x - 0.3f, "z", ballPos.z - 0.5f, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
