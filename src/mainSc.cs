using System;
using UnityEngine;

[Serializable]
public class mainSc : MonoBehaviour
{
    public GameObject OnBg;
	public GameObject OffBg;

	public AudioClip MainAUd;

	// Use this for initialization
	public virtual void  Start (){
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();

		// Music starts on unless it was saved off, so the off background is hidden for now.
		OffBg.active = false;

		// An unset "vol" starts as on; a saved 0 (off) is kept.
		if(!PlayerPrefs.HasKey("vol")) {
			PlayerPrefs.SetInt("vol", 1);
		}

		audio.clip = MainAUd;
		audio.loop = true;
		audio.volume = 0.2f;
		if(PlayerPrefs.GetInt("vol") == 1) {
			audio.Play ();
		} else {
			OffBg.active = true;
			OnBg.active = false;
		}
}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}



	public virtual void LetsStart() {
		Application.LoadLevel ("levels");
	}

	public virtual void LetsQuit() {
		Application.Quit ();
	}

	public virtual void ShowHighScore() {
		Application.LoadLevel ("hscore");
		AdBuddizBinding.ShowAd();
	}





	/// <summary>
	/// Flips the saved "vol" flag, the backgrounds and the music. Save writes the choice
	/// immediately so it survives a quit.
	/// </summary>
	public virtual void PlayAudio() {
		
		if (PlayerPrefs.GetInt ("vol") == 0) {
			
			PlayerPrefs.SetInt("vol", 1);
			PlayerPrefs.Save();

			OnBg.active = true;
			OffBg.active = false;
			
			if(!audio.isPlaying) {

				audio.clip = MainAUd;
				audio.loop = true;
				audio.volume = 0.2f;
				audio.Play ();
			}
			

			
		} else {
			
			
			
			
			PlayerPrefs.SetInt("vol", 0);
			PlayerPrefs.Save();
			
			OffBg.active = true;
			OnBg.active = false;
			
			if(audio.isPlaying) {
				audio.Stop ();
			}
		}
		// An ad is shown on every toggle, whichever way it went.
		AdBuddizBinding.ShowAd();
	}
}
