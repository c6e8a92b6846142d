using System;
using UnityEngine;

[Serializable]
public class levels : MonoBehaviour
{
    public GameObject openlvl2;
    public GameObject openlvl3;
    public GameObject openlvl4;
    public GameObject openlvl5;
    public GameObject closelvl2;
    public GameObject closelvl3;
    public GameObject closelvl4;
    public GameObject closelvl5;
    private int lvl;

    public virtual void  Awake (){
		lvl = PlayerPrefs.GetInt ("level");
	}

	// Use this for initialization
	public virtual void  Start (){
		
		// "level" holds the highest unlocked level, and each case opens every level up to it and
		// hides their lock objects. A value of 0, 1 or above 5 leaves the scene unchanged.
		if (lvl != 0) {
			if (lvl == 2) {
				openlvl2.SetActive (true);
				closelvl2.SetActive (false);
			} else if (lvl == 3) {
				openlvl2.SetActive (true);
				closelvl2.SetActive (false);
				openlvl3.SetActive (true);
				closelvl3.SetActive (false);
			} else if (lvl == 4) {
				openlvl2.SetActive (true);
				closelvl2.SetActive (false);
				openlvl3.SetActive (true);
				closelvl3.SetActive (false);
				openlvl4.SetActive (true);
				closelvl4.SetActive (false);
			} else if (lvl == 5) {
				openlvl2.SetActive (true);
				closelvl2.SetActive (false);
				openlvl3.SetActive (true);
				closelvl3.SetActive (false);
				openlvl4.SetActive (true);
				closelvl4.SetActive (false);
				openlvl5.SetActive (true);
				closelvl5.SetActive (false);
			}
		}
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}



	public virtual void LoadLvl1() {

		Application.LoadLevel ("lvl1");
	}

	public virtual void LoadLvl2() {
		Application.LoadLevel ("lvl2");
	}
	
	public virtual void LoadLvl3() {
		Application.LoadLevel ("lvl3");
	}
	
	public virtual void LoadLvl4() {
		Application.LoadLevel ("lvl4");
	}
	
	public virtual void LoadLvl5() {
		Application.LoadLevel ("lvl5");
	}



}
