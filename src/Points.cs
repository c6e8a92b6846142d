using UnityEngine;

[System.Serializable]
public class Points : MonoBehaviour
{

	// Use this for initialization
	public void  Start ()
	 {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	/// <summary>
	/// Each coin pickup is worth 100 via addCoin and is removed at once so it counts only once.
	/// </summary>
	public void  OnTriggerEnter2D ( Collider2D col   )   {
		 if (col.gameObject.tag == "rocket") {
				(((RocketHandler)(col.gameObject.GetComponentInChildren(typeof(RocketHandler))))).addCoin();
				Destroy(gameObject);
		
			}
	}
}
