/*
 * Makes an alien that the rocket's picker can carry and drop. Update polls the picked flag on the
 * rocket's RocketHandler while the alien overlaps the "picker" trigger, pins the alien under the
 * picker and parents it there; once picked clears, RemoveFromPicker unparents it and turns on
 * gravity. OnTriggerEnter2D chooses an outcome by state (falling, carried or resting), where
 * hitting soldiers, other aliens or the audience, and buildings unless resting, spawns AlienBlood,
 * adds score and destroys the alien.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class alien : MonoBehaviour
{
    public GameObject pickerPos;

	public GameObject Rocket;

	/// <summary>
	/// True between entering and leaving the "picker" trigger; Update only holds the alien while
	/// this is set.
	/// </summary>
	bool checkingCollision = false;

	/// <summary>
	/// Remembers that the alien was held, so the release in Update runs once when picked turns
	/// false.
	/// </summary>
	bool pic = false;

	bool Drop = false;

	/// <summary>
	/// Set 1.2 seconds after attaching; it selects the carried branch in OnTriggerEnter2D.
	/// </summary>
	bool attachingST = false;

	public GameObject AlienBlood;


	// Use this for initialization
	public virtual void  Start (){
		pickerPos = GameObject.FindGameObjectWithTag ("picker");
		Rocket = GameObject.FindGameObjectWithTag ("rocket");
		
		attachingST = false;
		Drop = false;
		
	}
	
	
	// Update is called once per frame
	public virtual void  Update (){
		if ((checkingCollision && ((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picked == true)) {
			StartCoroutine(AttachedToPicker(true));;
				
			// Pins the alien one unit below the picker: a picker at (3, 5) puts the alien at (3,
			// 4).
			Vector3 pos = gameObject.transform.position;
			pos.x = pickerPos.transform.position.x;
			gameObject.transform.position = pos;
			pos = gameObject.transform.position;
			pos.y = (pickerPos.transform.position.y - 1);
			gameObject.transform.position = pos;
			
			pic = true;
		} else if(((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picked == false && pic == true) {
			pic = false;
			RemoveFromPicker(true);
		}
		
		// Drop stays true after release, so gravity is reapplied every frame.
		if(Drop == true) {
			rigidbody2D.gravityScale = 1;
		}
	}
	
	
	public virtual IEnumerator AttachedToPicker(bool st)
	{
		if(st == true) {
			Drop = false;
			rigidbody2D.gravityScale = 0;
			gameObject.transform.parent = pickerPos.transform;
			yield return new WaitForSeconds(1.2f);
			attachingST = true;
		}
	}
	
	public virtual void RemoveFromPicker(bool st)
	{
		if(st == true) {
			Drop = true;
			attachingST = false;
			gameObject.transform.parent = null;
			// Ends a pending AttachedToPicker wait so attachingST is not set after the release.
			StopAllCoroutines();
			if(gameObject.collider2D.isTrigger == false) {
				gameObject.collider2D.isTrigger = true;
			}
		
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D col) {
		
		if(col.gameObject.tag == "picker") {
			
			checkingCollision = true;
			((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picking = true;
		}

		
		
		if(Drop == true) {
	
			if(col.gameObject.tag == "soilder" || col.gameObject.tag == "buildings" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {
				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).addPosScore ();

				Instantiate(AlienBlood,transform.position,Quaternion.identity);

				Destroy (gameObject);
			}

		} else if(attachingST == true) {
	
			if(col.gameObject.tag == "soilder" || col.gameObject.tag == "buildings" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {

				Instantiate(AlienBlood,transform.position,Quaternion.identity);

				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).PickDown();

				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).addPosScore();

				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picking = false;

				Destroy (gameObject);
			}
		} else {
			// A resting alien ignores buildings, unlike the falling and carried cases.
			if(col.gameObject.tag == "soilder" || col.gameObject.tag == "alien" || col.gameObject.tag == "audiance") {

				Instantiate(AlienBlood,transform.position,Quaternion.identity);
				((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).addPosScore ();
				Destroy (gameObject);
			} else if (col.gameObject.tag == "saftybase") {
				LandingST ();
			}else if (col.gameObject.tag == "Bomb") {
				Dead(true);

			}
		}
	}

	public virtual IEnumerator OnTriggerExit2D(Collider2D col) {
		
		if(col.gameObject.tag == "picker") {

			checkingCollision = false;



			// The rocket's flags are cleared half a second after leaving the picker, not at once.
			yield return new WaitForSeconds(0.5f);
			((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picking = false;
			((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).picked = false;
			
		}
	}


	public virtual void LandingST (){

	}

	
	public virtual void Dead(bool st) {
		if (st == true) {
			Instantiate(AlienBlood,transform.position,Quaternion.identity);
			
			((RocketHandler)Rocket.GetComponentInChildren(typeof(RocketHandler))).addPosScore ();
			
			Destroy (gameObject);
		}
	}
}
