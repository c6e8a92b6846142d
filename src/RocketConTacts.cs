/*
 * On the rocket's contacts, soldiers, aliens and people get Dead(true) sent up their hierarchy,
 * while the first building hit spawns Spark and breaks the rocket.
 */
using UnityEngine;

[System.Serializable]
public class RocketConTacts : MonoBehaviour
{
	public GameObject Rocket;
	public GameObject Spark;
	

	// Use this for initialization
	public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	public void  OnTriggerEnter2D ( Collider2D col   )   {
		if (col.gameObject.tag == "soilder" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {
			col.SendMessageUpwards("Dead",true);
		
		}
		else if (col.gameObject.tag == "buildings" && ((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).Breaking == false) {
		Instantiate(Spark,transform.position,Quaternion.identity);
		(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).Break();
		}
	}
}
