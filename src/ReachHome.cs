/*
 * When the rocket enters this trigger, it is stopped and the end screen is shown, and Finished
 * saves the best score and the level unlock in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class ReachHome : MonoBehaviour
{
	private int scorehere;
	public string ScoreSave;
	public int levelOpen;
	public int thisLevel;
	
	// Use this for initialization
	public void Start () {
	
	}

	// Update is called once per frame
	public void Update () {

	}

	public void  OnTriggerEnter2D ( Collider2D col   )   {
		if (col.gameObject.tag == "rocket") {
		((RocketHandler)(col.gameObject.GetComponentInChildren(typeof(RocketHandler)))).showEndUI();
		((RocketHandler)(col.gameObject.GetComponentInChildren(typeof(RocketHandler)))).EndUI.SetActive(true);
		((RocketHandler)(col.gameObject.GetComponentInChildren(typeof(RocketHandler)))).moving = false;
		// totalscore is read after showEndUI, which computes it.
		scorehere = (((RocketHandler)(col.gameObject.GetComponentInChildren(typeof(RocketHandler))) ))
		.totalscore;
		
		Finished();
		}
	}

	public void  Finished ()   {
	
	// A missing key reads as 0, which counts as no saved score: with 500 stored and 700 scored,
	// 700 is saved, and with 0 stored any score is saved.
	if (PlayerPrefs.GetInt (ScoreSave) != 0) {
			if (PlayerPrefs.GetInt (ScoreSave) < scorehere) {
				PlayerPrefs.SetInt (ScoreSave, scorehere);
				PlayerPrefs.Save ();
			}
	}
	
	else if (PlayerPrefs.GetInt (ScoreSave) == 0) {
				PlayerPrefs.SetInt (ScoreSave, scorehere);
				PlayerPrefs.Save ();
	}

	// With a saved level of 2, thisLevel 2 and levelOpen 3, the saved level becomes 3; a saved 4
	// stays 4.
	if (PlayerPrefs.GetInt ("level") <= thisLevel) {
			PlayerPrefs.SetInt ("level", levelOpen);
			PlayerPrefs.Save ();
	}	
	
	}
}
