/*
 * Lets a tower collapse when the rocket hits it: a rocket or "rocketbg" object entering this
 * trigger turns all eight linked bodies from kinematic to physics-driven.
 */
using System;
using UnityEngine;

[Serializable]
public class tower : MonoBehaviour
{
    public Rigidbody2D tow1;
    public Rigidbody2D tow2;
    public Rigidbody2D tow3;
    public Rigidbody2D tow4;
    public Rigidbody2D tow5;
    public Rigidbody2D tow6;
    public Rigidbody2D tow7;
    public Rigidbody2D tow8;
    // Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	
	}



	public virtual void  OnTriggerEnter2D (Collider2D col){
	
		
		if(col.gameObject.tag == "rocketbg" ||col.gameObject.tag == "rocket") {
			
			
			// Once non-kinematic, each part falls under gravity and collisions; nothing here sets
			// them back.
			tow1.isKinematic = false;
			tow2.isKinematic = false;
			tow3.isKinematic = false;
			tow4.isKinematic = false;
			tow5.isKinematic = false;
			tow6.isKinematic = false;
			tow7.isKinematic = false;
			tow8.isKinematic = false;
			
			
			
			}
		
			
		}
	}
