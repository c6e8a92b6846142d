/*
 * Spawns one of two cloud prefabs at InitPoint whenever initClowd is called.
 */
using UnityEngine;

[System.Serializable]
public class ClowdsThrower : MonoBehaviour
{
	public GameObject clowds1;
	public GameObject clowds2;
	public Transform InitPoint;
	public Transform ExitPoint;
	private	int rand;
	private GameObject obj;


	// Use this for initialization
	public void  Start (){
		
	}
	
	// Update is called once per frame
	public void  Update (){
		
	
	}
	
	public void  initClowd ()   {
	// Integer Range gives 1 to 5, so clowds1 comes on 4 or 5, two times in five.
	rand = UnityEngine.Random.Range(1,6);
	if (rand > 3 ) {
		obj = clowds1;
	}
	else {
		obj = clowds2;
	}
	Instantiate(obj,InitPoint.transform.position,Quaternion.identity);
	}
}
