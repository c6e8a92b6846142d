using System;
using UnityEngine;

/// <summary>
/// Adds MoveSpeed to the velocity every physics step, so speed keeps building. For example, 0.1 at
/// 50 steps/s adds 5 units/s each second.
/// </summary>
[Serializable]
public class clowdMove : MonoBehaviour
{
    public float MoveSpeed;


	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  FixedUpdate (){
		Vector2 velocity = rigidbody2D.velocity;
		velocity.x = (rigidbody2D.velocity.x + MoveSpeed);
		rigidbody2D.velocity = velocity;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D col) {
		
		if (col.gameObject.tag == "exitclowd") {
			// The 0.3 s delay lets the cloud pass into the exit trigger before it is removed.
			Destroy(gameObject,0.3f);
		}
	}
}
