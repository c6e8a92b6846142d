/*
 * The press state of this control is forwarded to the rocket's ButtonDownStatus, so
 * ButtonDownPressed stays true, and the rocket descends, from a true OnPress until a false one.
 */
using UnityEngine;

[System.Serializable]
public class ButtonDown : MonoBehaviour
{
	GameObject Rocket;
	private object scrRock;
	

	// Use this for initialization
	public void  Start () {
		Rocket = GameObject.FindGameObjectWithTag("rocket");
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}
	
	
	public void  OnPress ( bool st   )   {
		if (st == true) {
			(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).ButtonDownStatus(true);
		}
		else {
			(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).ButtonDownStatus(false);
		}
	}
}
