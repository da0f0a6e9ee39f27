using UnityEngine;

// Plays the game's sounds: each Play…Sound a one-shot clip of its own, and the looping fly and plane sounds.

public class PlaySound : MonoBehaviour {

	public static PlaySound instance;
	public AudioSource effectSound;
	public AudioSource flySound;
	public AudioSource planeSound;
	public AudioClip buttonSound;
	public AudioClip completeSound;
	public AudioClip failedSound;
	public AudioClip welldoneSound;
	public AudioClip starSound;
	public AudioClip passThroughSound;
	public AudioClip followRouteSound;
	public AudioClip increaseSpeedSound;
	
	private void Awake()
	{
		instance = this;
	}
	
	public void PlayButtonSound()
	{
		effectSound.PlayOneShot(buttonSound);
	}
	
	public void PlayCompleteSound()
	{
		effectSound.PlayOneShot(completeSound);
	}
	
	public void PlayFailedSound()
	{
		effectSound.PlayOneShot(failedSound);
	}
	
	public void PlayWelldoneSound()
	{
		effectSound.PlayOneShot(welldoneSound);
	}
	
	public void PlayStarSound()
	{
		effectSound.PlayOneShot(starSound);
	}
	
	public void PlayPassThroughSound()
	{
		effectSound.PlayOneShot(passThroughSound);
	}
	
	public void PlayFollowRouteSound()
	{
		effectSound.PlayOneShot(followRouteSound);
	}
	
	public void PlayIncreaseSpeedSound()
	{
		effectSound.PlayOneShot(increaseSpeedSound);
	}
	
	public void flySound_Pause()
	{
		flySound.Pause();
	}
	
	/// <summary>
	/// Resumes the fly loop when it is not playing.
	/// </summary>
	public void flySoundCheck()
	{
		if(!flySound.isPlaying)
		{
			flySound.Play();
		}
	}
	
	/// <summary>
	/// Resumes the plane loop when it is not playing.
	/// </summary>
	public void PlaneSoundCheck()
	{
		if(!planeSound.isPlaying)
		{
			planeSound.Play();
		}
	}
}
