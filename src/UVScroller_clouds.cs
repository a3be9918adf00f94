/*
 * Scrolls the main texture of the fourth material horizontally over time. The renderer needs at
 * least four materials.
 */
using UnityEngine;

[System.Serializable]
public class UVScroller_clouds : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public void Update () 
	{
		float offset = Time.time * scrollSpeed; 
renderer.materials[3].SetTextureOffset ("_MainTex", new Vector2(offset/3, 0));

		 	
	}
}
