using UnityEngine;

[System.Serializable]
public class Robodead : MonoBehaviour
{
	public GameObject Robo;

	// Use this for initialization
	public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	/// <summary>
	/// The rocket touching this trigger starts the robot's death animation.
	/// </summary>
	public void  OnTriggerEnter2D ( Collider2D col   )   {
		if (col.gameObject.tag == "rocket") {
			(((Robot)(Robo.GetComponentInChildren(typeof(Robot))))).RoboDead();
		}
	}
}
