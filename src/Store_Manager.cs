using UnityEngine;

// Keeps the player's cash, stored as health_Index.

public class Store_Manager : MonoBehaviour {

	public static Store_Manager instance;
	
	private void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Adds Level_1's cash, 5000, to the stored health_Index.
	/// </summary>
	public void add_cashl1()
	{
		PlayerPrefs.SetInt("health_Index" , PlayerPrefs.GetInt("health_Index") + 5000);
	}
}
