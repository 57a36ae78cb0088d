/*
 * Central sound player reached through the static instance, which Start sets. sourceObj holds
 * audio sources by index: 0 menu music, 1 in-game music, 2 one-shot effects, 3 vibration, 4 swipe.
 * Music is gated by the PlayerPrefs music setting, which counts as on when unset. Sound effects
 * that check NGUITools.soundVolume play only when it is exactly 1. The Music and SFX checkbox
 * handlers write those two settings, and level changes from UIManager swap the in-game clip.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public static AudioManager instance;
	public enum Sound
	{
		Menu,
		InGame,
		GameOver,
		Defeate
	}
	public Sound GameSound;
	public UICheckbox Music;
	public UICheckbox SFX;
	public GameObject[] sourceObj;
	public AudioClip[] InGameClip;
	public AudioClip wrongArrowClip;
	public AudioClip headBlast;
	public AudioClip[] swipeSound;
	public AudioClip[] normalClip;
	
	// Use this for initialization
	void Start () {
		
		// Subscribed in Start and removed in OnDestroy, so a destroyed manager receives no level
		// events.
		UIManager.OnLevelChange +=LevelChanged;
		instance = this;
	}

	void OnDestroy () {
		UIManager.OnLevelChange -=LevelChanged;
	}
	
	public void PlaySound()
	{
		if(PlayerPrefs.GetString(ConstDATA.musicStatusVar) =="on" ||PlayerPrefs.GetString(ConstDATA.musicStatusVar) == string.Empty)
		{
			switch(GameSound)
			{
			case Sound.Menu :
				sourceObj[1].GetComponent<AudioSource>().Stop();
				if(!sourceObj[0].GetComponent<AudioSource>().isPlaying)
				{
					sourceObj[0].GetComponent<AudioSource>().Play();
				}
				break;
				
			case Sound.InGame :
				sourceObj[0].GetComponent<AudioSource>().Stop();
				sourceObj[1].GetComponent<AudioSource>().Play();
				break;
				
			case Sound.GameOver:
				break;
				
			case Sound.Defeate:
				break;
			}
		}
	}
	
	private void LevelChanged(int whichLevel)
	{
		// Only levels 1, 3, 6 and 9 change the track, to InGameClip 0 to 3; other levels keep the
		// current clip.
		switch(whichLevel)
		{
		case 1:
			changeAudio(0);
			break;
		case 3:
			changeAudio(1);
			break;
		case 6:
			changeAudio(2);
			break;
		case 9:
			changeAudio(3);
			break;	
		}
	}
	
	//Change My BackGround Music
	private void changeAudio(int index)
	{
		sourceObj[1].GetComponent<AudioSource>().clip = InGameClip[index];
		// Unlike PlaySound, any value other than "off", including unset, lets the new track start.
		if(PlayerPrefs.GetString(ConstDATA.musicStatusVar) != "off")
		{
			sourceObj[1].GetComponent<AudioSource>().Play();
		}
	}
	
	//Cut Shord On My Hand
	public void PlayShordShound()
	{
		if(NGUITools.soundVolume == 1)
		{
			sourceObj[2].GetComponent<AudioSource>().clip  = normalClip[Random.Range(0,normalClip.Length)];
			sourceObj[2].GetComponent<AudioSource> ().Play();
		}
	}
	
	//Wrong Cut
	public void PlayWrongCutAudio()
	{
		if(NGUITools.soundVolume == 1)
		{
			sourceObj[2].GetComponent<AudioSource>().clip  = wrongArrowClip;
			sourceObj[2].GetComponent<AudioSource> ().Play();
		}
	}
	
	public void HeadBlastAudio()
	{
		if(NGUITools.soundVolume == 1)
		{
			sourceObj[2].GetComponent<AudioSource>().clip  = headBlast;
			sourceObj[2].GetComponent<AudioSource> ().Play();
		}
	}
	
	//Swipe Sound
	public void PlaySwipeSound()
	{
		if(NGUITools.soundVolume == 1)
		{
			sourceObj[4].GetComponent<AudioSource>().pitch = 1;
			// A swipe clip that is already playing is not restarted, so repeated swipe requests
			// during a drag don't cut it off.
			if(!sourceObj[4].GetComponent<AudioSource>().isPlaying)
			{
				sourceObj[4].GetComponent<AudioSource>().clip = swipeSound[Random.Range(0,swipeSound.Length)];
				sourceObj[4].GetComponent<AudioSource>().Play();
			}
		}
	}
	
	public void RavanHeadSliceAudio()
	{
		sourceObj[4].GetComponent<AudioSource>().Play();
		// Pitch rises 0.5 per call after playback starts; PlaySwipeSound sets it back to 1.
		sourceObj[4].GetComponent<AudioSource>().pitch += 0.5f;
	}
	
	//Vibration
	public void Vibration()
	{
		sourceObj[3].GetComponent<AudioSource>().Play();
	}
	
	//Method For Music Button
	void OnActivateMusic(bool isActive)
	{
		
		Debug.Log(isActive);
		if(isActive)
		{
			PlayerPrefs.SetString(ConstDATA.musicStatusVar,"on");
			PlaySound();
		}
		else
		{
			PlayerPrefs.SetString(ConstDATA.musicStatusVar,"off");
			// Both music sources stop; the effect source 2 and swipe source 4 keep playing.
			sourceObj[0].GetComponent<AudioSource>().Stop();
			sourceObj[1].GetComponent<AudioSource>().Stop();
		}
	}
	
	//Set Music On Off
	public void setGUIState()
	{
		// Unset counts as on, matching PlaySound.
		if(PlayerPrefs.GetString(ConstDATA.musicStatusVar) =="on" || PlayerPrefs.GetString(ConstDATA.musicStatusVar) == string.Empty)
		{
			Music.startsChecked = true;
		}
		else
		{
			Music.startsChecked = false;
		}
	}
	
	//Mehtod For SFX Button
	
	public void OnActivateSFX(bool isActive)
	{
		if(isActive)
		{
			NGUITools.soundVolume = 1;
		}
		else
		{
			NGUITools.soundVolume = 0;
		}
	}
}
