/*
 * Component whose Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class TargetClock : MonoBehaviour
{	

	public void Start () {
	
	}
	
	public void Update () {
	
	}
}
