/*
 * Drives the game's scripts through Level_Scene and Engine.Step. The constructor runs before each
 * test: it clears PlayerPrefs, sets the cash index, the volume and the collision and checkpoint
 * statics, redirects the console and registers the loader. Load queues a scene and steps one
 * frame, so the loader builds it and manager points at its Game_Manager. Run turns seconds into
 * 0.02 s frames. Tests then set statics or call the manager's public methods, step time, and
 * assert on active flags, texts, PlayerPrefs, the time scale and counted console lines. Parallel
 * runs are off because all of this state is static and shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a level through the example's scene, from clean PlayerPrefs and static fields, steps
// frames as Unity would, and reads what is written out (sounds, ads, OpenURL) from the console.
public class GameTests
{
	/// <summary>
	/// Collects everything written since the constructor redirected the console, so counts span all
	/// the loads within one test.
	/// </summary>
	private StringWriter output = new StringWriter();
	/// <summary>
	/// Each Load resets this field. After a reload an older reference is a destroyed manager, which
	/// is why later checks read Game_Manager.instance.
	/// </summary>
	private Game_Manager manager;
	
	/// <summary>
	/// xUnit builds a new instance per test, so this reset runs before each one; the Level_3 start
	/// test expects this index to be stored as health_Index.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Game_Manager.index = 1000000;
		AudioListener.volume = 1;
		collisionDetect.isWaterDetected = false;
		collisionDetect.environment_collision = false;
		destroy_this.CheckPoint_counter = 0;
		Console.SetOut(output);
		Level_Scene.Register();
	}
	
	/// <summary>
	/// LoadLevel only queues the scene. The single step builds it through the loader and gives its
	/// behaviours Start and one Update before instance is read.
	/// </summary>
	private void Load(string level)
	{
		Application.LoadLevel(level);
		Run(0.02f);
		manager = Game_Manager.instance;
	}
	
	private void Run(float seconds)
	{
		// Frames are seconds / 0.02, rounded, so 2.1 s is 105 frames and 0.3 s, which divides to
		// just under 15, is 15 frames; while timeScale is 0 the frames pass without advancing
		// scaled time.
		for(int i = 0 ; i < Math.Round(seconds / 0.02f) ; i++)
		{
			Engine.Step(0.02f);
		}
	}
	
	private int Count(string line)
	{
		// Trimming removes the carriage return that a Windows newline leaves, so only whole lines
		// equal to the argument are counted.
		return output.ToString().Split('\n').Count(written => written.Trim() == line);
	}
	
	private void AssertPaused(bool paused)
	{
		// Paused means the time scale and volume are 0, the pause dialogue alone is showing, the
		// gameplay UI is hidden, and both sound loops and the game_play clip are stopped.
		Assert.Equal(paused ? 0 : 1, Time.timeScale);
		Assert.Equal(paused ? 0 : 1, AudioListener.volume);
		Assert.Equal(paused, manager.pauseDialogue.activeSelf);
		Assert.Equal(!paused, manager.gamePlay.activeSelf);
		Assert.Equal(!paused, manager.joyStick.activeSelf);
		Assert.False(manager.completeDialogue.activeSelf || manager.failedDialogue.activeSelf);
		Assert.Equal(!paused, PlaySound.instance.flySound.isPlaying);
		Assert.Equal(!paused, PlaySound.instance.planeSound.isPlaying);
		Assert.Equal(!paused, manager.play_anim.IsPlaying("game_play"));
	}
	
	[Fact]
	public void Level_start_stores_first_run_prefs_takes_player_3_and_resets_flags()
	{
		// These are set beforehand so the test shows that starting a level resets them, along with
		// the time scale.
		Game_Manager.isPause = true;
		Game_Manager.isComplete = true;
		Game_Manager.isFailed = true;
		Time.timeScale = 0.5f;
		Load("Level_3");
		Assert.Equal(0, PlayerPrefs.GetInt("level_played"));
		Assert.Equal(1000000, PlayerPrefs.GetInt("health_Index"));
		Assert.Same(manager.Player_Collection[3], manager.player);
		Assert.Equal(new[] { false, false, false, true }, manager.Player_Collection.Select(player => player.GetComponent<HeliController>().enabled));
		Assert.False(manager.pauseDialogue.activeSelf || manager.completeDialogue.activeSelf || manager.failedDialogue.activeSelf || manager.loading.activeSelf);
		// Level_3 sits at build index 3, giving the level text "4"; the ring text carries a
		// leading space.
		Assert.Equal("4", manager.current_level_text.text);
		Assert.Equal(" 8", manager.sprite_obj_text.text);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game_Manager.isPause || Game_Manager.isComplete || Game_Manager.isFailed);
	}
	
	[Theory]
	[InlineData("Level_1", 3, "5000", "lvl2")]
	[InlineData("Level_2", 4, "8000", "lvl3")]
	[InlineData("Level_3", 8, "10000", "lvl4")]
	[InlineData("Level_4", 8, "12000", "lvl5")]
	[InlineData("Level_5", 7, "15000", "lvl6")]
	[InlineData("Level_6", 5, "17000", "lvl7")]
	[InlineData("Level_7", 8, "19000", "lvl8")]
	[InlineData("Level_8", 6, "20000", "lvl9")]
	public void Each_level_has_its_ring_target_cash_earned_and_unlock(string level, int rings, string cash, string unlock)
	{
		Load(level);
		// Each row gives the level's ring target; zeroing the count and then running 2.1 s gets
		// past the 2 s completion delay.
		Assert.Equal(rings, Game_Manager.ring_count);
		Game_Manager.ring_count = 0;
		Run(2.1f);
		Assert.Equal(cash, manager.cashEarned.text);
		Assert.Equal(1, PlayerPrefs.GetInt(unlock));
	}
	
	[Fact]
	public void Intro_camera_switches_from_look_at_to_follow_3_s_in()
	{
		Load("Level_2");
		Run(2.9f);
		Assert.True(manager.Camera_Start_anim.GetComponent<SmoothLookAt>().enabled);
		Run(0.2f);
		Assert.False(manager.Camera_Start_anim.GetComponent<SmoothLookAt>().enabled);
		Assert.True(manager.Camera_Start_anim.GetComponent<SmoothFollow>().enabled);
	}
	
	[Fact]
	public void Play_starts_with_no_check_off_its_step_and_shows_the_gameplay_ui_then_the_route_sound()
	{
		PlayerPrefs.SetInt("health_Index" , 0);
		Load("Level_2");
		Assert.True(manager.isPlaying);
		Assert.Equal("CASH: 0", manager.life_Health.text);
		Assert.Equal(0, PlayerPrefs.GetInt("level_played"));
		Run(0.4f);
		Assert.False(manager.gamePlay.activeSelf || manager.joyStick.activeSelf);
		Run(0.2f);
		Assert.True(manager.gamePlay.activeSelf && manager.joyStick.activeSelf && manager.play_anim.IsPlaying("game_play"));
		Assert.Equal(1, Count("sound: increaseSpeedSound"));
		Assert.Equal(0, Count("sound: followRouteSound"));
		Run(0.5f);
		Assert.Equal(1, Count("sound: followRouteSound"));
	}
	
	[Theory]
	[InlineData("Level_1", 10000)]
	[InlineData("Level_2", 10000)]
	[InlineData("Level_3", 20000)]
	[InlineData("Level_4", 30000)]
	[InlineData("Level_5", 40000)]
	[InlineData("Level_6", 50000)]
	[InlineData("Level_7", 70000)]
	[InlineData("Level_8", 90000)]
	public void On_its_step_a_level_plays_only_from_its_cash_threshold(string level, int threshold)
	{
		// The level_played step just before this level is its build index minus one, so Level_1
		// expects 0 and Level_8 expects 7.
		int step = Array.IndexOf(Engine.buildOrder, level) - 1;
		PlayerPrefs.SetInt("level_played" , step);
		PlayerPrefs.SetInt("health_Index" , threshold - 1);
		// One below the threshold, the level neither plays nor advances level_played; at the
		// threshold it plays and level_played rises by one.
		Load(level);
		Run(2.5f);
		Assert.False(manager.isPlaying || manager.gamePlay.activeSelf || manager.segull.activeSelf);
		Assert.Equal(step, PlayerPrefs.GetInt("level_played"));
		PlayerPrefs.SetInt("health_Index" , threshold);
		Load(level);
		Assert.True(manager.isPlaying);
		Assert.Equal("CASH: " + threshold, manager.life_Health.text);
		Assert.Equal(step + 1, PlayerPrefs.GetInt("level_played"));
	}
	
	[Fact]
	public void Seagull_level_hands_the_view_to_the_seagull_then_halves_time()
	{
		Load(Level_Scene.seagullLevel);
		// The seagull shows between about 1.9 and 2.1 s, and time halves between about 4.4 and 4.6
		// s.
		Run(1.9f);
		Assert.False(manager.segull.activeSelf);
		Run(0.2f);
		Assert.False(manager.main_Camera.enabled);
		Assert.True(manager.segull.activeSelf);
		Assert.False(manager.gamePlay.activeSelf);
		Run(2.3f);
		Assert.Equal(1, Time.timeScale);
		Run(0.2f);
		Assert.Equal(0.5f, Time.timeScale);
	}
	
	[Fact]
	public void Throttle_hint_plays_until_the_slider_passes_half_then_never_again()
	{
		Load("Level_1");
		Run(2);
		Assert.True(manager.play_anim.IsPlaying("throttle_slide"));
		// 0.6 passes half the slider, which stores Demo = 1 and hides the hint. The reload then
		// shows that the throttle_slide clip never starts again, since the count covers both
		// loads.
		manager.throtle_Slider.GetComponent<Slider>().value = 0.6f;
		Run(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("Demo"));
		Assert.False(manager.hand.activeSelf || manager.handle_anim.activeSelf || manager.handle_anim.GetComponent<Image>().enabled);
		Load("Level_1");
		Run(3);
		Assert.Equal(1, Count("animation: throttle_slide"));
	}
	
	[Fact]
	public void Escape_pauses_and_resumes()
	{
		Load("Level_2");
		Run(2);
		// A pressed key lasts only the next frame, so each press followed by a one-frame run
		// toggles pause once.
		Engine.Press(KeyCode.Escape);
		Run(0.02f);
		AssertPaused(true);
		Assert.Equal(1, Count("sound: buttonSound"));
		Engine.Press(KeyCode.Escape);
		Run(0.02f);
		AssertPaused(false);
	}
	
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Escape_leaves_the_result_dialogue_showing(bool complete)
	{
		Load("Level_2");
		if(complete)
		{
			Game_Manager.ring_count = 0;
			Run(2.1f);
		}
		else
		{
			manager.mission_Failed();
		}
		Engine.Press(KeyCode.Escape);
		Run(0.02f);
		Assert.False(manager.pauseDialogue.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True((complete ? manager.completeDialogue : manager.failedDialogue).activeSelf);
	}
	
	[Fact]
	public void Pause_and_resume_buttons()
	{
		Load("Level_2");
		Run(2);
		manager.onPauseClick();
		AssertPaused(true);
		manager.onResumeClick();
		AssertPaused(false);
	}
	
	[Fact]
	public void Pause_freezes_pending_invokes_until_resume()
	{
		Load("Level_2");
		Run(1);
		manager.onPauseClick();
		// With the time scale at 0, scaled time stands still, so the camera switch due 3 s in
		// stays pending; 1 s before the pause and 2.1 s after resume get past it.
		Run(5);
		Assert.True(manager.Camera_Start_anim.GetComponent<SmoothLookAt>().enabled);
		manager.onResumeClick();
		Run(2.1f);
		Assert.False(manager.Camera_Start_anim.GetComponent<SmoothLookAt>().enabled);
	}
	
	[Fact]
	public void Last_ring_completes_the_mission_once_2_s_later()
	{
		Load("Level_2");
		// Level_2's ring target of 4 drops to 3, which is shown as " 3".
		Game_Manager.ring_count--;
		Run(1);
		Assert.Equal(" 3", manager.sprite_obj_text.text);
		Game_Manager.ring_count = 0;
		Run(1.9f);
		Assert.False(manager.completeDialogue.activeSelf);
		Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl3"));
		Assert.True(Game_Manager.comp_lvl2);
		// Reads the file that PlayerPrefs.Save writes, so this checks that completion has saved
		// the prefs.
		Assert.Contains("lvl3=1", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.True(manager.completeDialogue.activeSelf && manager.stars_on_Complete.All(star => star.activeSelf));
		Assert.False(manager.gamePlay.activeSelf || manager.joyStick.activeSelf);
		Assert.Equal(1, Count("sound: completeSound"));
		Assert.Equal(0, Count("sound: welldoneSound"));
		Run(3);
		Assert.Equal(1, Count("sound: welldoneSound"));
		Assert.Equal(1, Count("sound: completeSound"));
		// This is the constructor's 1000000 plus 5000.
		Assert.Equal(1005000, PlayerPrefs.GetInt("health_Index"));
	}
	
	[Theory]
	[InlineData(true, false, 6, true)]
	[InlineData(false, true, 6, true)]
	[InlineData(false, false, 5, true)]
	[InlineData(false, false, 6, false)]
	public void Crash_fails_the_mission_and_shows_a_wrong_landing(bool water, bool environment, int checkpoints, bool wrongLanding)
	{
		// Only the row with no water, no environment collision and six checkpoints leaves the
		// wrong-landing notice hidden.
		collisionDetect.isWaterDetected = water;
		collisionDetect.environment_collision = environment;
		destroy_this.CheckPoint_counter = checkpoints;
		Load("Level_2");
		Run(1);
		manager.mission_Failed();
		Assert.Equal(wrongLanding, manager.Wrong_Landing.activeSelf);
		Assert.True(manager.failedDialogue.activeSelf);
		Assert.False(manager.gamePlay.activeSelf || manager.joyStick.activeSelf);
		Assert.Equal(1, Count("sound: failedSound"));
	}
	
	[Fact]
	public void Pass_through_sound_plays_once_within_70_units_of_the_checkpoint()
	{
		Load("Level_2");
		Vector3 checkPoint = manager.squareCheckPoint.transform.position;
		// Exactly 70 units away plays nothing; at the checkpoint itself the sound plays once.
		manager.player.transform.position = new Vector3(checkPoint.x, checkPoint.y, checkPoint.z - 70);
		Run(0.5f);
		Assert.Equal(0, Count("sound: passThroughSound"));
		manager.player.transform.position = checkPoint;
		Run(1);
		Assert.Equal(1, Count("sound: passThroughSound"));
	}
	
	[Fact]
	public void Continue_loads_the_next_level_5_s_later()
	{
		Load("Level_2");
		manager.Continue();
		Assert.True(manager.loading.activeSelf);
		// Level_2 stays loaded until about 5 s, then Level_3 loads with the level text "4".
		Run(4.9f);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Level_3", Application.loadedLevelName);
		Assert.Equal("4", Game_Manager.instance.current_level_text.text);
	}
	
	[Fact]
	public void Menu_next_and_restart_load_their_scenes()
	{
		Load("Level_2");
		// Menu loads after about 5 s; Next loads Menu on the next frame and sets isLevelShow;
		// Restart reloads Level_2 with a new manager.
		manager.onMenuClick();
		Run(4.9f);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Load("Level_2");
		manager.onNextClick();
		Run(0.02f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Game_Manager.isLevelShow);
		Load("Level_2");
		manager.onRestartClick();
		Run(0.02f);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.NotSame(manager, Game_Manager.instance);
	}
	
	[Fact]
	public void Share_opens_an_empty_url()
	{
		Load("Level_2");
		manager.fbShare();
		// The share call passes an empty string to OpenURL.
		Assert.Equal(1, Count("OpenURL: \"\""));
	}
	
	[Fact]
	public void Bonus_fuel_shows_only_a_ready_rewarded_video()
	{
		Load("Level_2");
		// With no ad readied, Bonus_fuel only plays the button sound and ad_bonus_health stays
		// false. Bonus_health sets that flag, and once Advertisement.Ready readies a Finished
		// result, Bonus_fuel shows the rewardedVideo placement.
		manager.Bonus_fuel();
		Assert.False(Game_Manager.ad_bonus_health);
		Assert.Equal(1, Count("sound: buttonSound"));
		Assert.DoesNotContain("ad shown", output.ToString());
		manager.Bonus_health();
		Assert.True(Game_Manager.ad_bonus_health);
		Advertisement.Ready(ShowResult.Finished);
		manager.Bonus_fuel();
		Assert.Equal(1, Count("ad shown: rewardedVideo, Finished"));
	}
	
	[Theory]
	[InlineData("inap_player_Health_granted")]
	[InlineData("inap_player_Health_granted2")]
	public void Purchase_reloads_cash_and_the_level(string callback)
	{
		Load("Level_2");
		// Starting from pause, either callback reads the stored cash of 42 into index, shows the
		// loading screen and the slider, and restarts both sound loops; it then reloads Level_2 on
		// the next frame, showing "CASH: 42".
		manager.onPauseClick();
		PlayerPrefs.SetInt("health_Index" , 42);
		typeof(Game_Manager).GetMethod(callback).Invoke(manager, null);
		Assert.Equal(42, Game_Manager.index);
		Assert.True(manager.loading.activeSelf);
		Assert.True(PlaySound.instance.flySound.isPlaying && PlaySound.instance.planeSound.isPlaying);
		// Find succeeds because SliderMgr is active; only its loadingSlider is built hidden.
		Assert.True(GameObject.Find("SliderMgr").GetComponent<sliderMgr>().loadingSlider.activeSelf);
		Run(0.02f);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Equal("CASH: 42", Game_Manager.instance.life_Health.text);
	}
}
