using UnityEngine;

// Records when the mission's time is over.

public class plane_activator : MonoBehaviour {

	public static bool is_missionTimeOver;
}
