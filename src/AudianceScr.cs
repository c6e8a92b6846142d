/*
 * A person the rocket's picker can carry, driven by the RocketHandler's picking and picked flags:
 * it hangs one unit below the picker while carried, falls when released, and adds a point when it
 * lands on the saftybase or loses one when killed. Leaving the picker clears both rocket flags
 * half a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AudianceScr : MonoBehaviour
{
	public GameObject pickerPos;
	public GameObject Rocket;
	private bool  checkingCollision;
	private bool  pic;
	private bool  Drop;
	private bool  attachingST;
	public GameObject Blood;
	public AudioClip Pickingsound;
	
	// Use this for initialization
	public void  Start ()
	{ 
		pickerPos = GameObject.FindGameObjectWithTag("picker");
		Rocket = GameObject.FindGameObjectWithTag("rocket");
		attachingST = false;
		Drop = false;
	}

	// Update is called once per frame
	public void  Update ()
	{

		// This runs on each frame while the person is inside the picker and the rocket holds
		// picked, so StartCoroutine is called on every such frame. The person is snapped with x on
		// the picker and y one unit below it.
		if (checkingCollision && ((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).picked)
		{ 
			StartCoroutine(AttachedToPicker(true));
			Vector3 pos = gameObject.transform.position;
			pos.x = pickerPos.transform.position.x;
			gameObject.transform.position = pos;
			pos = gameObject.transform.position;
			pos.y = pickerPos.transform.position.y - 1;
			gameObject.transform.position = pos;
			pic = true;
		}
		else if (!((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).picked && pic == true)
		{
			pic = false;
			RemoveFromPicker(true);
		}
			
		// gravityScale is reapplied every frame while Drop is set, because AttachedToPicker sets
		// it to zero.
		if (Drop == true)
			rigidbody2D.gravityScale = 1;
	}

	public IEnumerator  AttachedToPicker ( bool st   )   {
	
		if (st == true) {
		Drop = false;
		rigidbody2D.gravityScale = 0;
		gameObject.transform.parent = pickerPos.transform;
		// attachingST turns true only after 1.2 seconds of carrying, so hits in the first 1.2
		// seconds after pickup fall to the later branches of OnTriggerEnter2D.
		yield return new WaitForSeconds(1.2f);
		attachingST = true;
		}
		
	}

	public void  RemoveFromPicker ( bool st   )   {
	
		if (st == true) {
		Drop = true;
		attachingST = false;
		gameObject.transform.parent = null;
		// Stopping coroutines cancels a pending AttachedToPicker, so attachingST cannot turn true
		// after the release.
		StopAllCoroutines();
		// As a trigger, the released person passes through colliders and reports contacts only
		// through OnTriggerEnter2D.
		if (gameObject.collider2D.isTrigger == false)
				gameObject.collider2D.isTrigger = true;
		}	
	}
	
	public void  OnTriggerEnter2D ( Collider2D col   )   {
	
			if (col.gameObject.tag == "picker") {
				checkingCollision = true;
				(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).picking= true;
			}
			
			if ((Drop == true)) {
				if (col.gameObject.tag == "soilder" || col.gameObject.tag == "buildings" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance" ) {
				Instantiate(Blood,transform.position,Quaternion.identity);
					(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).subPosScore();
					if (PlayerPrefs.GetInt("vol") == 1) {				
						audio.clip = Pickingsound;
						audio.volume = 1;
						audio.loop = false;
									// PlayClipAtPoint plays from a temporary object, so the sound
									// outlives the Destroy below.
									AudioSource.PlayClipAtPoint(audio.clip, transform.position, audio.volume);
					}
				Destroy(gameObject);
				}
				else if (col.gameObject.tag == "saftybase") {
											Drop = false;
											LandingST();						
				}
			}
			else if (attachingST == true) {
				// PickDown clears picked when it is set, which frees the picker as the carried
				// person dies.
				if (col.gameObject.tag == "soilder" || col.gameObject.tag == "buildings" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {
				Instantiate(Blood,transform.position,Quaternion.identity);
					(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).PickDown();
					(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).picking = false;
					if (PlayerPrefs.GetInt("vol") == 1) {				
						audio.clip = Pickingsound;
						audio.volume = 1;
						audio.loop = false;
									AudioSource.PlayClipAtPoint(audio.clip, transform.position, audio.volume);
					}
					(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).subPosScore();
				Destroy(gameObject);
				}
			}
			else if (col.gameObject.tag == "soilder" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {
					Instantiate(Blood,transform.position,Quaternion.identity);
					if (PlayerPrefs.GetInt("vol") == 1) {				
						audio.clip = Pickingsound;
						audio.volume = 1;
						audio.loop = false;
									AudioSource.PlayClipAtPoint(audio.clip, transform.position, audio.volume);
					}
				(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).subPosScore();
				Destroy(gameObject);
				}
			else if (col.gameObject.tag == "Bomb") {
											Dead(true);
			}
	}

	public IEnumerator  OnTriggerExit2D ( Collider2D col   )   {
		
			if (col.gameObject.tag == "picker") {
				checkingCollision = false;
				// The rocket's picking and picked are cleared half a second later.
				yield return new WaitForSeconds(0.5f);
				((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).picking = false;
				((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).picked = false;
			}
	}
	
	public void  LandingST ()   {
	(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).addPosScore();
	}

	public void  Dead ( bool st   )   {
	if (st == true) {
		Instantiate(Blood,transform.position,Quaternion.identity);
		(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).subPosScore();	
		Destroy(gameObject);
		}
	}
}
