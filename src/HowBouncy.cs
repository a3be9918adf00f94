/*
 * Sits on the ball, sets its collider's bounciness on start, and turns its contacts into a shot
 * result: a miss, a target, a goal or a clock. Static counts let only the first result of a kind
 * act, and each result is skipped once certain others are counted. A result shows a popup unless
 * GameController.isreplay is set, and two seconds later raises a static flag that ModeController
 * reads.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class HowBouncy : MonoBehaviour
{
	public float bounciness;
	
	private GameObject tempBall;
	public GameObject ball;
	
	public GameObject golpopup;
	public GameObject misspopup;
	public GameObject hundred_popup;
	public GameObject fhundred_popup;
	public GameObject tenhundred_popup;
	public GameObject tenpopup;
	public GameObject twentypopup;
	
	public static bool isgoal;
	
	public static bool miss;
	public static bool istarget;
	public static bool isclok;
	
	public static bool small;
	public static bool med;
	public static bool large;
	
	public static int tar_count;
	public static int mis_count;
	public static int gol_count;
	public static int clok_count;
	
	public void  Start (){
		isgoal = false;
		miss = false;
		istarget = false;
		isclok = false;
		
		tar_count = 0;
		mis_count = 0;
		gol_count = 0;
		clok_count = 0;		
		
		if (this.rigidbody != null) 
			rigidbody.collider.material.bounciness = bounciness;
		else
			collider.material.bounciness = bounciness;
	}
	
	public IEnumerator  OnCollisionEnter ( Collision collision  ){
		if(collision.collider.tag == "Keeper" || collision.gameObject.name == "Cylinder001") {
		
			print("ball collision with " + collision.collider.tag);		
			// Hitting the keeper or that cylinder keeps one sixth of the speed, so 30 units per
			// second drops to 5.
			rigidbody.velocity = rigidbody.velocity /6;
			
			if (gol_count <= 0 && clok_count <= 0 && tar_count <= 0){
				mis_count++;
				// Only the first miss reaches the popup and flag; later misses only raise the
				// count.
				if(mis_count <= 1) {
					if(!GameController.isreplay)
						Instantiate(misspopup);
					yield return new WaitForSeconds(2f);
					miss = true;
				}
			}
		}
	}
	
	public IEnumerator  OnTriggerEnter ( Collider other  ){
		
		if(other.gameObject.name == "Keeper" || other.gameObject.name == "miss") {
			if (gol_count <= 0 && clok_count <= 0 && tar_count <= 0){
				mis_count++;
				if(mis_count <= 1) {
						if(!GameController.isreplay)
							Instantiate(misspopup);
						yield return new WaitForSeconds(2f);
						miss = true;
				}
			}
		} else if(other.gameObject.name == "TargetLarge" || other.gameObject.name == "TargetSmall" || other.gameObject.name == "TargetMedium") {
			// Unlike a miss, a target ignores mis_count, so a target after a miss still sets
			// istarget.
			if (gol_count <= 0 && clok_count <= 0){
				tar_count++;
				if(tar_count <= 1) {
					// This test governs the whole chain below, so in a replay the size flags keep
					// their last values.
					if(!GameController.isreplay)
						if(other.gameObject.name == "TargetLarge") {
							Instantiate(hundred_popup);
							small = false;
							med = false;
							large = true;
						} else if(other.gameObject.name == "TargetSmall") {
							Instantiate(tenhundred_popup);
							small = true;
							med = false;
							large = false;
						} else if(other.gameObject.name == "TargetMedium") {
							Instantiate(fhundred_popup);
							small = false;
							med = true;
							large = false;
						}
					yield return new WaitForSeconds(2f);
					istarget = true;
				}
			}
		} else if (other.gameObject.name == "Goal" && tar_count <= 0 && clok_count <= 0){
			gol_count++;
			if(gol_count <= 1) {
				if(!GameController.isreplay)
					Instantiate(golpopup);
				yield return new WaitForSeconds(2f);
				HowBouncy.isgoal = true;
			}
			
		} else if(other.gameObject.name == "TargetClock" || other.gameObject.name == "Plus_ten") {
			if (gol_count <= 0 && tar_count <= 0){
				clok_count++;
				if(clok_count <= 1) {
					if(!GameController.isreplay)
						Instantiate(tenpopup);
					yield return new WaitForSeconds(2f);
					isclok = true;
					// A clock also sets isgoal, the same flag a goal sets.
					HowBouncy.isgoal = true;
				}
			}
		}
	}
}
