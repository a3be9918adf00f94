/*
 * Shows a looping 12-frame loading animation: Start loads frames Loader/1 to Loader/12 from
 * Resources, sizes and places the rectangle by screen and align, and starts a coroutine that steps
 * currentTex, which OnGUI draws on each call.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Loader : MonoBehaviour
{
	public Alignment align;
	
	private Texture[] loadingTex;

	private Rect loadingRect;
	private Texture currentTex;
	
	public int width;
	public int height;
	
	public Loader() {
		align = Alignment.LeftBottom;
		loadingTex = new Texture[12];
	}

	public void Start()
	{
		for (int i = 1; i <= 12; i++)
			loadingTex[i - 1] = (Texture) Resources.Load("Loader/" + i, typeof(Texture));
		
		// All three tests run and the last match wins: 1280x600 gets 60, then 80; sizes matching
		// none keep the inspector values.
		if(Screen.width == 480 || Screen.height == 320)
			width = height = 40;
		if(Screen.width == 1024 || Screen.height == 600)
			width = height = 60;
		if(Screen.width == 1280 || Screen.height == 800)
			width = height = 80;

			if (align == Alignment.Center)
				loadingRect = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
			else if (align == Alignment.LeftTop)
				loadingRect = new Rect(10, 10, width, height);
			else if (align == Alignment.LeftBottom)
				loadingRect = new Rect(10, Screen.height - height - 10, width, height);
			else if (align == Alignment.RightTop)
				loadingRect = new Rect(Screen.width - width - 10, 10, width, height);
			else if (align == Alignment.RightBottom)
				loadingRect = new Rect(Screen.width - width - 10, Screen.height - height - 10, width, height);
			
		StartCoroutine(shiftTexturs());
	}

	public IEnumerator shiftTexturs()
	{
		for (int i = 0; i < 12; i++)
		{
			currentTex = loadingTex[i];
			yield return new WaitForSeconds(0.005f);
		}
		
		// Each pass ends by starting a fresh coroutine, so the loop keeps running while this
		// object is active.
		callAgain();
	}

	public void callAgain()
	{
		StartCoroutine(shiftTexturs());
	}
	
	public void OnGUI()
	{
		GUI.depth = 0;
		GUI.DrawTexture(loadingRect, currentTex);
	}
}
