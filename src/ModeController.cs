/*
 * Runs a round in the mode named by Constants.CURRENT_MODE: time attack counts rem_time down,
 * target mode shrinks a life bar on misses, and random mode drains that bar each second and
 * refills it on clock hits. Update applies the pause state through Time.timeScale and reacts to
 * HowBouncy's static result flags, drainLife runs on a one-second repeat, and OnGUI draws on a
 * 1280x800 canvas scaled to the screen, runs the clock and raises game over. Game over saves a
 * per-mode high score and adds the score to Gold in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModeController : MonoBehaviour
{
	public static int ballsLeft;
	private int startingTime = 59;
	
	public bool newTargetMod = true;
	
	public GameObject timeBack;
	public GameObject timeText;
	public Text uiTime;
	public Text uiScore;
	public Text uiPauseScore;
	public Text uiGameOverScore;
	public Text uiHighScore;
	
	public GameObject pausePanel;
	public GameObject GameOverPanel;
	public GameObject ScorePanel;
	public GameObject TimePanel;
	
	public static bool strttime;
	
	/// <summary>
	/// Seconds left in time attack; 120 starts the display at "2 : 00".
	/// </summary>
	public float rem_time = 120; 
	
	public int wid;	
	public int heit;
	public int time_high;
	public int target_high;
	public int random_high;
	public int high;
	
	private int fta;
	private int ftm;
	private int frm;	
	 
	/// <summary>
	/// OnGUI calls left for the "10% Increase" label, counted from 50 down to 0.
	/// </summary>
	private int cnt = 50;
	
	public static int cd_num;
	
	public static int score;
	public static int lastScore;
	
	/// <summary>
	/// Life bar width in canvas units, from 0 to native_width.
	/// </summary>
	public static float prog;
	
	public GUIStyle labelStyle;
	public GUIStyle valstyle;
	public GUIStyle labelLargeStyle;
	
	public GUIStyle emptyStyle;
	
	public GameObject clok;
	public GameObject med_target;
	public GameObject small_target;
	public GameObject target;
	
	public GameObject plus_ten;
	
	public GUISkin guiSkin;
	private float native_width;
	private float native_height;
	
	public Texture first;
	
	private Texture scoreTex;
	private Texture lastScoreTex;
	private Texture ballsLeftTex;
	private Texture timeLeftTex;
	private Texture popBgTex;
	private Texture btnResume;
	private Texture btnPause;
	private Texture btnBack;
	private Texture btnPlayPause;
	
	private Texture onBtnTex;
	private Texture offBtnTex;
	
	private Texture onOffTex;
	
	public Texture pause;
	public Texture restart;
	public Texture resume;
	public Texture gamepaused;
	public Texture gameover;
	public Texture mainmenu;
	
	public Texture life;
	public Texture back_life;
	
	public Texture score_bg;
	public Texture time_bg;
	
	public Rect boxWindow;
	
	public static bool isGameOver = false;
	public static bool isGamePaused = false;
	
	public static bool playgame;
	
	public bool repp = false;
	
	private bool tenper = false;
	
	// The HowBouncy flags as the last Update saw them, so each hit or miss counts once.
	private bool wasMiss, wasTarget, wasClok;
	
	public AudioClip[] countDownSounds;
	public AudioClip gpause;
	public AudioClip gover;
	public AudioClip gresume;
	
	private int currentScore;
	private bool isScoreSet = false;
	
	public void strtTimeTrue() {
		strttime = true;
	}
	
	public void  Start (){
		PlayerPrefs.SetInt("ads", 1);
		strttime = false;
		// The clock and life drain do nothing until strttime is set five seconds in.
		Invoke("strtTimeTrue", 5);
		playgame = false;
		native_width = 1280;
		native_height = 800;
		
		if(Constants.CURRENT_MODE == "TimeAttackMode") {
			timeBack.SetActive(true);
			timeText.SetActive(true);
			time_high = PlayerPrefs.GetInt("time_high");
			
			target.SetActive(false);
			plus_ten.SetActive(false);
		} else if(Constants.CURRENT_MODE.Equals("TargetMode")) {
			TimePanel.SetActive(false);
			target_high = PlayerPrefs.GetInt("target_high");
			
			// Half the bar: 1280 / 10 * 5 = 640.
			prog = native_width / 10 * 5;
			
			med_target.SetActive(true);
			small_target.SetActive(true);
			
			plus_ten.SetActive(false);
		} else if(Constants.CURRENT_MODE.Equals("RandomMode")) {
			TimePanel.SetActive(false);
			random_high = PlayerPrefs.GetInt("random_high");
			
			// Random mode starts full at 1280 and drains once per second through drainLife.
			prog = native_width;
			
			med_target.SetActive(false);
			
			plus_ten.SetActive(true);
			clok.SetActive(false);
			
	        // The first call runs at once, then one each second; it follows Time.timeScale, so a
	        // pause halts it.
	        InvokeRepeating("drainLife", 0, 1);
		}
		
		
		isGameOver = false;
		
		 boxWindow = new Rect(150,200,native_width - 350,native_height-300);
	
		scoreTex = (Texture) Resources.Load("btnScore", typeof(Texture));
		lastScoreTex = (Texture) Resources.Load("btnLastScore", typeof(Texture));
		ballsLeftTex = (Texture) Resources.Load("btnBallsLeft", typeof(Texture));
		timeLeftTex = (Texture) Resources.Load("btnTimeLeft", typeof(Texture));
		popBgTex = (Texture) Resources.Load("popupGameOver", typeof(Texture));
		btnResume = (Texture) Resources.Load("resume", typeof(Texture));
		btnPause = (Texture) Resources.Load("pause", typeof(Texture));
		
		onBtnTex = (Texture) Resources.Load("on", typeof(Texture));
		offBtnTex = (Texture) Resources.Load("off", typeof(Texture));
		
		btnBack = (Texture) Resources.Load("backButton", typeof(Texture));
		
		btnPlayPause = btnPause;
		
		isGamePaused = false;
		
		// An unset key reads as an empty string, so sound defaults to ON.
		if(PlayerPrefs.GetString(Constants.SOUND).Equals(string.Empty))
			PlayerPrefs.SetString(Constants.SOUND, "ON");
			
		if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
			onOffTex = onBtnTex;
		else
			onOffTex = offBtnTex;
			
		isScoreSet = false;
	}
	
	// TargetMoving sends "10" on a hit.
	public void AddClockTime(string val) {
		// float.Parse throws on text that is not a number.
		rem_time += float.Parse(val);
	}
	
	public void replayy() {
		repp = true;
	}
	
	public void  Update (){
		if(isGamePaused) {
			if(!pausePanel.activeSelf) {
				playgame = false;
				pausePanel.SetActive(true);
				RayCastTest.isGamePausedCSharp = true;
				ScorePanel.SetActive(false);
				uiPauseScore.text = "YOUR SCORE IS " + GameController.score + " POINTS";
			}
			// A zero time scale also halts scaled waits, Invoke calls and Time.deltaTime, freezing
			// HowBouncy's delays, drainLife and the clock.
			Time.timeScale = 0;
		} else {
			if(pausePanel.activeSelf) {
				pausePanel.SetActive(false);
				ScorePanel.SetActive(true);
			}
			Time.timeScale = 1;
			playgame = true;
		}
		
		if(Constants.CURRENT_MODE.Equals("TargetMode")) {
			
			 // Each flag counts on the frame it turns true. The flags are cleared only when
			 // HowBouncy.Start runs.
			 if(HowBouncy.istarget && !wasTarget) {
				tenper = true;
				// With newTargetMod on, the default, a target hit only shows the label and leaves
				// the bar alone.
				if(!newTargetMod) {
					if(prog < native_width)
						prog += native_width/10;
				}
			} 
			
			if(HowBouncy.miss && !wasMiss) {
				// replayy sets repp to let one miss pass without cost; it is cleared after that
				// miss either way.
				if(!repp) {
					// Each miss takes 128; from 640 the bar goes 512, 384, 256, 128, and the fifth
					// miss ends the game since 128 is not above 128.
					if(prog > 128) {
						prog -= native_width/10;
					}
					else {
						prog = 0;
						if(GameController.score > target_high)
							PlayerPrefs.SetInt("target_high", GameController.score);
						print("GAME OVER");
	                    isGameOver = true;
	                    ScorePanel.SetActive(false);
	                    if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
							this.audio.PlayOneShot(gover);	
	                    Constants.SHOULD_SKIP = false;
					}
				}
				repp = false;
			}
		} else if(Constants.CURRENT_MODE.Equals("TimeAttackMode")) {
			if(HowBouncy.isclok && !wasClok) {
				rem_time += 10;
			}
		} else if(Constants.CURRENT_MODE.Equals("RandomMode")) {
			if(HowBouncy.isclok && !wasClok) {
				tenper = true;
				if(prog < native_width) {
					// Clamp to a full bar: 1200 + 128 = 1328 becomes 1280.
					if(prog + native_width/10 > native_width)
						prog = native_width;
					else
						prog += native_width/10;
					
				}
			}
		}
		wasMiss = HowBouncy.miss; wasTarget = HowBouncy.istarget; wasClok = HowBouncy.isclok;
	}
	
	public void  drainLife (){
		if(playgame){
	     if(!GameController.isreplay && !GameController.showReplyCams) {
	        if(prog > 0){
	            // At 10.67 per second a full 1280 bar lasts about 120 ticks; the last one leaves
	            // it near -0.4, and the next tick ends the game.
	            if(strttime)
				prog = prog - 10.67f;
	        }
	        else{
				if(GameController.score > random_high)
	            	PlayerPrefs.SetInt("random_high", GameController.score);
	            print("GAME OVER");
				// Cancelling stops the repeats, so game over, the high score and the sound run
				// once.
				CancelInvoke("drainLife");
	            isGameOver = true;
	            ScorePanel.SetActive(false);
	            if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
					this.audio.PlayOneShot(gover);	
	            Constants.SHOULD_SKIP = false;
	        }
	     }
	        
	    }
	 }
	 
	 /// <summary>
	 /// val is not read.
	 /// </summary>
	 public void StartPlaying(String val) {
	 	playgame = true;
		Debug.Log("Game Start");
	 }
	
	public void  OnGUI (){
		
		
		// These ratios scale the canvas to the screen: 1920x1200 gives 1.5 on both axes.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
    	
    	if((!GameController.isreplay && !GameController.showReplyCams)) {
	    	if(playgame && !isGameOver) {
		    	// The button sits at the canvas's right edge, 40 units in, and shows only while
		    	// play runs outside replays.
		    	if (GUI.Button (new Rect (native_width - pause.width - 40,  Screen.height/50, pause.width + 10, pause.height + 10),string.Empty, guiSkin.customStyles[0])) {
			    		isGamePaused = true;
			    		if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
							this.audio.PlayOneShot(gpause);
						PlayerPrefs.SetInt("ads", 5);
					}
	    	}
    	}
    	
    	if(isGameOver) {
			// The inactive-panel check makes this block, and the Gold award, run once per game
			// over.
			if(!GameOverPanel.activeSelf) {
				PlayerPrefs.SetInt("ads", 3);
				GameOverPanel.SetActive(true);
				RayCastTest.isGameOverCSharp = true;
				uiGameOverScore.text = "YOUR SCORE IS " + GameController.score + " PTS";
				PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + GameController.score);
			}
		}
	    
	    
    	else if(isGamePaused) {
    		// Nothing is drawn while paused; the pause panel that Update shows takes over.
    		return;
    	}
    	else {
	        if(Constants.CURRENT_MODE.Equals("TimeAttackMode")) {
	        	// GetInt reads an unset key as 0, so first is drawn until that key holds another
	        	// value.
	        	if(PlayerPrefs.GetInt("time_attack_mode") == 0 && playgame)
    				GUI.DrawTexture(new Rect(325, 220, native_width-638, native_height-280), first);
	         	wid = 20;
	         	heit = 70;
	         if(playgame) { 
		         // The clock stops at 1 second rather than 0, and the check below ends the game
		         // there.
		         if(rem_time > 1 && !GameController.isreplay && !GameController.showReplyCams) {
		            // OnGUI runs for every event, so the clock drains on the frame's repaint alone.
		            if(strttime && Event.current.type == EventType.Repaint)
					rem_time = rem_time - Time.deltaTime;
		            // Seconds are zero-padded here: 75 shows as "1 : 15", and 65 shows as "1 : 05".
		            uiTime.text = Mathf.FloorToInt (rem_time / 60) + " : " + Mathf.FloorToInt (rem_time % 60).ToString("00");
		            // Countdown sounds play in the last 12 seconds: at rem_time 7.4, cd_num
		            // becomes 7 and countDownSounds[6] plays, so the array needs at least 12
		            // clips.
		            if(Mathf.FloorToInt (rem_time % 60) <= 12 && Mathf.FloorToInt (rem_time % 60) >= 1 && Mathf.FloorToInt (rem_time / 60) == 0) {
						
						// cd_num changes once per whole second, so each clip plays once though
						// OnGUI runs many times.
						if(cd_num != Mathf.FloorToInt (rem_time % 60)) {
							cd_num = Mathf.FloorToInt (rem_time % 60);
							if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
								this.audio.PlayOneShot(countDownSounds[cd_num - 1]);	
							
						}
					}
		        }
		        
		        
		        // Once isGameOver is set, OnGUI takes the game-over branch, so this block runs
		        // once.
		        if(rem_time <= 1) {
					if(GameController.score > time_high)
						PlayerPrefs.SetInt("time_high", GameController.score);
					print("Time Over TELTEREL");
					isGameOver = true;
					ScorePanel.SetActive(false);
					TimePanel.SetActive(false);
					if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
						this.audio.PlayOneShot(gover);	
					Constants.SHOULD_SKIP = false;
				}
	         } else {
	         	uiTime.text = Mathf.FloorToInt (rem_time / 60) + " : "+ "0" +Mathf.FloorToInt (rem_time % 60);
	         }
	         high = time_high;
	        
	    } else if(Constants.CURRENT_MODE.Equals("TargetMode")) {
	    	if(PlayerPrefs.GetInt("target_mode") == 0 && playgame)
    				GUI.DrawTexture(new Rect(325, 220, native_width-638, native_height-280), first);
	         wid = 50;
	         heit = 100;
	        
	         if(!GameController.isreplay && !GameController.showReplyCams) {
		        GUI.DrawTexture(new Rect(0, native_height-30, native_width, 30), back_life);
		        // The filled bar's width is prog, drawn over the full-width background.
		        GUI.DrawTexture(new Rect(0, native_height-30, prog, 30), life);
		        
		        if(tenper) {
		        	// The label rides the bar's tip and hides after 50 OnGUI calls, which can be
		        	// fewer than 50 frames since OnGUI runs per event.
		        	if(cnt <= 50) {
						GUI.Label (new Rect (prog , native_height-80,  50, 30), "10% Increase", labelStyle); 
						cnt = cnt - 1;
						if(cnt == 0)
						{
							cnt = 50;
							tenper = false;
						}
					}
		        }
	         }
	         high = target_high;
	    } else if(Constants.CURRENT_MODE.Equals("RandomMode")) {
	    	if(PlayerPrefs.GetInt("random_mode") == 0 && playgame)
    			GUI.DrawTexture(new Rect(325, 220, native_width-638, native_height-280), first);
	         wid = 50;
	         heit = 100;
	         
	         if(!GameController.isreplay && !GameController.showReplyCams) {
		        GUI.DrawTexture(new Rect(0, native_height-30, native_width, 30), back_life);
		        GUI.DrawTexture(new Rect(0, native_height-30, prog, 30), life);
	         }
	         high = random_high;
	     }
	     
	     if(!GameController.isreplay && !GameController.showReplyCams) {
		     // Score text updates only outside replays, so replays leave the last shown values.
		     uiScore.text = GameController.score + string.Empty;
		     uiHighScore.text = high + string.Empty;
		 }
    	}
    }
    
    /// <summary>
    /// Update restores the time scale and panels on its next run after these flags change.
    /// </summary>
    public void  Resume (){
    		playgame = true;
		    isGamePaused = false;
		    
		    RayCastTest.isGamePausedCSharp = false;
		    
		    if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))			
				this.audio.PlayOneShot(gresume);
	}
    
    public void showUnityAd() {
    }
}
