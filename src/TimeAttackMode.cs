/*
 * Draws a time label with the IMGUI system, scaled from a 1280 by 800 layout to the current
 * screen. The label text is fixed.
 */
using UnityEngine;

[System.Serializable]
public class TimeAttackMode : MonoBehaviour
{
	private float native_width = 0.0f;
	private float native_height = 0.0f;
	public GUIStyle labelStyle;
	
	public void Start () {
		native_width = 1280;
		native_height = 800;
	}
	
	public void OnGUI()
	{
	
		float rX = Screen.width / native_width;
		float rY = Screen.height / native_height;
		// On a 1920 by 1200 screen both scales are 1.5, so the label at x 980 is drawn at x 1470.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rX, rY, 1)); 
	
		GUI.Label (new Rect (native_width - 300, 20, 400, 50), "TIME : "+ "00:00:30", labelStyle);
	}	
	
	
	
	
}
