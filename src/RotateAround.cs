/*
 * Spins this object around its Y axis at rotSpeed degrees per second while enabled and stops on
 * the first collision. At the default 60 a full turn takes 6 seconds.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class RotateAround : MonoBehaviour
{
public float rotSpeed = 60;
public int direction = 1;
private bool isEnable;


    public void OnEnable()
    {
        isEnable = true;
        }
	public void Update ()
	{
		if(isEnable)
			this.transform.Rotate(0, direction * rotSpeed * Time.deltaTime, 0);
		
	}
	
	public void SetDirection(string dir)
	{
		// Takes a string so that it can be called through SendMessage; for example, "-1" reverses
		// the spin.
		direction = UnityBuiltins.parseInt(dir);
		Debug.Log("Direction set to : "+dir);
		
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		isEnable = false;
	}
}
