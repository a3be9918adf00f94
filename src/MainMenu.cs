/*
 * Draws the main menu with Unity's immediate-mode GUI on a fixed 1280x800 canvas that is scaled to
 * the screen, and sends the player to one of three game modes, a help screen, a settings panel or
 * a quit dialog. Start reads the SOUND and MUSIC flags from PlayerPrefs, picks the matching icons
 * and mutes the object named BgSound when music is off. OnGUI redraws every frame from the isquit,
 * isHelpShown and isSettingsOpened flags. The quit dialog takes priority over help, and help takes
 * priority over the menu. Update raises isquit when the Android back key is pressed.
 */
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
		soundOnOff = soundOn;
		musicOnOff = musicOn;
		Constants.SHOULD_SKIP = false;
		// If either key is empty, both are written as "ON", so the checks below always read a
		// stored value.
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
		        
		// Music is silenced by muting the AudioSource on the object named BgSound.
		if(!PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
		{
		GameObject go = GameObject.Find("BgSound");
		go.audio.mute = true;
		}
	}
	

 

	void OnGUI () {
		// The menu is laid out for 1280x800 and scaled to the screen, as the game's OnGUIs are.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / native_width, Screen.height / native_height, 1));
		GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
		
		if(isquit)
		{
			GUI.DrawTexture(new Rect((native_width - quit_bg.width) / 2, (native_height - quit_bg.height) / 2, quit_bg.width, quit_bg.height), quit_bg);
			// The two dialog buttons sit 40 units apart around the centre: x 460 to 620 and x 660
			// to 820, both at y 420.
			if(GUI.Button(new Rect(native_width / 2 - 180, native_height / 2 + 20, 160, 80), string.Empty, btnQuit))
				Application.Quit();
			if(GUI.Button(new Rect(native_width / 2 + 20, native_height / 2 + 20, 160, 80), string.Empty, btnQuit2))
				isquit = false;
			// Returning here keeps the menu underneath from being drawn or clicked while the
			// dialog is up.
			return;
		}
		if(isHelpShown)
		{
			// The whole help picture is the button that closes it.
			if(GUI.Button(new Rect(0, 0, native_width, native_height), help))
				isHelpShown = false;
			return;
		}
		
		// The mode buttons are 400 wide and centred at x 440, at y 250, 380 and 510, which leaves
		// 30-unit gaps.
		yPos = 250;
		if(GUI.Button(new Rect(native_width / 2 - 200, yPos, 400, 100), string.Empty, btnTimeAttack))
			LoadMode("TimeAttackMode");
		if(GUI.Button(new Rect(native_width / 2 - 200, yPos + 130, 400, 100), string.Empty, btnTargetMode))
			LoadMode("TargetMode");
		if(GUI.Button(new Rect(native_width / 2 - 200, yPos + 260, 400, 100), string.Empty, btnRandomMode))
			LoadMode("RandomMode");
		
		if(GUI.Button(new Rect(20, native_height - btnHelp.height - 20, btnHelp.width, btnHelp.height), btnHelp))
			isHelpShown = true;
		if(GUI.Button(new Rect(native_width - btnSetting.width - 20, native_height - btnSetting.height - 20, btnSetting.width, btnSetting.height), btnSetting))
			isSettingsOpened = !isSettingsOpened;
		if(isSettingsOpened)
		{
			// The panel is right-aligned with the settings button, and its bottom edge sits 20
			// units above the button's top.
			Rect box = new Rect(native_width - settingBg.width - 20, native_height - btnSetting.height - settingBg.height - 40, settingBg.width, settingBg.height);
			GUI.DrawTexture(box, settingBg);
			if(GUI.Button(new Rect(box.x + 20, box.y + 20, soundOnOff.width, soundOnOff.height), soundOnOff))
			{
				// The new state is the opposite of the stored one, so any stored value other than
				// "ON" counts as off and flips to "ON".
				bool on = !PlayerPrefs.GetString(Constants.SOUND).Equals("ON");
				PlayerPrefs.SetString(Constants.SOUND, on ? "ON" : "OFF");
				soundOnOff = on ? soundOn : soundOff;
			}
			if(GUI.Button(new Rect(box.x + box.width - musicOnOff.width - 20, box.y + 20, musicOnOff.width, musicOnOff.height), musicOnOff))
			{
				bool on = !PlayerPrefs.GetString(Constants.MUSIC).Equals("ON");
				PlayerPrefs.SetString(Constants.MUSIC, on ? "ON" : "OFF");
				musicOnOff = on ? musicOn : musicOff;
				// Unlike sound, which is checked at each click, music takes effect at once by
				// muting BgSound.
				GameObject.Find("BgSound").audio.mute = !on;
			}
		}
	}
	
	void LoadMode (string mode) {
		if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
			audio.PlayOneShot(buttonClick);
		Constants.CURRENT_MODE = mode;
		objLoader.SetActive(true);
		Application.LoadLevel("Game");
	}

	// Update is called once per frame
	void  Update (){

 	// Escape is the Android back key, and it only opens the quit dialog rather than quitting.
 	if(Application.platform == RuntimePlatform.Android)
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{   

		   isquit = true;
		   if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
     		   audio.PlayOneShot(buttonClick);
		}
	}
		  
	}
}
