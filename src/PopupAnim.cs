/*
 * Slides this object twice on a 2.2 second timer and then destroys it. The first tick moves it to
 * x 0.5 and the second to x -45, each over 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class PopupAnim : MonoBehaviour
{
	private int count = 0;

	public void OnEnable () {
		InvokeRepeating("ShouldSlide", 0, 2.2f);
		count = 0;
	}


    public void ShouldSlide()
    {
    	
    	if(count == 0)
        {
        	iTween.MoveTo(gameObject, iTween.Hash("x",0.5f,"time",2f));
		}
		
		else if(count ==1)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x",-45,"time",2f));
		}
		
		else 
			Destroy(this.gameObject);
		
		 count++;
	}
}
