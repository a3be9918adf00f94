/*
 * Scrolls three waterfall textures downward at different rates. At an offset of 1, main is at
 * (0.33, 1), bump at (0.29, 1) and foam at (0.25, 2).
 */
using UnityEngine;

[System.Serializable]
public class UVScroller_waterfall : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public void Update () 
	{
			float offset = Time.time * scrollSpeed;
			Material mat = renderer.material;
			
		   mat.SetTextureOffset ("_MainTex", new Vector2(offset/3, offset));
		   mat.SetTextureOffset ("_BumpMap", new Vector2(offset/3.5f, offset)); 
		   mat.SetTextureOffset ("_FoamTex", new Vector2(offset/4, offset * 2));
	}
}
