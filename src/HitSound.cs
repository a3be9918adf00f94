/*
 * Plays clip, if the SOUND preference is "ON", when a Ball collides or anything enters the
 * trigger, and uses isTriggered as a two-second lockout against repeats.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class HitSound : MonoBehaviour
{
	public AudioClip clip;
	public bool isTriggered;
	
	public IEnumerator  OnCollisionEnter ( Collision collision  ){
		if(collision.transform.tag == "Ball" &&  !this.audio.isPlaying && isTriggered == false) {
			Debug.Log("OnCollisionEnter Called");
			
			if(isTriggered == false) {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
					this.audio.PlayOneShot(clip);	
				
				isTriggered = true;	
			}
			yield return new WaitForSeconds(2f);
			isTriggered = false;
		}
	}
	
	public IEnumerator  OnTriggerEnter ( Collider other  ){
		Debug.Log("OnTriggerEnter Called");
		
		if(isTriggered == false) {
			if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
				this.audio.PlayOneShot(clip);		
			
			isTriggered = true;	
		}
		// Every entry reaches this wait, even a blocked one, so an earlier entry's reset can end a
		// later entry's lockout early.
		yield return new WaitForSeconds(2f);
		isTriggered = false;
	}
}
