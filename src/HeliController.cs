using UnityEngine;

// The player's helicopter. Game_Manager enables the chosen player's controller and reads whether it landed.

public class HeliController : MonoBehaviour {

	public static bool islanded_Success;
}
