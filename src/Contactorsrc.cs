using UnityEngine;

[System.Serializable]
public class Contactorsrc : MonoBehaviour
{

	// Use this for initialization
	public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	/// <summary>
	/// Activated by a blast; kills any alien or person inside its trigger area.
	/// </summary>
	public void  OnTriggerEnter2D ( Collider2D col   )   {
		if (col.gameObject.tag == "alien") {
			(((alien)(col.gameObject.GetComponentInChildren(typeof(alien)))) ).Dead(true);
		}
		else if (col.gameObject.tag == "audiance") {
			(((AudianceScr)(col.gameObject.GetComponentInChildren(typeof(AudianceScr)))) ).Dead(true);
		}
	}
}
