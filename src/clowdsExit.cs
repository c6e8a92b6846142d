using System;
using UnityEngine;

[Serializable]
public class clowdsExit : MonoBehaviour
{
    public GameObject Clowds;
    // Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	/// <summary>
	/// Each cloud reaching this trigger asks the thrower for a new one, so the sky keeps refilling.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D col) {
		
		if (col.gameObject.tag == "clowd") {
			
			((ClowdsThrower)Clowds.GetComponentInChildren(typeof(ClowdsThrower))).initClowd();
		}
	}
}
