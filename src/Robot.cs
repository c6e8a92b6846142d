/*
 * Robot reactions called by trigger scripts: GlassBreak swaps the glass object for its broken
 * version, and RoboDead sets the RoboDead bool on the Animator cached in Start.
 */
using UnityEngine;

[System.Serializable]
public class Robot : MonoBehaviour
{
	public GameObject glass;
	public GameObject BreakingGlass;
	private Animator RobotAnim;

	// Use this for initialization
	public void  Start () {
		RobotAnim = (Animator)(gameObject.GetComponent(typeof(Animator)));
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

	public void  RoboDead ()   {
	RobotAnim.SetBool("RoboDead" ,true );
	}
	
	public void  GlassBreak ()   {
	if(glass.active == true	)
		glass.active = false;
	if(BreakingGlass.active == false	)
		BreakingGlass.active = true;
	}
}
