/*
 * While F is held, spawns a copy of proj at this object every firerate seconds or slower. The copy
 * is launched along this object's forward axis.
 */
using UnityEngine;

[System.Serializable]
public class eject : MonoBehaviour
{
	public GameObject proj;
	public float firerate = 0.5f;
	internal float nextfire;
	public float speed = 0.0f;
	
	
	public void Start () {
		
	}
	
	public void Update () {        
        if(Input.GetKey("f"))
        {      
            if(Time.time  > nextfire)
            {
                // Stores the earliest time the next shot may fire; with firerate 0.5, a shot at 10
                // seconds blocks any further shot until after 10.5 seconds.
                nextfire = Time.time + firerate;   
                GameObject go = (GameObject)Instantiate(proj, transform.position, transform.rotation);
                
                // Needs a Rigidbody on the spawned object; with the default speed of 0 it starts
                // at rest.
                go.rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
            }
         }         
     }
}
