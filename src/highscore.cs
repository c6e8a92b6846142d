/*
 * Shows the five stored high scores, keys "hs1" to "hs5", on the UILabel components of sc1 to sc5.
 * Update rereads all five keys every frame, and Back returns to the "main" scene.
 */
using System;
using UnityEngine;

[Serializable]
public class highscore : MonoBehaviour
{
    public GameObject sc1;
    public GameObject sc2;
    public GameObject sc3;
    public GameObject sc4;
    public GameObject sc5;

    /// <summary>
    /// Last values read from PlayerPrefs; they are only used to build the label text.
    /// </summary>
    private int Score1;
    private int Score2;
    private int Score3;
    private int Score4;
    private int Score5;


	// Use this for initialization
	public virtual void  Awake (){
		
	}

	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// GetInt returns 0 for a missing key, so an unset or zero score leaves its label as it
		// was.
		if (PlayerPrefs.GetInt ("hs1") != 0) {
			Score1 = PlayerPrefs.GetInt ("hs1");
			((UILabel) sc1.GetComponent(typeof(UILabel))).text = Score1.ToString();
		}
		if (PlayerPrefs.GetInt ("hs2") != 0) {
			Score2 = PlayerPrefs.GetInt ("hs2");
			((UILabel) sc2.GetComponent(typeof(UILabel))).text = Score2.ToString();
		}
		if (PlayerPrefs.GetInt ("hs3") != 0) {
			Score3 = PlayerPrefs.GetInt ("hs3");
			((UILabel) sc3.GetComponent(typeof(UILabel))).text = Score3.ToString();
		}
		if (PlayerPrefs.GetInt ("hs4") != 0) {
			Score4 = PlayerPrefs.GetInt ("hs4");
			((UILabel) sc4.GetComponent(typeof(UILabel))).text = Score4.ToString();
		}
		if (PlayerPrefs.GetInt ("hs5") != 0) {
			Score5 = PlayerPrefs.GetInt ("hs5");
			((UILabel) sc5.GetComponent(typeof(UILabel))).text = Score5.ToString();
		}
	}




	public virtual void Back() {
		Application.LoadLevel ("main");
	}



}
