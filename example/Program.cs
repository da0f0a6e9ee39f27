// The start: plays Unity's part for one level over the stand-in in stubs/. It loads the level named on its
// command line (Level_1 when none is named), then reads commands from standard input, one a line, and
// prints a line of state after each. At the end it saves PlayerPrefs, as Unity does on quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	private const float frame = 0.02f;
	
	// The UI buttons wired to Game_Manager's public methods. The store's purchase callbacks are no buttons.
	private static readonly string[] buttons = { "onPauseClick", "onResumeClick", "Continue", "onMenuClick", "onNextClick", "onRestartClick",
		"fbShare", "Bonus_fuel", "Bonus_health", "Buy_player_Health", "Buy_player_Health2", "inapp_fuel", "close_fuel_bonus" };
	
	public static void Main(string[] args)
	{
		Level_Scene.Register();
		Application.LoadLevel(args.Length > 0 ? args[0] : "Level_1");
		Engine.Step(frame);
		PrintState();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Game_Manager manager = Game_Manager.instance;
			int frames = 1;
			if(!manager && words.Length > 0 && words[0] != "wait" && words[0] != "esc")
			{
				Console.WriteLine("no level is loaded");
				continue;
			}
			try
			{
				switch(words.Length > 0 ? words[0] : "")
				{
				case "wait":
					frames = (int)Math.Round(Number(words[1]) / frame);
					break;
				case "esc":
					Engine.Press(KeyCode.Escape);
					break;
				case "click":
					if(Array.IndexOf(buttons, words[1]) < 0)
					{
						Console.WriteLine("no button " + words[1]);
						continue;
					}
					typeof(Game_Manager).GetMethod(words[1]).Invoke(manager, null);
					break;
				case "crash":
					manager.mission_Failed();
					break;
				case "throttle":
					manager.throtle_Slider.GetComponent<Slider>().value = Number(words[1]);
					break;
				case "fly":
					manager.player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "ring":
					Game_Manager.ring_count--;
					break;
				default:
					Console.WriteLine("commands: wait S, esc, click NAME, crash, throttle V, fly X Y Z, ring");
					continue;
				}
			}
			catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("can't do \"" + line + "\" here");
				continue;
			}
			for(int i = 0 ; i < frames ; i++)
			{
				Engine.Step(frame);
			}
			PrintState();
		}
		PlayerPrefs.Save();
	}
	
	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
	
	private static void PrintState()
	{
		string state = Application.loadedLevelName + " | timeScale " + Time.timeScale + " | volume " + AudioListener.volume;
		Game_Manager m = Game_Manager.instance;
		if(m)
		{
			state += " | on:" + On("pause", m.pauseDialogue) + On("complete", m.completeDialogue) + On("failed", m.failedDialogue)
				+ On("gameplay", m.gamePlay) + On("joystick", m.joyStick) + On("loading", m.loading) + On("hint", m.hand)
				+ On("stars", m.stars_on_Complete[0]) + On("wrong-landing", m.Wrong_Landing) + On("seagull", m.segull) + " | level " + m.current_level_text.text
				+ " | " + m.life_Health.text + " | rings" + m.sprite_obj_text.text + " | earned " + m.cashEarned.text + " | isPlaying " + m.isPlaying;
		}
		Console.WriteLine(state);
	}
	
	private static string On(string name, GameObject obj)
	{
		return obj.activeSelf ? " " + name : "";
	}
}
