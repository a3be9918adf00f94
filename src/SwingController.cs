/*
 * On enable, moves this object along the iTween path named "Swing1" in one second at constant
 * speed. SetSpeed parses a string into timeFac.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class SwingController : MonoBehaviour
{
	public float timeFac = 0;
	
	public void OnEnable () {
		Hashtable positions = iTween.Hash("path",iTweenPath.GetPath("Swing1"),"time",1, "easetype", iTween.EaseType.linear);
        iTween.MoveTo(gameObject, positions );
	}
	
	public void SetSpeed(string t){
		timeFac = UnityBuiltins.parseFloat(t);
	}
}
