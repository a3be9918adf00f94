using UnityEngine;
using System;


[Serializable]
public class MainMenu : MonoBehaviour
{ 
 //width aqnd height should be same as the native resolution of your device
float native_width ;
float native_height ;
int yPos;
public GameObject objLoader;
 
public GUIStyle btnTimeAttack;
public GUIStyle btnTargetMode;
public GUIStyle btnRandomMode;
public GUIStyle btnQuit;
public GUIStyle btnQuit2;
public GUIStyle tryme;

public GUIStyle emptyStyle;

public Texture bg;
public Texture btnSetting;
public Texture settingBg;
public Texture btnHelp;

public Texture help;
public Vector2 scrollPosition = Vector2.zero;

public Texture musicOn;
public Texture musicOff;
Texture musicOnOff;
public Texture quit_bg;
public Texture quit_heading;
public Texture soundOn;
public Texture soundOff;
Texture soundOnOff;
public Texture helpTex;
 float targetHeight;
 float groupHeight;

bool isHelpShown;
bool isquit;

public GUIStyle contentLabel;
public AudioClip buttonClick;
 
  bool isSettingsOpened;
// Use this for initialization
void Start () {
		native_width = 1280;
		native_height = 800;
		// Defaults to the ON images; the PlayerPrefs checks below replace them once the
		// preferences are known.
		soundOnOff = soundOn;
		musicOnOff = musicOn;
		Constants.SHOULD_SKIP = false;
		// If either preference is missing, both are reset to ON, so a stored OFF for the other one
		// is overwritten here.
		if(PlayerPrefs.GetString(Constants.SOUND).Equals(string.Empty) || PlayerPrefs.GetString(Constants.MUSIC).Equals(string.Empty))
		{
		
		PlayerPrefs.SetString(Constants.SOUND,"ON");
		PlayerPrefs.SetString(Constants.MUSIC,"ON");
		
		}
		
		if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
		        soundOnOff = soundOn;
		else
		        soundOnOff = soundOff;
		        
		        
		if(PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
		        musicOnOff = musicOn;
		else
		        musicOnOff = musicOff;
isHelpShown = false;
		        
		// Only mutes and never unmutes, so BgSound keeps whatever mute state it already had when
		// music is ON. Throws if no object named BgSound exists.
		if(!PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
		{
		GameObject go = GameObject.Find("BgSound");
		go.audio.mute = true;
		}
	}
	

 

	// Update is called once per frame
	void  Update (){

 	if(Application.platform == RuntimePlatform.Android)
	{
		// Only marks the quit request; nothing here leaves the application.
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{   

		   isquit = true;
		   // The click sound respects the stored SOUND preference, read on every key press.
		   if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
     		   audio.PlayOneShot(buttonClick);
		}
	}
		  
	}
}
