/*
 * Runs one shooting session of a football game: a countdown, swipe input from mouse or touch, a
 * kick on a freshly spawned ball, scoring from the static HowBouncy flags, respawning, and a
 * replay seen from one of three camera views. Start spawns the first ball and starts the
 * countdown; ShowTimeGo sets timeToGo and canPlayNow, and OnTouchEnd needs timeToGo and canPlayNow
 * before a swipe acts. In player mode OnTouchEnd starts doAction, which stores the kick in static
 * rep fields, waits a second, then pushes the ball and starts the swing coroutines. Update watches
 * the hit and miss flags to add points and call InstantiateBallRandomly, and replay reruns the
 * stored kick. OnGUI draws on a 1280x800 layout scaled to the real screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public partial class GameController : MonoBehaviour
{	
	/// <summary>
	/// Pixel distance from startPos to endPos of the last swipe, set in OnTouchEnd and shown in
	/// uiText.
	/// </summary>
	private float swipeLength;
	/// <summary>
	/// Swipes count only if they start inside this rect, which Start sets to x from width/3 across
	/// width/3 and y from 0 to height/3. Input positions start at the bottom-left of the screen, so
	/// on 1920x1080 the rect is x 640..1280, y 0..360.
	/// </summary>
	public Rect screenbottomCenter;
	/// <summary>
	/// OnTouchEnd drops a swipe that lasts longer than this many seconds.
	/// </summary>
	public float swipeCancelTime = 3;
	public Transform soccerBall;
	public GameObject modeController;
	/// <summary>
	/// In doAction, true pushes the ball along dirArrow's forward axis scaled by forceAdd. False
	/// uses the swipe-derived vector times 400.
	/// </summary>
	public bool newControl = true;
	private float endTime;
	/// <summary>
	/// OnTouchEnd sets this to swipe speed squared over 3, and FixedUpdate keeps it in 8000..12000.
	/// doAction waits a second before using it, so the clamped value is the one applied.
	/// </summary>
	public float forceAdd;

	public bool swingEffect = true;
	public Text uiText;
	public GameObject dirArrow;
	public SmoothFollow smoothFollow;
	public Transform camTargetKprMode;
	public gameMode Mode;
	public GameObject keeperCamera;
	
	private Vector3 cameraRelativeFwdForGUI;
	
	private Vector3 swipeVector;
	/// <summary>
	/// Either "Left" or "Right", passed to the keeper's dive. Goalkeeper mode flips it, so the
	/// keeper mirrors the swipe.
	/// </summary>
	private string swipeLeftRight;

	public GameObject Keeper;
	/// <summary>
	/// Cleared in no code shown here. OnTouchEnd returns at once while it is false.
	/// </summary>
	public bool canSwipe = false;
	
	/// <summary>
	/// Reference layout size set in Start. OnGUI divides the real screen by these to scale every
	/// rect.
	/// </summary>
	private float native_width;
	private float native_height;
	public GUIStyle contentStyle;
	public GUIStyle contentCenterStyle;
	public GUISkin guiSkin;
	float swipeType;
	float magintude;
	float swipeAngle;
	float startTime;
	Vector3 startPos;
	Vector3 endPos;

	/// <summary>
	/// In goalkeeper mode doAction uses the fixed vector between these two points as the kick, not
	/// a swipe.
	/// </summary>
	Vector3 startPosKprMode;
	Vector3 endPosKprMode;
	Vector2 force;
	
	public GameObject directrionIndication;
	public GameObject player;
	public AudioClip gpause;

	public GameObject ball;
	public float forceMultiplier;
	public Vector3 position;
	/// <summary>
	/// The ball now in play. Update destroys it and spawns a new one after each hit or miss, and
	/// replay moves it back to ball_loc.
	/// </summary>
	private GameObject tempBall;
	
	/// <summary>
	/// Both stay false until the countdown ends in ShowTimeGo. OnGUI shows the countdown image
	/// while canPlayNow is false.
	/// </summary>
	bool canPlayNow = false;
	bool timeToGo = false;

	/// <summary>
	/// True while the three camera buttons are shown. It hides the replay button and the wind
	/// display.
	/// </summary>
	public static bool showReplyCams=false;
	public static bool isreplay=false,rep_button=false;
	/// <summary>
	/// Incremented on each replay choice and reset to 0 when a new ball spawns. OnGUI shows the
	/// small replay icon only while it is nonzero.
	/// </summary>
	public static int repcount=0;
	/// <summary>
	/// Set by the replay buttons and read by replay: 1 is the left view, 2 the top view and 3 the
	/// right view.
	/// </summary>
	int camview;
	
	public GameObject clok;
	public GameObject med_target;
	public GameObject small_target;
	public GameObject target;
	public GameObject plus_ten;
	/// <summary>
	/// Picks which Time Attack object is placed: 0 is the clock, 1 the small target and 2 the
	/// medium target.
	/// </summary>
	int tam_obj;
	
	//Score
	bool isball = false;
	/// <summary>
	/// Lets each ball be kicked only once. doAction sets it before its first wait, and
	/// InstantiateBallRandomly clears it.
	/// </summary>
	bool flik = false;
	
	//Vars for replay
	public static int rep_swingType;
	public static float rep_swingFactor;
	public static Vector2 rep;
	public static Vector3 ball_loc;
	
	
	/// <summary>
	/// Countdown images. ShowTimeGo reads indices 0 to 3, so the array needs at least four.
	/// </summary>
	public Texture[] timeGoTex;
	public Texture timeGoCurrTex;
	public Texture wind_left,wind_rite,replay_btn,replay_small,replay_large;
	public Texture left_cam,rite_cam,top_cam;
	
	int counter = 0;
	public static int score;


	//Sound
	public AudioClip startCroudSound;
	public AudioClip shortWhistle;
	public AudioClip longWhistle;
	public AudioClip kick;
	public GUIStyle labelStyle;
	public GameObject bubblePopup;
	public Material timeToGoMat;
	/// <summary>
	/// Random.Range on ints excludes the upper bound, so this is 0 or 1. AddSwingEffect pushes left
	/// for 0 and right for 1.
	/// </summary>
	private int swingType;
	/// <summary>
	/// Size of the sideways swing, also shown on screen as the wind value.
	/// </summary>
	private float swingFactor;
	public bool boolcammove = false;
	/// <summary>
	/// InstantiateBallRandomly picks an index from 0 to 6, so this needs at least seven entries.
	/// </summary>
	public Transform[] spawnPoints;
	float forceFactor;
	public void FixedUpdate(){
		// Keeps forceAdd in 8000..12000 on every physics step, however fast the swipe was.
		forceAdd = Mathf.Clamp (forceAdd,8000,12000);
	}
	public IEnumerator Start()
	{

		// Built from the screen size once, so a later change in resolution does not move it.
		screenbottomCenter = new Rect (Screen.width / 3, 0, Screen.width /3,Screen.height/3);

		if(!PlayerPrefs.HasKey ("RemoveAds")){
		}
		// Starts the countdown before the one-second wait below, so the whistles run while the
		// ball is still being spawned.
		SkipIntro ();
		Constants.SHOULD_SKIP = true;
		canSwipe = true;
		// Mutes music for any value other than "ON", including an unset key, since GetString then
		// returns an empty string. This needs an object named BgMusic in the scene.
		if (!PlayerPrefs.GetString (Constants.MUSIC).Equals ("ON")) {
			GameObject crowd_sound = GameObject.Find ("BgMusic");
			crowd_sound.audio.mute = true;
			this.audio.mute = true;
		}


		rep_button = false;
		
		isball = true;
		score = 0;
		repcount = 0;
		native_width = 1280;
		native_height = 800;
		if (PlayerPrefs.GetString (Constants.MUSIC).Equals ("ON")) {
			this.audio.PlayOneShot (startCroudSound);
		}
		// The ball is spawned one second after the crowd sound starts.
		yield return new WaitForSeconds (1.0f); 
		
		// The first ball takes the prefab's own position. Later balls use the spawn points.
		tempBall = (GameObject)Instantiate (ball);
		soccerBall = tempBall.transform;
		RayCastTest.canSwipCSharp = true;
		dirArrow.transform.position = tempBall.transform.position;
		
		Invoke ("canSwipeTrue", 7);
		if (this.Mode == gameMode.GoalKeeper) {
			startPosKprMode = tempBall.transform.position;
			endPosKprMode = new Vector3 (-0.6052929f, -0.867867f, -3.143246f);
		}
		(player.GetComponent(typeof(PlayerAnimation)) as PlayerAnimation).FootBall = tempBall;
		// The first shot allows swingFactor from 0 up to 3.01. Respawned balls start at 0.10.
		swingType = Random.Range (0, 2);
		this.swingFactor = Random.Range (0.0f, 3.01f);
		
		if (Constants.CURRENT_MODE.Equals ("TimeAttackMode")) {
			// Integer range, so 0, 1 or 2, and each value places one object and hides the other
			// two.
			tam_obj=Random.Range(0,3);
			if(tam_obj==0)
			{
				// Random spot on a fixed plane at z 54.5, with x from -4.35 to 5 and y from 1.4 to
				// 2.8.
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				clok.transform.position=position;
				clok.SetActive(true);
				small_target.SetActive(false);
				med_target.SetActive(false);
			}
			else if(tam_obj==1)
			{
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				small_target.transform.position=position;
				clok.SetActive(false);
				small_target.SetActive(true);
				med_target.SetActive(false);
			}
			else if(tam_obj==2)
			{
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				med_target.transform.position=position;
				clok.SetActive(false);
				small_target.SetActive(false);
				med_target.SetActive(true);
			}
		} else if (Constants.CURRENT_MODE.Equals ("RandomMode")) {
			// Random Mode moves the bonus object to a random spot on the same plane.
			Vector3 posi = new Vector3();
			posi.x=Random.Range(-4.35f,5);
			posi.y=Random.Range(1.4f,2.8f);
			posi.z=54.5f;
			plus_ten.transform.position=posi;
		}

		timeToGo = false;
		
	}
	
	/// <summary>
	/// Starts the countdown: ShowTimeGo once a second from 1 s, so play opens at 5 s, when
	/// ModeController's clock starts.
	/// </summary>
	public void SkipIntro()
	{
		InvokeRepeating("ShowTimeGo", 1, 1);
	}
	
	public void ShowTimeGo()
	{
		// Unmutes this source on each tick, so the whistles play even when Start muted it for
		// music.
		this.audio.mute = false;
		
		// Traced: ticks at 1, 2 and 3 s show images 0 to 2 with a short whistle, and the tick at 4
		// s shows image 3 with the long whistle. The tick at 5 s finds counter at 4, stops the
		// repeat and opens play.
		if(counter>3)
		{
			CancelInvoke ("ShowTimeGo");
			timeToGo=true;
			canPlayNow=true;

			// Found by tag here, but by name in OnGUI, so that object needs both the tag and the
			// name.
			GameObject modContObj = GameObject.FindGameObjectWithTag("ModeController");
			modContObj.SendMessage("StartPlaying",string.Empty); 
		}
		else
		{
			// Post-increment: the image is read at the old index, and the whistle check below sees
			// the new value.
			timeGoCurrTex=timeGoTex[counter++];
			if (counter <= 3) {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
				this.audio.PlayOneShot(shortWhistle);
			} else {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
				this.audio.PlayOneShot(longWhistle);
			}
		}
		
	}


	
	public void canSwipeTrue()
	{
		canSwipe = true;
	}
	/// <summary>
	/// Resets all per-shot state, spawns the next ball at a random spawn point, puts player, keeper
	/// and cameras in place, and sets up the mode's targets.
	/// </summary>
	public void InstantiateBallRandomly()
	{
		// canSwipe is set true at once a few lines below as well.
		Invoke ("canSwipeTrue", 0.5f);
		RayCastTest.canSwipCSharp = true;
		boolcammove = false;
		this.flik = false;
		isreplay = false;
		repcount = 0;
		// Resets the camera object before the zero-time tweens below place it behind the new ball.
		this.gameObject.transform.position = new Vector3(0,2.860605f,0);
		this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0f));
		// Integer range, so 0 to 6.
		int spawnPointIndex = Random.Range(0,7);
		Transform spawnPoint = spawnPoints[spawnPointIndex];
		tempBall = (GameObject)Instantiate (ball, spawnPoint.position, spawnPoint.rotation);// location of ball spawned for attack
		soccerBall = tempBall.transform;
		
		dirArrow.transform.position = tempBall.transform.position;
		canSwipe = true;
		// Puts the keeper and the keeper camera rig back in their start pose for each new ball.
		Keeper.transform.position = new Vector3 (-0.07f,0.12f,50.51f);
		camTargetKprMode.localPosition = new Vector3 (-0.04f,1.16f,0.93f);
		camTargetKprMode.localEulerAngles = new Vector3 (0.6807367f,0.2399999f,0);
		keeperCamera.transform.localPosition=new Vector3(keeperCamera.transform.localPosition.x,1.525433f,keeperCamera.transform.localPosition.z);
		smoothFollow.distance = 4.75f;
		smoothFollow.height = .67f;
		
		if (this.Mode == gameMode.GoalKeeper) {
			startPosKprMode = tempBall.transform.position;
			endPosKprMode = new Vector3 (-0.6052929f, -0.867867f, -3.143246f);
		}
		
		(player.GetComponent(typeof(PlayerAnimation)) as PlayerAnimation).FootBall = tempBall;
		// The player stands 1 unit left of the ball and 4 units behind it on z.
		player.transform.position=new Vector3(spawnPoint.position.x-1,spawnPoint.position.y,spawnPoint.position.z-4);
		swingType = Random.Range (0, 2);
		// Spawn points 0 and 5 allow a swing of only 0.10 to 1.01. The others allow up to 3.01.
		if (spawnPointIndex == 0 || spawnPointIndex==5) {
			this.swingFactor = Random.Range (.10f, 1.01f);
		}
		else{
			this.swingFactor = Random.Range (.10f, 3.01f);
		}
		
		// A time of 0 snaps the camera 7.5 units behind the ball on z and turns it to the spawn
		// point's yaw.
		iTween.MoveTo(this.gameObject,iTween.Hash("x",spawnPoint.position.x,"z",spawnPoint.position.z-7.5f,"time",0f));
		iTween.RotateTo(this.gameObject,iTween.Hash("y",spawnPoint.eulerAngles.y,"time",0f));
		if (Constants.CURRENT_MODE == "TimeAttackMode") {
			// The clock is shown here, but the branch below can hide it again when a target is
			// chosen.
			clok.SetActive(true);
			target.SetActive(false);
			plus_ten.SetActive(false);
			tam_obj=Random.Range(0,3);
			if(tam_obj==0)
			{
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				clok.transform.position=position;
				clok.SetActive(true);
				small_target.SetActive(false);
				med_target.SetActive(false);
			}
			else if(tam_obj==1)
			{
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				small_target.transform.position=position;
				clok.SetActive(false);
				small_target.SetActive(true);
				med_target.SetActive(false);
			}
			else if(tam_obj==2)
			{
				position.x=Random.Range(-4.35f,5);
				position.y=Random.Range(1.4f,2.8f);
				position.z=54.5f;
				med_target.transform.position=position;
				clok.SetActive(false);
				small_target.SetActive(false);
				med_target.SetActive(true);
			}
		} else if (Constants.CURRENT_MODE.Equals ("TargetMode")) {
			target.SetActive(true);
			med_target.SetActive(true);
			small_target.SetActive(true);
			plus_ten.SetActive(false);
		} else if (Constants.CURRENT_MODE.Equals ("RandomMode")) {
			target.SetActive(true);
			med_target.SetActive(false);
			clok.SetActive(false);
			plus_ten.SetActive(true);
			Vector3 posi = new Vector3();
			posi.x=Random.Range(-4.35f,5);
			posi.y=Random.Range(1.4f,2.8f);
			posi.z=54.5f;
			plus_ten.transform.position=posi;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (soccerBall != null) {
			// Keeps the direction arrow 2 units behind the ball on z.
			dirArrow.transform.position = new Vector3 (soccerBall.position.x, soccerBall.position.y, soccerBall.position.z - 2);
		}

		// Shows debug values: the last force y, the swipe length and the swipe flag.
		uiText.text = force.y + " " + swipeLength + "...." + RayCastTest.canSwipCSharp;
		// In goalkeeper mode doAction is started every frame once play is open. flik lets only the
		// first run kick.
		if (this.Mode == gameMode.GoalKeeper && canPlayNow == true && timeToGo == true) {
			StartCoroutine("doAction");
		}
		// Keeps one camera live: this camera in player mode and the keeper camera in goalkeeper
		// mode.
		if (this.Mode == gameMode.Player) {
			if(this.camera.enabled == false){
				this.camera.enabled = true;
				this.keeperCamera.SetActive(false);
			}
		} else {
			if(this.keeperCamera.activeSelf == false){
				this.keeperCamera.SetActive(true);
				this.camera.enabled = false;
			}
		}

		
		// Only one bonus is added per hit. isgoal is checked first and gives 10, then large, med and
		// small give 100, 500 and 1000. No points are added during a replay, but the ball is still
		// replaced and the replay button is offered.
		if (HowBouncy.isgoal || HowBouncy.istarget || HowBouncy.isclok) {
			if(!isreplay)
			{
				if (HowBouncy.isgoal) {
					score = score + 10;
				}else if (HowBouncy.large) {
					score = score + 100;
				}else if (HowBouncy.med) {
					score = score + 500;
				}else if (HowBouncy.small) {
					score = score + 1000;
				}

			}
			
			// The old ball is destroyed before the new one is made, and tempBall then points at
			// the new ball.
			Destroy (tempBall);
			InstantiateBallRandomly ();
			
			rep_button=true;
			
			
		}
		// A miss also replaces the ball and offers a replay, but only when isgoal is not set.
		if(HowBouncy.isgoal==false && HowBouncy.miss){
			Destroy (tempBall);
			InstantiateBallRandomly ();
			rep_button=true;
		}

		// Escape toggles pause, but not after game over. The pause sound plays only when pausing.
		if (Input.GetKeyDown (KeyCode.Escape) && !ModeController.isGameOver ) {		
			ModeController.isGamePaused = !ModeController.isGamePaused	;
			if (ModeController.isGamePaused) {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
				this.audio.PlayOneShot (gpause);
			}
		} 


		// In the editor the mouse stands in for touch. A release counts only if the press began
		// inside screenbottomCenter.
		if(Application.isEditor){
			if (Input.GetMouseButtonDown(0))
			{
					OnTouchStart();
			}
			
			if (Input.GetMouseButtonUp (0) ) {
				if(screenbottomCenter.Contains (startPos))
				OnTouchEnd(); 
			}
		}

		// Only the first touch is read. Began records start time and position, and Ended runs
		// OnTouchEnd.
		if(Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			int fingerID = touch.fingerId;
			print("****************fingerId"+touch.fingerId);
			TouchPhase phase = Input.GetTouch(0).phase;
			if (phase == TouchPhase.Began) {
				// Same skip rule as OnTouchStart, so the first touch can set SHOULD_SKIP instead
				// of starting a swipe.
				if(Time.timeSinceLevelLoad < 15 && !Constants.SHOULD_SKIP  )
				{
					Constants.SHOULD_SKIP = true;
				}else if(timeToGo) {
					startTime = Time.time;
					startPos = touch.position;
				}
			}
			else if (phase == TouchPhase.Moved) {
				print("**********Touch1Position"+touch.position);
			}
			else if (phase == TouchPhase.Ended) {
				if (screenbottomCenter.Contains (startPos)  && touch.fingerId == fingerID) {
					OnTouchEnd (); 
				}
			}
		}

		// Camera follow after a kick. While x is within ±20 it eases toward the ball's x; beyond
		// that it eases out toward ±25. Example: x 10, ball x 4, deltaTime 0.02 gives t 0.04 and x
		// 9.76.
		if (boolcammove) {
			if(this.gameObject.transform.position.x <= 20 && this.gameObject.transform.position.x >= 0){
				this.gameObject.transform.position = new Vector3(Mathf.Lerp(this.gameObject.transform.position.x,tempBall.transform.position.x,  Time.deltaTime*2),this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
			else if(this.gameObject.transform.position.x >= -20 && this.gameObject.transform.position.x < 0){
				this.gameObject.transform.position = new Vector3(Mathf.Lerp(this.gameObject.transform.position.x,tempBall.transform.position.x,  Time.deltaTime*2),this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
			else if(this.gameObject.transform.position.x <= 0){
				this.gameObject.transform.position = new Vector3(Mathf.Lerp(this.gameObject.transform.position.x,-25,  Time.deltaTime*2),this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}else if(this.gameObject.transform.position.x >= 0){
				this.gameObject.transform.position = new Vector3(Mathf.Lerp(this.gameObject.transform.position.x,25,  Time.deltaTime*2),this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
			// Below z 40 it eases toward the ball's z at a quarter of the x rate. Past that it
			// heads for 45 and stops following once z reaches 45.
			if(this.gameObject.transform.position.z < 40){
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,Mathf.Lerp(this.gameObject.transform.position.z,tempBall.transform.position.z,  Time.deltaTime*.5f));
			}else{
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,Mathf.Lerp(this.gameObject.transform.position.z,45 ,  Time.deltaTime*.5f));
				if(this.gameObject.transform.position.z >= 45){
					boolcammove = false;
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Records the start of a mouse swipe once the countdown has set timeToGo.
	/// </summary>
	public void OnTouchStart()
	{
		if (Time.timeSinceLevelLoad < 15 && !Constants.SHOULD_SKIP) {
			Constants.SHOULD_SKIP=true;
		}
		else if(timeToGo) {
			startTime = Time.time;
			startPos = Input.mousePosition;
		}
	}
	
	/// <summary>
	/// Any one of these guards can drop the swipe: swipe off, countdown running, game paused, or
	/// the game-over panel showing.
	/// </summary>
	public void OnTouchEnd()
	{
		if (!canSwipe)
			return;

		if(!timeToGo)
			return;

		if (ModeController.isGamePaused) {
			return;		
		}
		if(((ModeController)modeController.GetComponent(typeof(ModeController))).GameOverPanel.activeSelf){
			return;
		}

		endTime = Time.time;
		float newswipeSpeed = 0;
		// startTime comes from OnTouchStart or from a touch that began.
		float swipeTime = endTime - startTime;
		if(swipeTime > swipeCancelTime) return;
		// Hides the replay button as soon as a new swipe is accepted.
		rep_button = false;
		endPos = Input.mousePosition;
		swipeLength = (startPos - endPos).magnitude;
		// Speed in pixels per second. Example: 80 px in 0.5 s gives 160, so forceAdd is 25600/3,
		// about 8533.
		newswipeSpeed = (swipeLength / swipeTime);
		
		uiText.text = force.y + " " + swipeLength + "...." + RayCastTest.canSwipCSharp;

		forceAdd = (newswipeSpeed*newswipeSpeed)/3;
		swipeAngle = Vector3.Angle((endPos - startPos), Vector3.up);
		swipeVector = endPos - startPos;
		// The keeper reads these: high means the end is more than 40 px above the start, and long
		// means the sideways move is more than a third of the screen.
		keeperAnimation.isHeigh = endPos.y > startPos.y + 40;
		keeperAnimation.longSwipe = Mathf.Abs (endPos.x - startPos.x) > (Screen.width / 3);
		if (this.Mode == gameMode.Player) {
			swipeLeftRight = endPos.x <= startPos.x ? "Left" : "Right";
		} else {
			swipeLeftRight = endPos.x <= startPos.x ? "Right" : "Left";
		}
		// Yaw is camera yaw plus 90 plus atan2(-dy, dx) in degrees. A straight-up swipe gives
		// atan2(-1, 0) = -90, so the arrow faces the camera's yaw; a swipe to the right adds 90.
		this.directrionIndication.transform.eulerAngles = new Vector3 (0, Camera.main.transform.eulerAngles.y + 90 + Mathf.Atan2 (-swipeVector.y, swipeVector.x) * 180 / Mathf.PI, 0);
		if (canPlayNow == true) {
			if (this.Mode == gameMode.Player) {
				StartCoroutine ("doAction");
			} else {
				
				(Keeper.GetComponent( typeof(keeperAnimation)) as keeperAnimation).diveAnimation(swipeLeftRight);
			}
		}
	}
	/// <summary>
	/// Kicks the current ball once if the force passes the threshold. Player mode uses the swipe,
	/// and goalkeeper mode uses the fixed keeper-mode vector.
	/// </summary>
	IEnumerator doAction(){
		int forceYMin;
		float forceMagnitude;
		if (!ModeController.isGameOver && !ModeController.isGamePaused) {
						if (this.Mode == gameMode.Player) {
								// Player force is the raw swipe in pixels. Keeper force is a short
								// world vector, so its length is multiplied by 100 to compare with
								// the same 70 limit.
								force = endPos - startPos;
								forceYMin = 0;
								forceMagnitude = force.magnitude;
						} else {
								force = endPosKprMode - startPosKprMode;
								forceYMin = -2;
								forceMagnitude = force.magnitude *100;
						}
						// A swipe must be longer than 70 and go upward in player mode, or have y
						// above -2 in keeper mode.
						if (forceMagnitude > 70 && force.y > forceYMin) {
								RayCastTest.canSwipCSharp =false;
								if (!flik) {
										flik = true;

										// Marks the current mode as played in PlayerPrefs by
										// setting its flag from 0 to 1.
										if (Constants.CURRENT_MODE == "TimeAttackMode") {
												if (PlayerPrefs.GetInt ("time_attack_mode") == 0)
														PlayerPrefs.SetInt ("time_attack_mode", 1);
										} else if (Constants.CURRENT_MODE.Equals ("TargetMode")) {
												if (PlayerPrefs.GetInt ("target_mode") == 0)
														PlayerPrefs.SetInt ("target_mode", 1);
										} else if (Constants.CURRENT_MODE.Equals ("RandomMode")) {
												if (PlayerPrefs.GetInt ("random_mode") == 0)
														PlayerPrefs.SetInt ("random_mode", 1);
										}

										// The force is stored before clamping, so replay clamps it
										// the same way and gets the same vector.
										rep = force;
										ball_loc = tempBall.transform.position;
										rep_swingFactor = this.swingFactor;
										rep_swingType = this.swingType;
										Debug.Log (rep.ToString () + "  " + ball_loc.ToString () + "  " + rep_swingFactor.ToString () + "  " + rep_swingType.ToString ());
										if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON")){this.audio.clip = kick;this.audio.Play(); }

										// yForce is clamped to 3..6, so force.y below 120 gives 3
										// and above 240 gives 6. Example: force (50, 200) with
										// ball z 30 gives (5, 5, 14), turned by the ball prefab's
										// rotation.
										force.x = Mathf.Clamp (force.x, -100, 100);
										force.y = Mathf.Clamp (force.y, 0, 800);
										float yForce = force.y / 40;
										Debug.Log ("Before   : " + force.x / 10 + " :: " + yForce + " :: " + (9 + ball_loc.z / 6));
										Vector3 cameraRelativeFwd = ball.transform.TransformDirection (
								force.x / 10,
								Mathf.Clamp (yForce, 3, 6),
								9 + ball_loc.z / 6
								);
										cameraRelativeFwdForGUI = cameraRelativeFwd;
										(player.GetComponent(typeof(PlayerAnimation)) as PlayerAnimation).kickAnimation();
										// The force is applied one second later, after the kick
										// animation has started.
										yield return new WaitForSeconds (1);

										if (newControl) {
												// Pushes along the arrow's forward axis tilted up by
												// 0.1, using the clamped forceAdd.
												tempBall.rigidbody.AddForce ((dirArrow.transform.forward + new Vector3 (0, .1f, 0)) * (forceAdd));

										} else {
												tempBall.rigidbody.AddForce (cameraRelativeFwd * 400);
										}
										// Each call gives one sideways push after its delay.
										// Strengths rise from 20 to 80 over 0.1 to 0.22 s, fall
										// from 60 to 10 over 0.28 to 0.38 s, and one more of 10
										// comes at 0.8 s. The int cast truncates, so a factor of
										// 1.55 gives 15 for the first push.
										if (swingEffect) {
												StartCoroutine_Auto (AddSwingEffect (0.8f, (int)(this.swingFactor * 10)));
												StartCoroutine_Auto (AddSwingEffect (0.1f, (int)(this.swingFactor * 20)));
												StartCoroutine_Auto (AddSwingEffect (0.12f, (int)(this.swingFactor * 30)));
												StartCoroutine_Auto (AddSwingEffect (0.14f, (int)(this.swingFactor * 40)));
												StartCoroutine_Auto (AddSwingEffect (0.16f, (int)(this.swingFactor * 50)));
												StartCoroutine_Auto (AddSwingEffect (0.18f, (int)(this.swingFactor * 60)));
												StartCoroutine_Auto (AddSwingEffect (0.20f, (int)(this.swingFactor * 70)));
												StartCoroutine_Auto (AddSwingEffect (0.22f, (int)(this.swingFactor * 80)));

												StartCoroutine_Auto (AddSwingEffect (0.28f, (int)(this.swingFactor * 60)));
												StartCoroutine_Auto (AddSwingEffect (0.30f, (int)(this.swingFactor * 50)));
												StartCoroutine_Auto (AddSwingEffect (0.32f, (int)(this.swingFactor * 40)));
												StartCoroutine_Auto (AddSwingEffect (0.34f, (int)(this.swingFactor * 30)));
												StartCoroutine_Auto (AddSwingEffect (0.36f, (int)(this.swingFactor * 20)));
												StartCoroutine_Auto (AddSwingEffect (0.38f, (int)(this.swingFactor * 10)));
										}
										(tempBall.GetComponent (typeof(RotateAround)) as RotateAround).enabled = true;
										// Starts the camera follow in Update, which clears the
										// flag once the camera reaches z 45.
										boolcammove = true;
								}
						}
				}
	}
	/// <summary>
	/// After the delay, pushes the current ball sideways once with forceFactor, to the left for
	/// swingType 0 and to the right for 1.
	/// </summary>
	public IEnumerator AddSwingEffect(float delayFactor, int forceFactor){
		yield return new WaitForSeconds (delayFactor);
		if(swingType == 0)
		tempBall.rigidbody.AddForce (Vector3.left * (forceFactor));
		else
		tempBall.rigidbody.AddForce (Vector3.right * (forceFactor));
	}
	
	/// <summary>
	/// Moves the camera to x = val and z 45 over 2 seconds.
	/// </summary>
	public void cammove(float val)
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("x",val,"z",45,"time",2f));
	}
	/// <summary>
	/// Puts the ball back at the stored spot with the stored swing, moves the camera to the chosen
	/// view, then after 2 s repeats the kick. flik is set so no new swipe can kick during the
	/// replay.
	/// </summary>
	public IEnumerator replay()
	{
		flik = true;
		// This local hides the force field, so the replay does not overwrite the last live force.
		Vector2 force = rep;
		tempBall.transform.position = ball_loc;
		this.swingFactor = rep_swingFactor;
		this.swingType = rep_swingType;
		
		if (camview == 1) {
			Vector3 cam_left = new Vector3();
			cam_left.x=1.22f;
			cam_left.y=80;
			cam_left.z=0;
			this.transform.rotation = Quaternion.Euler (cam_left);
			iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x-20,2.86f,tempBall.transform.position.z),2f);
		}else if (camview == 2) {
			
			Vector3 cam_angle = new Vector3();
			cam_angle.x=30;
			cam_angle.y=0;
			cam_angle.z=0;
			this.transform.rotation = Quaternion.Euler (cam_angle);
			iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x,10,tempBall.transform.position.z-10),2f);
		}else if (camview == 3) {
			Vector3 cam_rite = new Vector3();
			cam_rite.x=1.22f;
			cam_rite.y=280;
			cam_rite.z=0;
			this.transform.rotation = Quaternion.Euler (cam_rite);
			iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x+20,2.86f,tempBall.transform.position.z),2f);
			
		}
		// Waits for the 2-second camera move before the replayed kick.
		yield return new WaitForSeconds (2);
		// Same check as player mode. The replay always uses the swipe vector times 400, whatever
		// newControl is.
		if (force.magnitude > 70 && force.y > 0) {
			if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
			this.audio.PlayOneShot(kick);
			force.x = Mathf.Clamp (force.x, -100, 100);
			force.y = Mathf.Clamp (force.y, 0, 800);
			float yForce = force.y / 40;
			Debug.Log ("After   : " + force.x / 10 + " :: " + yForce + " :: " + (9 + ball_loc.z / 6));
			Vector3 cameraRelativeFwd = ball.transform.TransformDirection (
				force.x / 10,
				Mathf.Clamp (yForce, 3, 6),
				9 + ball_loc.z / 6
				);
			
			tempBall.rigidbody.AddForce (cameraRelativeFwd * 400);
			if (swingEffect) {
				StartCoroutine_Auto (AddSwingEffect (0.8f, (int)(this.swingFactor * 10)));
				StartCoroutine_Auto (AddSwingEffect (0.1f, (int)(this.swingFactor * 20)));
				StartCoroutine_Auto (AddSwingEffect (0.12f, (int)(this.swingFactor * 30)));
				StartCoroutine_Auto (AddSwingEffect (0.14f, (int)(this.swingFactor * 40)));
				StartCoroutine_Auto (AddSwingEffect (0.16f, (int)(this.swingFactor * 50)));
				StartCoroutine_Auto (AddSwingEffect (0.18f, (int)(this.swingFactor * 60)));
				StartCoroutine_Auto (AddSwingEffect (0.20f, (int)(this.swingFactor * 70)));
				StartCoroutine_Auto (AddSwingEffect (0.22f, (int)(this.swingFactor * 80)));
				
				StartCoroutine_Auto (AddSwingEffect (0.28f, (int)(this.swingFactor * 60)));
				StartCoroutine_Auto (AddSwingEffect (0.30f, (int)(this.swingFactor * 50)));
				StartCoroutine_Auto (AddSwingEffect (0.32f, (int)(this.swingFactor * 40)));
				StartCoroutine_Auto (AddSwingEffect (0.34f, (int)(this.swingFactor * 30)));
				StartCoroutine_Auto (AddSwingEffect (0.36f, (int)(this.swingFactor * 20)));
				StartCoroutine_Auto (AddSwingEffect (0.38f, (int)(this.swingFactor * 10)));
			}
			(tempBall.GetComponent (typeof(RotateAround)) as RotateAround).enabled = true;
			// Three tweens at 0.3, 0.5 and 0.7 s, with shorter durations each time, pull the
			// camera in. Each one aims at where the ball is at that moment.
			if(camview==1)//For Left Camera
			{
				yield return new WaitForSeconds(0.3f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x-18,2.86f,tempBall.transform.position.z),4f);
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x-16,2.86f,tempBall.transform.position.z),3f);
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x-14,2.86f,tempBall.transform.position.z),2f);
			}
			else if(camview==2)//for Top Camera
			{
				yield return new WaitForSeconds(0.3f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x,10,tempBall.transform.position.z-10),4f);
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x,8.5f,tempBall.transform.position.z-10),3f);
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x,7,tempBall.transform.position.z-10),2f);
			}
			else if(camview==3)//For Right Camera
			{
				yield return new WaitForSeconds(0.3f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x+18,2.86f,tempBall.transform.position.z),4f);			
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x+16,2.86f,tempBall.transform.position.z),3f);
				yield return new WaitForSeconds(0.2f);
				iTween.MoveTo(this.gameObject,new Vector3(tempBall.transform.position.x+14,2.86f,tempBall.transform.position.z),2f);
			}
		}
		
	}
	
	public void OnGUI()
	{
		// Example: a 1920x1200 screen gives 1.5 for both, so a button at 20,20 draws at 30,30.
		float witdh_ratio = Screen.width / native_width;
		float height_ratio = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(witdh_ratio, height_ratio, 1f));
		
		// After a hit or a miss the replay button is offered; a tap opens the camera choices.
		if(rep_button && !isreplay && !showReplyCams && !ModeController.isGamePaused && !ModeController.isGameOver)
		{
			if (GUI.Button (new Rect (20, 20, replay_btn.width, replay_btn.height), replay_btn))
				showReplyCams = true;
		}
		// Full-screen panel with three camera buttons. Each button sets camview, clears the replay
		// flags, counts the replay, tells ModeController through replayy, hides all targets and
		// starts replay.
		if(rep_button && !ModeController.isGamePaused && !ModeController.isGameOver && showReplyCams)
		{
			GUI.Box (new Rect (0,0,native_width,native_height),string.Empty);
			GUI.DrawTexture(new Rect(native_width/2 - replay_large.width/2,native_height/2 - replay_large.height/2 - 60,replay_large.width,replay_large.height),replay_large);
			if (GUI.Button (new Rect (native_width/2-left_cam.width/2-220, 450,left_cam.width,left_cam.height+40), string.Empty, guiSkin.customStyles[10]))
			{
				camview=1;
				showReplyCams=false;
				isreplay=true;
				rep_button=false;
				repcount ++;
				GameObject modContObj = GameObject.Find("ModeController");
				modContObj.SendMessage("replayy",string.Empty);
				clok.SetActive(false);
				target.SetActive(false);
				med_target.SetActive(false);
				small_target.SetActive(false);
				plus_ten.SetActive(false);
				StartCoroutine_Auto(replay());
				
				
			}
			if (GUI.Button (new Rect (native_width/2-top_cam.width/2, 450, top_cam.width,top_cam.height+40), string.Empty, guiSkin.customStyles[11]))
			{
				camview=2;
				showReplyCams=false;
				isreplay=true;
				rep_button=false;
				repcount ++;
				GameObject modContObj = GameObject.Find("ModeController");
				modContObj.SendMessage("replayy",string.Empty);
				clok.SetActive(false);
				target.SetActive(false);
				med_target.SetActive(false);
				small_target.SetActive(false);
				plus_ten.SetActive(false);
				StartCoroutine_Auto(replay());
				
			}
			
			if (GUI.Button (new Rect (native_width/2-rite_cam.width/2 +250, 450, rite_cam.width,rite_cam.height+40), string.Empty, guiSkin.customStyles[12]))
			{
				camview=3;
				showReplyCams=false;
				isreplay=true;
				rep_button=false;
				repcount ++;
				GameObject modContObj = GameObject.Find("ModeController");
				modContObj.SendMessage("replayy",string.Empty);
				clok.SetActive(false);
				target.SetActive(false);
				med_target.SetActive(false);
				small_target.SetActive(false);
				plus_ten.SetActive(false);
				StartCoroutine_Auto(replay());
				
			}
		}
		
		
		// Small replay icon in the top-right corner while a replay runs.
		if(repcount!=0 && isreplay && !showReplyCams)
		{
			GUI.DrawTexture(new Rect(native_width -replay_small.width -20,20,replay_small.width,replay_small.height),replay_small);
		}
		if(!canPlayNow && !ModeController.isGamePaused)
		GUI.DrawTexture(new Rect((native_width-timeGoCurrTex.width)/2,(native_height-timeGoCurrTex.height)/2,timeGoCurrTex.width,timeGoCurrTex.height),timeGoCurrTex);
		// Wind display for the current shot. In player mode swingType 0 draws the left-wind image
		// at the right edge, and goalkeeper mode swaps the two sides.
		if (!ModeController.isGameOver && !ModeController.isGamePaused && ModeController.playgame == true && !isreplay && !showReplyCams)
		{
			if(swingType == 0){
				if (this.Mode == gameMode.Player) {
					GUI.DrawTexture(new Rect(native_width - wind_left.width - 20,native_height/2 - wind_left.height/2,wind_left.width,wind_left.height),wind_left);
					// This shows the integer part, a dot, then the fraction times 100 floored, in two
					// digits. For example, 1.5 shows as "1.50" and 2.0625 as "2.06".
					GUI.Label(new Rect(native_width - wind_left.width + 30,native_height/2 - wind_left.height/2,wind_left.width - 55,wind_left.height),Mathf.FloorToInt(swingFactor)+"."+Mathf.FloorToInt((swingFactor%1)*100).ToString("00"),contentCenterStyle);
				} else {
					GUI.DrawTexture(new Rect(20,native_height/2 - wind_rite.height/2,wind_rite.width,wind_rite.height),wind_rite);
					GUI.Label(new Rect(20,native_height/2 - wind_rite.height/2,wind_rite.width - 45,wind_rite.height),Mathf.FloorToInt(swingFactor)+"."+Mathf.FloorToInt((swingFactor%1)*100).ToString("00"),contentCenterStyle);
				}
			}else{
				if (this.Mode == gameMode.Player) {
					GUI.DrawTexture(new Rect(20,native_height/2 - wind_rite.height/2,wind_rite.width,wind_rite.height),wind_rite);
					GUI.Label(new Rect(20,native_height/2 - wind_rite.height/2,wind_rite.width - 45,wind_rite.height),Mathf.FloorToInt(swingFactor)+"."+Mathf.FloorToInt((swingFactor%1)*100).ToString("00"),contentCenterStyle);
				} else {
					GUI.DrawTexture(new Rect(native_width - wind_left.width - 20,native_height/2 - wind_left.height/2,wind_left.width,wind_left.height),wind_left);
					GUI.Label(new Rect(native_width - wind_left.width + 30,native_height/2 - wind_left.height/2,wind_left.width - 55,wind_left.height),Mathf.FloorToInt(swingFactor)+"."+Mathf.FloorToInt((swingFactor%1)*100).ToString("00"),contentCenterStyle);
				}
			}
		}

	}
	
	
	/// <summary>
	/// Calls missedReset after one second.
	/// </summary>
	public void invokeMissedReset()
	{
		print ("123");
		Invoke("missedReset", 1);
	}
	
	/// <summary>
	/// Raises the shared miss count. Only while that count is at most 1 does it wait 2 s (outside a
	/// replay) and then set miss, which Update turns into a respawn.
	/// </summary>
	public IEnumerator missedReset()
	{
		print ("missedReset is invoked");
		HowBouncy.mis_count++;
		if (HowBouncy.mis_count<=1)
		{
			if(!isreplay)
				yield return new WaitForSeconds(2);
			
			HowBouncy.miss=true;
		}
		
	}
	
}
