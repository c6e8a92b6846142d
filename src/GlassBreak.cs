using UnityEngine;

[System.Serializable]
public class GlassBreak : MonoBehaviour
{
	public GameObject Robo;

	// Use this for initialization
	public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	/// <summary>
	/// The rocket touching this trigger shatters the robot's glass.
	/// </summary>
	public void  OnTriggerEnter2D ( Collider2D col   )   {
		if (col.gameObject.tag == "rocket") {
			(((Robot)(Robo.GetComponentInChildren(typeof(Robot))))).GlassBreak();
		}
	}
}
