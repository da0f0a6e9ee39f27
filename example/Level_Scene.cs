// The example's scene: builds a level in code, as Unity's inspector would wire it, with blank placeholders
// for art. Level_1 is the demo level and Level_4 the seagull level. The menu's scripts are not in this project.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level_Scene builds its objects in code, the way Unity's inspector would wire them, with blank
/// art.
/// </summary>
public static class Level_Scene
{
	/// <summary>
	/// Build marks only this scene as the seagull level, and the tests load it through this
	/// constant.
	/// </summary>
	public const string seagullLevel = "Level_4";
	/// <summary>
	/// Every clip added below gets this length in scaled time, so Animation.IsPlaying reports a
	/// clip as playing for one second after Play starts it.
	/// </summary>
	public const float clipLength = 1;

	// Registers the build order and this loader with the engine, as Unity's build settings would.
	public static void Register()
	{
		// Menu takes index 0, so each Level_N sits at index N, which is the index
		// Application.LoadLevel(int) and loadedLevel use.
		Engine.buildOrder = new string[] { "Menu", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "Level_6", "Level_7", "Level_8" };
		// Engine.Step calls this after a pending load has destroyed the previous scene's objects
		// and invokes.
		Engine.loader = Build;
	}
	
	public static void Build(string scene)
	{
		// Menu builds nothing, so Game_Manager.instance reads false through Object's bool operator
		// while it is loaded.
		if(scene == "Menu")
		{
			Console.WriteLine("Menu: the menu's scripts are not in this project");
			return;
		}
		GameObject sound = new GameObject("PlaySound");
		PlaySound playSound = sound.AddComponent<PlaySound>();
		// Gives each public AudioClip field a clip named after the field, so a one-shot prints a
		// line such as "sound: completeSound" that the tests count.
		foreach(FieldInfo field in typeof(PlaySound).GetFields())
		{
			if(field.FieldType == typeof(AudioClip))
			{
				field.SetValue(playSound, new AudioClip { name = field.Name });
			}
		}
		playSound.effectSound = sound.AddComponent<AudioSource>();
		playSound.flySound = Loop(sound, "fly");
		playSound.planeSound = Loop(sound, "plane");
		// The fly loop is already playing when the level starts.
		playSound.flySound.Play();
		new GameObject("Store_Manager").AddComponent<Store_Manager>();
		new GameObject("SliderMgr").AddComponent<sliderMgr>().loadingSlider = Hidden("LoadingSlider");
		
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<SmoothFollow>().enabled = false;
		camera.AddComponent<SmoothLookAt>();
		
		Game_Manager manager = new GameObject("Game_Manager").AddComponent<Game_Manager>();
		// One past the build-order index: Level_3 sits at index 3, so current_Level is 4, which is
		// the level text the tests expect.
		manager.current_Level = Array.IndexOf(Engine.buildOrder, scene) + 1;
		manager.isDemo_level = scene == "Level_1";
		manager.isSegull_level = scene == seagullLevel;
		manager.segull = Hidden("Segull");
		manager.main_Camera = camera.AddComponent<Camera>();
		manager.Camera_Start_anim = camera;
		manager.pauseDialogue = new GameObject("PauseDialogue");
		manager.completeDialogue = new GameObject("CompleteDialogue");
		manager.failedDialogue = new GameObject("FailedDialogue");
		manager.loading = new GameObject("Loading");
		manager.gamePlay = Hidden("GamePlay");
		Animation anim = manager.gamePlay.AddComponent<Animation>();
		anim.AddClip("game_play", clipLength);
		anim.AddClip("throttle_slide", clipLength);
		manager.joyStick = Hidden("JoyStick");
		manager.current_level_text = Label("LevelText");
		manager.life_Health = Label("CashText");
		manager.sprite_obj_text = Label("RingsText");
		manager.cashEarned = Label("CashEarnedText");
		manager.scoreObj = Label("Score").gameObject;
		manager.throtle_Slider = new GameObject("ThrottleSlider");
		manager.throtle_Slider.AddComponent<Slider>();
		manager.hand = new GameObject("Hand");
		manager.handle_anim = new GameObject("Handle");
		manager.handle_anim.AddComponent<Image>();
		// The throttle hint's hand and handle are visible only on the demo level.
		manager.hand.SetActive(manager.isDemo_level);
		manager.handle_anim.SetActive(manager.isDemo_level);
		manager.stars_on_Complete = new GameObject[] { Hidden("Star_1"), Hidden("Star_2"), Hidden("Star_3") };
		manager.Wrong_Landing = Hidden("WrongLanding");
		manager.squareCheckPoint = new GameObject("SquareCheckPoint");
		manager.squareCheckPoint.transform.position = new Vector3(0, 50, 300);
		// All four controllers start disabled, and the tests expect the level to enable only the
		// chosen one.
		manager.Player_Collection = new GameObject[4];
		for(int i = 0 ; i < manager.Player_Collection.Length ; i++)
		{
			manager.Player_Collection[i] = new GameObject("Player_" + i);
			manager.Player_Collection[i].AddComponent<HeliController>().enabled = false;
		}
	}
	
	/// <summary>
	/// Engine.Step skips an inactive object's behaviours, and GameObject.Find can't see the object
	/// until something activates it.
	/// </summary>
	private static GameObject Hidden(string name)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}
	
	private static Text Label(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}
	
	/// <summary>
	/// Adds a further AudioSource whose clip is named by the argument, so Play and Pause print that
	/// name.
	/// </summary>
	private static AudioSource Loop(GameObject obj, string clip)
	{
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}
}
