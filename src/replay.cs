using System;
using UnityEngine;

[Serializable]
public class replay : MonoBehaviour
{
    // Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Escape is also the Android back button. It returns to the main menu.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("main");
		}
	}
}
