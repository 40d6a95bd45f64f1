/*
 * Plays or stops four audio sources of the scene's sound object, which other code reaches through
 * the static instance that Awake sets. Plays follow the saved sound-on setting, while stops act
 * whatever it says.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
	
	public static SoundEffectManager instance;
	
	public AudioSource matchBackgroundSound;
	public AudioSource menuBackgroundSound;
	public AudioSource whistleSound;
	public AudioSource roundUpSound;
	
	void Awake()
	{
		// A copy that wakes later replaces the earlier one here.
		instance = this;
	}
	
	public void playMatchBackgroundSound()
	{
		play(matchBackgroundSound);
	}
	
	public void stopMatchBackgroundSound()
	{
		matchBackgroundSound.Stop();
	}
	
	public void stopMenuBackgroundSound()
	{
		menuBackgroundSound.Stop();
	}
	
	public void playWhislteSound()
	{
		play(whistleSound);
	}
	
	public void playRoundUpSound()
	{
		play(roundUpSound);
	}
	
	// Sounds play only while sound is on in the settings.
	private void play(AudioSource sound)
	{
		if(ControllerScript.isSoundOn())
		{
			sound.Play();
		}
	}
}
