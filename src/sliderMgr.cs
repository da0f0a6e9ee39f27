using UnityEngine;

// Shows the loading slider while a level loads.

public class sliderMgr : MonoBehaviour {

	public GameObject loadingSlider;
	
	public void enableSlider(int level)
	{
		loadingSlider.SetActive(true);
		Application.LoadLevel(level);
	}
}
