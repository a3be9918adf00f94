/*
 * Slides this object back and forth along its local X axis at speed units per second. It reverses
 * once its world x passes 3.2 or -3.2. A collision plays hitSounds and asks the ModeController
 * object to add ten seconds to the clock.
 */
using UnityEngine;

[System.Serializable]
public class TargetMoving : MonoBehaviour
{
	public bool goOtherDirection = false;
	public float speed = 2;
	public AudioClip hitSounds;
	
	public void Start () {
	
	}
	
	public void Update () {
		if(goOtherDirection)
			this.transform.Translate(new Vector3(-1 * Time.deltaTime *speed,0,0));
		else
			this.transform.Translate(new Vector3(1 * Time.deltaTime *speed,0,0));
			
		// The bound checks world position, while Translate moves in local space.
		if(transform.position.x > 3.2f)
			goOtherDirection = true;
		else if(transform.position.x < -3.2f)
			goOtherDirection = false;
	}
	
	public void OnCollisionEnter()
	{
		 audio.volume = 1f;
            audio.PlayOneShot(hitSounds);
            
            // Requires an object tagged ModeController in the scene, and an AudioSource on this
            // object for the sound above.
            GameObject gameModeController = GameObject.FindGameObjectWithTag("ModeController");
            gameModeController.SendMessage("AddClockTime", "10");
	}
}
