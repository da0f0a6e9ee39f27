using UnityEngine;

// Records what the helicopter hit, for Game_Manager's wrong-landing check.

public class collisionDetect : MonoBehaviour {

	public static bool isWaterDetected;
	public static bool environment_collision;
}
