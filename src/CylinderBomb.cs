/*
 * An alien bomb the rocket's picker can carry, with the same attach, release and fall logic as the
 * person script, but it blows up instead of scoring. Start loops a siren when the vol setting is 1
 * and hides Contactor. Every blast spawns AlienBlood, switches Contactor on and destroys the bomb
 * half a second later. Soldiers, aliens or people set it off in any state, and buildings do too
 * while it falls or is carried. After the bomb leaves the picker, the rocket's picking flag is
 * cleared two seconds later, while picked is left as it is.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CylinderBomb : MonoBehaviour
{
	public GameObject pickerPos;
	public GameObject Rocket;
	private bool  checkingCollision;
	private bool  pic;
	private bool  Drop;
	private bool  attachingST;
	public GameObject AlienBlood;
	public GameObject Contactor;
	public AudioClip alienblastsound;
	public AudioClip alienShipSiren;

	// Use this for initialization
	public void  Start ()
	{ 
		// At volume 0.3 the looping siren stays quieter than the 0.7 blast sound that later
		// replaces it on the same AudioSource.
		if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = alienShipSiren;
					audio.volume = 0.3f;
					audio.loop = true;
								audio.Play();
			}
		
	
		Contactor.active = false;
		pickerPos = GameObject.FindGameObjectWithTag("picker");
		Rocket = GameObject.FindGameObjectWithTag("rocket");
		attachingST = false;
		Drop = false;
	}

	// Update is called once per frame
	public void  Update ()
	{

		// While the bomb is inside the picker and the rocket holds picked, it is parented to the
		// picker and snapped with x on the picker and y one unit below it.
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
			
		// Gravity is reapplied each frame while the bomb falls, because AttachedToPicker sets it
		// to zero.
		if (Drop == true)
			rigidbody2D.gravityScale = 1;
	}

	public IEnumerator  AttachedToPicker ( bool st   )   {
	
		if (st == true) {
		Drop = false;
		rigidbody2D.gravityScale = 0;
		gameObject.transform.parent = pickerPos.transform;
		yield return new WaitForSeconds(1.2f);
		attachingST = true;
		}
		
	}

	public void  RemoveFromPicker ( bool st   )   {
	
		if (st == true) {
		Drop = true;
		attachingST = false;
		gameObject.transform.parent = null;
		// This cancels a pending AttachedToPicker, so a released bomb is not marked as attached
		// 1.2 seconds later.
		StopAllCoroutines();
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
				Instantiate(AlienBlood,transform.position,Quaternion.identity);
					if (Contactor.active == false)
						Contactor.active = true;
							if (PlayerPrefs.GetInt("vol") == 1) {				
							audio.clip = alienblastsound;
							audio.volume = 0.7f;
							audio.loop = false;
										audio.Play();
						}
				// The half-second delay keeps the object, and the blast sound started on its own
				// AudioSource, alive briefly before removal.
				Destroy(gameObject,0.5f);
				}
			}
			else if (attachingST == true) {
				if (col.gameObject.tag == "soilder" || col.gameObject.tag == "buildings" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance" ) {
					Instantiate(AlienBlood,transform.position,Quaternion.identity);
						if (Contactor.active == false)
							Contactor.active = true;
								if (PlayerPrefs.GetInt("vol") == 1) {				
								audio.clip = alienblastsound;
								audio.volume = 0.7f;
								audio.loop = false;
											audio.Play();
							}
					Destroy(gameObject,0.5f);
					(((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler))))).PickDown();
				}
			}
			else if (col.gameObject.tag == "soilder" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance" ) {
				Instantiate(AlienBlood,transform.position,Quaternion.identity);
					if (Contactor.active == false)
						Contactor.active = true;
							if (PlayerPrefs.GetInt("vol") == 1) {				
							audio.clip = alienblastsound;
							audio.volume = 0.7f;
							audio.loop = false;
										audio.Play();
						}
				Destroy(gameObject,0.5f);
				}
			else if (col.gameObject.tag == "saftybase") {
				LandingST();				
			}
	}

	public IEnumerator  OnTriggerExit2D ( Collider2D col   )   {
		
			if (col.gameObject.tag == "picker") {
				checkingCollision = false;
				// The rocket's picking is cleared two seconds later.
				yield return new WaitForSeconds(2f);
				((RocketHandler)(Rocket.GetComponentInChildren(typeof(RocketHandler)))).picking = false;			}
	}

	public void  LandingST ()   {

	}

	public void  Dead ( bool st   )   {
	if (st == true) {
		Instantiate(AlienBlood,transform.position,Quaternion.identity);
			if (Contactor.active == false)
				Contactor.active = true;
			Destroy(gameObject,0.5f);
		}
	}
}
