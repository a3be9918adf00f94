using UnityEngine;

[System.Serializable]
public class pauseScriptForkicks : MonoBehaviour 
{

	// Use this for initialization
	public void Start () 
	{
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
	}

	public void Resume()
	{
		// Both static flags change together, so playing and paused never disagree.
		ModeController.playgame=true;
		ModeController.isGamePaused=false;
	}
}
