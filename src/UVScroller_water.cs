/*
 * Scrolls three water textures at the same vertical rate and different horizontal rates. At an
 * offset of 1, main and height are at (0.5, 1) and foam is at (0.25, 1).
 */
using UnityEngine;
[System.Serializable]
public class UVScroller_water : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public void Update () 
	{
			float offset = Time.time * scrollSpeed;
			Material mat = renderer.material;
			mat.SetTextureOffset("_MainTex", new Vector2(offset * 0.5f, offset));
       mat.SetTextureOffset("_HeightTex", new Vector2(offset/2, offset)); 
     	  mat.SetTextureOffset("_FoamTex", new Vector2(offset/4, offset));   
        }
}
