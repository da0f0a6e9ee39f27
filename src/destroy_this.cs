using UnityEngine;

// Counts the checkpoints passed, for Game_Manager's wrong-landing check.

public class destroy_this : MonoBehaviour {

	public static int CheckPoint_counter;
}
