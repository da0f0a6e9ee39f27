/*
 * Runs one level scene from start to finish. Start reads the scene name to set how many rings must
 * be cleared, turns on the HeliController of one player object, and clears the static flags. It
 * also loads the saved cash and "health_Index" values from PlayerPrefs and then uses show_health
 * to decide whether gameplay begins. Each frame, Update shows ring_count, toggles pause on Escape,
 * and two seconds after ring_count reaches zero runs mission_complete, which saves the next
 * level's unlock key and shows the complete dialogue. Many steps are scheduled with Invoke by
 * method name, so renaming those methods silently breaks the calls.
 */
using UnityEngine;
using UnityEngine.UI;

// Define user completion conditions and evaluation methods

public class Game_Manager : MonoBehaviour {

	public bool isDemo_level;
	public bool isSegull_level;
	public GameObject segull;
	
	/// <summary>
	/// Static flags keep their values across scene loads, so Start resets every one of them for
	/// each new level.
	/// </summary>
	public static bool isPause;
	public static bool isComplete;
	private bool isCompleteOnce;
	public static bool isLevelShow;
	public static bool isFailed;
	public Text current_level_text;
	private int currentLevelNumber;
	public GameObject[] Player_Collection;
	public GameObject player;
	public GameObject gamePlay;
	public Animation play_anim;
	
	public GameObject pauseDialogue;
	public GameObject completeDialogue;
	public GameObject failedDialogue;
	
	public GameObject scoreObj;
	private Text scoreText;
	/// <summary>
	/// Loaded from "p_Cash" only when that key exists; otherwise it keeps whatever value it already
	/// had, which is 0 on a first run.
	/// </summary>
	public static int score;
	private int current_score;
	public GameObject loading;
	
	public Text life_Health;
	/// <summary>
	/// Rings still to clear. Start sets it from the scene name, and Update completes the mission
	/// once it is zero or less. In a scene whose name matches none of Start's checks, it keeps its
	/// value from the previous scene.
	/// </summary>
	public static int sprite_obj_count;
	public static int ring_count;
	public Text sprite_obj_text;
	public GameObject[] stars_on_Complete;
	public static bool isLevel_Continue;
	public Text cashEarned;
	public Text lifeCash;
	public static int current_Level_unlocked = 1;
	
	public GameObject throtle_Slider;
	private Slider th_Slider;
	public GameObject handle_anim;
	public GameObject hand;
	private bool isCamera; 
	
	public GameObject joyStick;
	public GameObject Camera_Start_anim;
	public Camera main_Camera;
	
	public GameObject squareCheckPoint;
	/// <summary>
	/// Written to "health_Index" only when that key is missing and then read back from it.
	/// show_health compares it against per-level thresholds and displays it with a "CASH: " prefix.
	/// </summary>
	public static int index = 1000000;
	private bool isSquare_Sound = true;
	public HeliController hel;
	/// <summary>
	/// Start's switch uses this value, so with 3 Player_Collection needs at least four entries.
	/// </summary>
	private int player_number = 3;
	
	/// <summary>
	/// Assigned in Awake, so the Game_Manager whose Awake runs last is the one other code reaches
	/// through instance.
	/// </summary>
	public static Game_Manager instance;  // Singleton
	/// <summary>
	/// Cleared in Start; mission_complete sets exactly one of them, for the scene just finished.
	/// </summary>
	public static bool comp_lvl1;
	public static bool comp_lvl2;
	public static bool comp_lvl3;
	public static bool comp_lvl4;
	public static bool comp_lvl5;
	public static bool comp_lvl6;
	public static bool comp_lvl7;
	public static bool comp_lvl8;
	public static bool ad_bonus_health  = true;
	
	private bool isFailedOnce  = true;
	
	public int menuLevelNumber = 1;
	public bool call_once  = false;
	public int current_Level =1;	
	public float fuel_decrease_rate  = 5;
	public bool isPlaying;
	private int add_health_val = 0;
	public GameObject Wrong_Landing;
	/// <summary>
	/// Copy of the "level_played" preference. show_health raises it by one the first time each
	/// level is entered with enough index.
	/// </summary>
	private int level_played = 0;
	private bool onFailedCallOnce = true;
	
	private float fuel_check = -65;
	
	private void Awake()
	{ 
		instance = this;
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Seeds the key with 0 on a first run, so the read below and later writes in show_health
		// share one stored value.
		if(!PlayerPrefs.HasKey("level_played"))
		{
			PlayerPrefs.SetInt("level_played" , level_played);
		}
		level_played = PlayerPrefs.GetInt("level_played");
	}
	
	private void Start ()
	{
		// Chooses the number of rings from the scene name. For example, in Level_3 ring_count
		// becomes 8, and Update waits until it reaches 0.
		if(Application.loadedLevelName == "Level_1")
		{
			ring_count = 3;
		}
		if(Application.loadedLevelName == "Level_2")
		{
			ring_count = 4;
		}
		if(Application.loadedLevelName == "Level_3")
		{
			ring_count = 8;
		}
		if(Application.loadedLevelName == "Level_4")
		{
			ring_count = 8;
		}
		if(Application.loadedLevelName == "Level_5")
		{
			ring_count = 7;
		}
		if(Application.loadedLevelName == "Level_6")
		{
			ring_count = 5;
		}
		if(Application.loadedLevelName == "Level_7")
		{
			ring_count = 8;
		}
		if(Application.loadedLevelName == "Level_8")
		{
			ring_count = 6;
		} 
		// Picks one player object and enables its HeliController. countScore relies on player
		// having been set here before its first run at 0.2 s.
		switch(player_number)
		{
		case 0:
			player = Player_Collection[0];
			hel = player.GetComponent<HeliController>();
			hel.enabled = true;
			break;
		case 1:
			player = Player_Collection[1];
			hel = player.GetComponent<HeliController>();
			hel.enabled = true;
			break;
		case 2:
			player = Player_Collection[2];
			hel = player.GetComponent<HeliController>();
			hel.enabled = true;
			break;
		case 3:
			player = Player_Collection[3];
			hel = player.GetComponent<HeliController>();
			hel.enabled = true;
			break;
		}
		// Clears time scale and flags left over from an earlier scene. Without this, a leftover
		// isComplete or isFailed would block Escape pausing in Update, and a leftover call_once
		// would stop mission_complete from ever being scheduled.
		Time.timeScale =1;
		isPause = false;
		isLevelShow = false;
		isFailed = false;
		isFailedOnce=true;
		isComplete = false;
		isCompleteOnce = true;
		isLevel_Continue = false;
		onFailedCallOnce = true;
		comp_lvl1=false;
		comp_lvl2=false;
		comp_lvl3=false;
		comp_lvl4=false;
		comp_lvl5=false;
		comp_lvl6=false;
		comp_lvl7=false;
		comp_lvl8=false;
		call_once=false;
		ad_bonus_health = true;
		pauseDialogue.SetActive(false);
		completeDialogue.SetActive(false);
		failedDialogue.SetActive(false);
		scoreText = scoreObj.GetComponent<Text>();
		loading.SetActive(false); 
		current_Level_unlocked=1; 
		if(PlayerPrefs.HasKey("p_Cash"))
		{
			score = PlayerPrefs.GetInt("p_Cash");
		}
		// The default index is stored only when no value has been saved yet; the read below then
		// always takes the stored value.
		if(!PlayerPrefs.HasKey("health_Index"))
		{
			PlayerPrefs.SetInt("health_Index" , Game_Manager.index);
		}
		if(PlayerPrefs.HasKey("health_Index"))
		{
			Game_Manager.index = PlayerPrefs.GetInt("health_Index");
		}
		// Must run after index is loaded, because it compares index against the level thresholds.
		// The gameplay UI it schedules with Invoke fires at least 0.5 s later, after play_anim is
		// assigned below.
		show_health();
		// After 3 s isCamera becomes true. Update then calls came_on once, which switches the
		// start camera from SmoothLookAt to SmoothFollow and clears isCamera again.
		Invoke("disable_start_camera" , 3);
		// th_Slider has to be set here, before play_throtle_animation first fires at 1.5 s.
		th_Slider = throtle_Slider.GetComponent<Slider>();
		InvokeRepeating("countScore" , 0.2f , 0.2f);
		// The period is read once here. With the default of 5, changeFuelImage runs every 5 s, and
		// changing fuel_decrease_rate later has no effect on it.
		InvokeRepeating("changeFuelImage" , fuel_decrease_rate , fuel_decrease_rate);
		current_level_text.text = current_Level+"";
		play_anim = gamePlay.GetComponent<Animation>();
		if(isDemo_level)
		{
			InvokeRepeating("play_throtle_animation" , 1.5f , 0.2f);
		} 
		// Shows the starting ring count right away, before the first Update.
		setCountText();
	}
	
	/// <summary>
	/// Swaps the main camera for the segull object, then halves the game speed 2.5 s later through
	/// time_scale_down.
	/// </summary>
	private void segull_camera()
	{
		main_Camera.enabled = false;
		main_Camera.GetComponent<SmoothFollow>().enabled = false;
		segull.SetActive(true);
		Invoke("time_scale_down" , 2.5f);
	}

	private void time_scale_down()
	{
		Time.timeScale = 0.5f;
	}
	
	/// <summary>
	/// Runs every 0.2 s on demo levels. While the "Demo" preference is 0 it replays the throttle
	/// hint, unless game_play is animating. The first time the slider passes 0.5 it sets "Demo" to
	/// 1 and hides the hint objects, so neither branch runs again, in this scene or later ones.
	/// </summary>
	private void play_throtle_animation()
	{
		if(PlayerPrefs.GetInt("Demo")==0 && !play_anim.IsPlaying("game_play"))
		{
			play_anim["throttle_slide"].speed = 1;
			play_anim.Play("throttle_slide");
		}
		if(th_Slider.value>0.5f && PlayerPrefs.GetInt("Demo")==0)
		{
			PlayerPrefs.SetInt("Demo" , 1);
			handle_anim.GetComponent<Image>().enabled = false;
			handle_anim.SetActive(false);
			hand.SetActive(false);
		}
	}
	
	private void game_Play_Sound()
	{
		PlaySound.instance.PlayFollowRouteSound();
	}
	/// <summary>
	/// Shows the gameplay UI and joystick. PlayMode.StopAll stops any other clip, such as the
	/// throttle hint, before game_play starts.
	/// </summary>
	private void game_Play_active()
	{
		gamePlay.SetActive(true);	
		play_anim.Play("game_play", PlayMode.StopAll);	
		PlaySound.instance.PlayIncreaseSpeedSound();
		joyStick.SetActive(true);
	}
	
	/// <summary>
	/// Starts gameplay for current_Level 2 to 9. When level_played equals current_Level minus 2,
	/// the level is being entered for the first time, and index must reach its threshold. For
	/// example, at current_Level 4 with level_played 2, an index of 20000 or more raises
	/// level_played to 3, saves it, and starts play. An index of 15000 starts nothing and leaves
	/// isPlaying false. Any other level_played value starts play at once. A current_Level outside 2
	/// to 9, including the default 1, matches no case.
	/// </summary>
	private void show_health()
	{
		switch(current_Level)
		{
			case 2: 
					if(level_played == 0)
					{
						if(index>=10000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 3:
					if(level_played == 1)
					{
						if(index>=10000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 4:
					if(level_played == 2)
					{
						if(index>=20000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 5:
					if(level_played == 3)
					{
						if(index>=30000)
						{   
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 6:
					if(level_played == 4)
					{ 
						if(index>=40000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 7:
					if(level_played == 5)
					{
						if(index>=50000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 8:
					if(level_played == 6)
					{
						if(index>=70000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
			case 9:
					if(level_played == 7)
					{
						if(index>=90000)
						{
							level_played++;
							PlayerPrefs.SetInt("level_played" , level_played);
							life_Health.text = "CASH: "+index;
							level_type();
							isPlaying = true;
						}
					}
					else
					{
						life_Health.text = "CASH: "+index;
						level_type();
						isPlaying = true;
					}
			break;
		}
		// Writes index back on every call, whether or not a case matched.
		PlayerPrefs.SetInt("health_Index" , Game_Manager.index);
	}
	
	private void alert_dialogue()
	{
		PlaySound.instance.flySound_Pause();
		isPlaying = false;
		gamePlay.SetActive(false);
		joyStick.SetActive(false);
		showAdmob_Banner();
		print("banner on alert");
	}
	
	/// <summary>
	/// On segull levels the seagull camera starts after 2 s. Otherwise the gameplay UI appears at
	/// 0.5 s and the route sound plays at 1 s.
	/// </summary>
	private void level_type()
	{
		if(isSegull_level)
		{
			Invoke("segull_camera" , 2);
			print("gameplay");
		}
		else
		{
			Invoke("game_Play_active" , 0.5f);
			Invoke("game_Play_Sound" , 1);
		}
	}
	
	public void Bonus_health()
	{
		ad_bonus_health  = true;
		button_click_sound();
	}
	
	public void bonus_health_granted()
	{ 
	}
	
	private void disable_start_camera()
	{
		isCamera = true;
	}
	
	private void came_on()
	{
		Camera_Start_anim.GetComponent<SmoothLookAt>().enabled = false;
		Camera_Start_anim.GetComponent<SmoothFollow>().enabled = true;
		isCamera = false;
	}
	
	private void showAdmobInterstitial()
	{ 
	}
	
	private void popUpAd()
	{ 
		if(PlayerPrefs.GetString("AdStatus") == "true")
		{
			showAdmobInterstitial();
		}
	} 
	
	private void popUpAd_Hide()
	{
	}
	
	private void showAdmob_Banner()
	{
		if(PlayerPrefs.GetString("AdStatus") == "true")
		{
		}
	}
	
	private void HideAdmobBanner()
	{
		if(PlayerPrefs.GetString("AdStatus") == "true")
		{
		}
	}
	private void Update ()
	{
		// Refreshes the ring label every frame, so changes made to the static ring_count anywhere
		// show up right away.
		setCountText();
		if(isCamera)
		{
			came_on();
		}
		
		// Escape pauses and resumes only while the level is neither complete nor failed. Pausing
		// sets Time.timeScale to 0 and mutes AudioListener.volume; resuming restores both to 1.
		if(Input.GetKeyDown(KeyCode.Escape) && !isComplete && !isFailed)
		{
			isPause =! isPause;
			if(isPause)
			{
				PlaySound.instance.flySound_Pause();
				button_click_sound();
				Time.timeScale = 0;
				AudioListener.volume = 0;
				pauseDialogue.SetActive(true);
				gamePlay.SetActive(false);
				completeDialogue.SetActive(false);
				failedDialogue.SetActive(false);
				joyStick.SetActive(false);
				popUpAd();
				showAdmob_Banner();
			}
			else
			{
				Time.timeScale = 1;
				PlaySound.instance.PlaneSoundCheck();
				PlaySound.instance.flySoundCheck();
				pauseDialogue.SetActive(false);
				joyStick.SetActive(true);
				AudioListener.volume = 1;
				play_anim.Play("game_play", PlayMode.StopAll);
				gamePlay.SetActive(true);
				completeDialogue.SetActive(false);
				failedDialogue.SetActive(false);
				popUpAd_Hide();
				HideAdmobBanner();
			}
		}	
		// Keeps only one end dialogue visible. If both are active, the first check hides the
		// failed one, so the second finds it inactive and the complete dialogue stays.
		if(completeDialogue.activeInHierarchy == true)
		{
			failedDialogue.SetActive(false);
		}
		if(failedDialogue.activeInHierarchy == true)
		{ 
			completeDialogue.SetActive(false);
		}
		
		// Once ring_count is zero or less, call_once allows only one mission_complete to be
		// scheduled. The reward label is still rewritten every frame, for example 5000 in Level_1
		// up to 20000 in Level_8.
		if(Application.loadedLevelName == "Level_1")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 5000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_2")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 8000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_3")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 10000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_4")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 12000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_5")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 15000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_6")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 17000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_7")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 19000;
				cashEarned.text = current_score+"";
			}
		}
		if(Application.loadedLevelName == "Level_8")
		{
			if(ring_count <=0)
			{
				if(!call_once)
				{
					Invoke("mission_complete" , 2.0f);
					call_once=true;
				}	
				current_score = 20000;
				cashEarned.text = current_score+"";
			}
		}
	}

	/// <summary>
	/// Scene Level_N saves key "lvl" followed by N+1 as 1; for example, Level_3 saves "lvl4". It
	/// then calls Store_Manager.instance.add_cashl1, and PlayerPrefs.Save writes the change to disk
	/// at once.
	/// </summary>
	private void mission_complete()
	{
		if(Application.loadedLevelName == "Level_1")
		{
			PlayerPrefs.SetInt("lvl2" , 1);
			comp_lvl1 = true;
			Store_Manager.instance.add_cashl1();
			print("you completed level 1");
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_2")
		{
			PlayerPrefs.SetInt("lvl3" , 1);
			comp_lvl2 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_3")
		{
			PlayerPrefs.SetInt("lvl4" , 1);
			comp_lvl3 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_4")
		{
			PlayerPrefs.SetInt("lvl5" , 1);
			comp_lvl4 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_5")
		{
			PlayerPrefs.SetInt("lvl6" , 1);
			comp_lvl5 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_6")
		{
			PlayerPrefs.SetInt("lvl7" , 1);
			comp_lvl6 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_7")
		{
			PlayerPrefs.SetInt("lvl8" , 1);
			comp_lvl7 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		else if(Application.loadedLevelName == "Level_8")
		{
			PlayerPrefs.SetInt("lvl9" , 1);
			comp_lvl8 = true;
			Store_Manager.instance.add_cashl1();
			PlayerPrefs.Save();
		}
		// Setting isComplete blocks Escape pausing from now on. Time.timeScale is reset to 1 so
		// the delayed Invokes below still fire, even after the 0.5 slow-down on segull levels.
		isComplete = true;
		PlaySound.instance.flySound_Pause();
		PlaySound.instance.PlayCompleteSound();
		add_health_val = PlayerPrefs.GetInt("health_Index");
		for(int i = 0 ; i<stars_on_Complete.Length ; i++)
		{
			stars_on_Complete[i].SetActive(true);	
		}
		gamePlay.SetActive(false);
		completeDialogue.SetActive(true);	
		joyStick.SetActive(false);
		Invoke("mission_complete_Welldone" , 0.96f); 
		Time.timeScale = 1;
		Invoke("popUpAd" , 0.5f);
		Invoke("showAdmob_Banner" , 0.1f);
	}
	
	/// <summary>
	/// Public end point for a failed run. Wrong_Landing appears when water or environment collision
	/// was detected or destroy_this.CheckPoint_counter is below 6, and only if that object is
	/// assigned.
	/// </summary>
	public void mission_Failed()
	{
		if((collisionDetect.isWaterDetected || collisionDetect.environment_collision || (destroy_this.CheckPoint_counter<6)))
		{ 
			if(Wrong_Landing)
			{
				Wrong_Landing.SetActive(true);
			}
		}
		else if(!plane_activator.is_missionTimeOver)
		{
		}
		isFailed = true;
		PlaySound.instance.flySound_Pause();
		PlaySound.instance.PlayFailedSound();
		gamePlay.SetActive(false);
		joyStick.SetActive(false);
		failedDialogue.SetActive(true);
		// mission_Failed may run more than once. The dialogue is shown each time, but the ad calls
		// are scheduled only on the first call.
		if(onFailedCallOnce)
		{
			onFailedCallOnce = false;
			Invoke("popUpAd" , 0.5f);
			Invoke("showAdmob_Banner" , 0.5f);
		}
	}
	
	private void mission_complete_Welldone()
	{
		PlaySound.instance.PlayWelldoneSound();
	}
	
	private void mission_complete_Reward()
	{
		PlaySound.instance.PlayStarSound();
	}
	
	/// <summary>
	/// Runs every 0.2 s. The first time the player comes within 70 units of squareCheckPoint it
	/// plays the pass-through sound; isSquare_Sound then stays false for the rest of the scene.
	/// </summary>
	private void countScore()
	{
		if(squareCheckPoint)
		{
			float dist = Vector3.Distance(player.transform.position , squareCheckPoint.transform.position);
			if(dist<70 && isSquare_Sound )
			{
				isSquare_Sound = false;
				PlaySound.instance.PlayPassThroughSound();
			}
		}
	}
	
	/// <summary>
	/// Flips isPause, and when the result is true it freezes time, mutes audio and shows the pause
	/// dialogue. Resuming is handled by onResumeClick.
	/// </summary>
	public void onPauseClick()
	{
		isPause =! isPause;
		if(isPause)
		{
			button_click_sound();
			PlaySound.instance.flySound_Pause();
			Time.timeScale = 0;
			pauseDialogue.SetActive(true);
			AudioListener.volume = 0;
			gamePlay.SetActive(false);
			completeDialogue.SetActive(false);
			failedDialogue.SetActive(false);
			joyStick.SetActive(false);
			showAdmob_Banner();
		}
	}
	
	public void onResumeClick()
	{
		Time.timeScale = 1;
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		isPause = false;
		AudioListener.volume = 1;
		button_click_sound();
		pauseDialogue.SetActive(false);
		play_anim.Play("game_play", PlayMode.StopAll);
		gamePlay.SetActive(true);
		completeDialogue.SetActive(false);
		failedDialogue.SetActive(false);
		joyStick.SetActive(true);	
		popUpAd_Hide();
		HideAdmobBanner();
	}
							  
	/// <summary>
	/// Time.timeScale is set to 1 first because Invoke runs on scaled time; at 0 the five-second
	/// loadnext would never fire. The next scene is the current build index plus one.
	/// </summary>
	public void Continue()
	{
		Time.timeScale = 1;
		isPause = false;
		button_click_sound();
		isLevel_Continue = true;
		loading.SetActive(true);
		Invoke("loadnext" , 5);
		Invoke("loadAd" , 0.5f);
		HideAdmobBanner();
	}
	
	public void loadAd()
	{ 
	}
	
	public void loadnext()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	/// <summary>
	/// Shows the loading screen and opens the Menu scene after 5 s. Time.timeScale is reset first
	/// for the same reason as in Continue.
	/// </summary>
	public void onMenuClick()
	{
		Time.timeScale = 1;
		button_click_sound();
		loading.SetActive(true);
		Invoke("loadmenu" , 5);
		Invoke("loadAd" , 0.5f);
	}
	
	public void loadmenu()
	{
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// isLevelShow is static, so it stays true after the Menu scene loads at once here.
	/// </summary>
	public void onNextClick()
	{
		Time.timeScale = 1;
		button_click_sound();
		isLevelShow = true;
		loading.SetActive(true);
		Application.LoadLevel("Menu");
		HideAdmobBanner();
	}
	
	/// <summary>
	/// Reloads the same build index. Start in the reloaded scene then resets all static flags and
	/// counters.
	/// </summary>
	public void onRestartClick()
	{
		Time.timeScale = 1;
		currentLevelNumber = Application.loadedLevel;
		loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
		button_click_sound();
		popUpAd_Hide();
		HideAdmobBanner();
	}
	
	public void fbShare()
	{
		Application.OpenURL(string.Empty);  
	}
	
	private void button_click_sound()
	{
		PlaySound.instance.PlayButtonSound();
	}
	
	private void changeFuelImage()
	{
		if(throtle_Slider.GetComponent<Slider>().value > 0)
		{
		}
		if(!isPause && !isFailed && !isComplete && HeliController.islanded_Success)
		{
		}
	}
	
	public void Buy_player_Health()
	{
	}
	
	public void Buy_player_Health2()
	{
	}
	
	/// <summary>
	/// Rereads index from the stored "health_Index" and passes the current build index to the
	/// sliderMgr on the object named "SliderMgr". If no object with that name exists, Find returns
	/// null and the GetComponent call throws.
	/// </summary>
	public void inap_player_Health_granted()
	{
		index = PlayerPrefs.GetInt("health_Index");
		currentLevelNumber = Application.loadedLevel;
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber); 
		HideAdmobBanner();
	}
	
	public void inap_player_Health_granted2()
	{
		index = PlayerPrefs.GetInt("health_Index");
		currentLevelNumber = Application.loadedLevel;
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
		HideAdmobBanner();
	}
	
	public void inapp_fuel()
	{
		button_click_sound();
	}
	
	/// <summary>
	/// Clears ad_bonus_health, then shows the "rewardedVideo" placement only when
	/// Advertisement.IsReady reports true; otherwise nothing else happens.
	/// </summary>
	public void Bonus_fuel()
	{
		button_click_sound();
		ad_bonus_health = false;
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
			options.resultCallback = HandleShowResult;
			UnityEngine.Advertisements.Advertisement.Show ("rewardedVideo", options);
		}
	}
	
	/// <summary>
	/// Only a Finished result grants the bonus, with a value of 11; Skipped and Failed grant
	/// nothing.
	/// </summary>
	void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
				bonus_fuel_granted(11);
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                break;
        }
    }
	
	public void bonus_fuel_granted(int fuel_val)
	{
	}
	
	public void close_fuel_bonus()
	{   
	}
	
	private void active_gameplay()
	{
	}
	/// <summary>
	/// Shows ring_count with a leading space; for example, 4 rings display as " 4".
	/// </summary>
	private void setCountText()
    {
	    sprite_obj_text.text =" "+ring_count;
	}
	
}
