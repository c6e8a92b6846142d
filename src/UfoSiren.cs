using UnityEngine;

[System.Serializable]
public class UfoSiren : MonoBehaviour
{
public AudioClip alienShipSiren;


	// Use this for initialization
	public void  Start () {
	// The siren loops only when sound is enabled in the saved "vol" setting.
	if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = alienShipSiren;
					audio.volume = 0.7f;
					audio.loop = true;
								audio.Play();
			}
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}
}
