/*
 * Forwards presses and releases of this up control to the RocketHandler under the object tagged
 * "rocket", which Start finds once beforehand.
 */
using UnityEngine;

public class UpButton : MonoBehaviour {
	private GameObject Rocket;
	private object scrRock;

	// Use this for initialization
	public virtual void  Start (){
		Rocket = GameObject.FindGameObjectWithTag ("rocket");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}

	public virtual void OnPress (bool st)
	{
			// The handler is looked up among Rocket's children again on every call, so true on
			// press and false on release both reach it.
			if (st){
					((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).ButtonUpStatus(true);
			}else{
				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).ButtonUpStatus(false);
			}
			
	}
}
