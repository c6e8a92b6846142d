using System;
using UnityEngine;

[Serializable]
public class hold : MonoBehaviour
{
    public GameObject PickedObj;
    // Use this for initialization
	public virtual void  Start (){
		PickedObj = null;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	/// <summary>
	/// PickedObj is null after Start and must be assigned before this call. true attaches and false
	/// releases, via receivers up the hierarchy.
	/// </summary>
	public virtual void collideTrue(bool st){
		if (st == true) {
			PickedObj.SendMessageUpwards ("AttachedToPicker", true);
		} else if(st == false) {
			PickedObj.SendMessageUpwards ("RemoveFromPicker", true);
		}
	}
}
