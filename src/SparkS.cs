using UnityEngine;

[System.Serializable]
public class SparkS : MonoBehaviour
{

	// Use this for initialization
	public void  Start () {
		// Sparks remove themselves one second after spawning.
		Destroy(gameObject,1);
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}
}
