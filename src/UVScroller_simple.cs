/*
 * Scrolls the main texture diagonally over time. With scrollSpeed 0.1, at 30 seconds the offset is
 * (1, -1).
 */
using UnityEngine;

[System.Serializable]
public class UVScroller_simple : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public void Update () 
	{
			float offset = Time.time * scrollSpeed;
	renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset/3, offset/-3));
	}
}
