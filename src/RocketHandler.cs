/*
 * Rocket controller holding the state the other scripts share: the button flags set by UI
 * controls, the picked and picking flags that carried objects read and write, and the coin, PosScr
 * and total scores. FixedUpdate turns the button flags into vertical velocity, adds forward speed
 * while moving, and drives the animator. Once Break sets Breaking, only the Break animation is
 * set. PickDown toggles picked, and showEndUI combines the scores for the end screen.
 */
using UnityEngine;

[System.Serializable]
public class RocketHandler : MonoBehaviour
{

	
	public float speed;
	public bool ButtonUpPressed;
	public bool ButtonDownPressed;
	public Animator RocketAnim;
	public GameObject RocketModel;
	public float speed2;
	public float MoveSpeed;
	public bool moving;
	public bool picked;
	public GameObject Bone7;
	public bool picking;
	public bool connecting;
	public bool  Breaking;
	public int coins;
	public GameObject CoinScore;
	public int PosScr;
	public AudioClip Blastsound;
	public AudioClip pointsound;
	public AudioClip splattersound;
	public int totalscore;
	public GameObject totalSCR;
	public GameObject EndUI;
	public  string lvlName;
	public GameObject PosScrObj;
	
	// Use this for initialization
	public void  Start () {
		EndUI.SetActive(false);
		coins = 0;
		PosScr = 0;
		Breaking = false;
		picking = false;
		ButtonUpPressed = false;
		ButtonDownPressed = false;
		Bone7 = GameObject.FindGameObjectWithTag("picker");
		RocketAnim = (Animator)(RocketModel.GetComponent(typeof(Animator)));
				
	}
	
	public void  FixedUpdate ()
	{
		
		if (Breaking == false) {
			 // Up wins when both buttons are held. Velocity builds up on each step: with speed 0.5
			 // and a y velocity of 1, the next step gives 1.5.
			 if (ButtonUpPressed == true) {
				RocketAnim.SetBool("Upper",true);
				rigidbody2D.velocity = new Vector2(0,rigidbody2D.velocity.y + speed);
			 }
			 else if (ButtonDownPressed == true) {
			 	RocketAnim.SetBool("Down",true);
				rigidbody2D.velocity = new Vector2(0,rigidbody2D.velocity.y - speed2);
			 }
			 else if (ButtonUpPressed !=true  || ButtonDownPressed != true) {
			 	RocketAnim.SetBool("Upper",false);
				RocketAnim.SetBool("Down",false);
				rigidbody2D.velocity =  new Vector2(0,0);
			 }

				
				// The x velocity was just reset to 0 above, so while moving the rocket goes forward at
				// MoveSpeed, the same each physics step.
				if (moving == true) {
					rocketMove();
				}
				
				if (picked == true) {
					RocketAnim.SetBool("pick" ,true );
				}
				else if (picked == false){
						RocketAnim.SetBool("pick" ,false );		
					}	
		}

		// While Breaking, movement is no longer set, so the rocket keeps whatever velocity physics
		// gives it.
		if (Breaking == true ) {
		RocketAnim.SetBool("Break",true);
		}
	}

	public void  ButtonUpStatus ( bool  st   )   {
		if (st == true) {
			ButtonUpPressed = true;
		}
		else {
			ButtonUpPressed = false;
		}
	}
	
	public void  ButtonDownStatus ( bool  st   )   {
		if (st == true) {
			ButtonDownPressed = true;
		}
		else {
			ButtonDownPressed = false;
		}
	}
	
	public void  rocketMove ()   {
	rigidbody2D.velocity = rigidbody2D.velocity + new Vector2 (MoveSpeed,rigidbody2D.velocity.y*0);
	}

	public void  PickDown ()   {
		// The picker goes down only when its animator is in neither pickerdown nor pickup, and
		// picked becomes true only if a touching carryable object has set picking.
		if (picked == false){
			if (RocketAnim.GetCurrentAnimatorStateInfo(0).IsName("pickerdown") == false)
			{
				if (RocketAnim.GetCurrentAnimatorStateInfo(0).IsName("pickup") == false )
				{
				RocketAnim.SetTrigger("PickerDown");
					if (picking == true)
					{
						picked = true;
					}
					
				}
			}
		}
		else if ( picked == true) {
			picked = false;
		}
	}

	public void  Break ()   {
		if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = Blastsound;
					audio.volume = 0.7f;
					audio.loop = false;
								audio.Play();
			}
		Breaking = true;
		EndUI.SetActive(true);
		showEndUI();
		}
	
	public void  addCoin ()   {
		
		if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = pointsound;
					audio.volume = 0.7f;
					audio.loop = false;
								audio.Play();
			}
		
		coins =  coins + 100;
		(((UILabel)(CoinScore.GetComponent(typeof(UILabel)))) ).text = coins.ToString();
	}
	
	public void  addPosScore ()   {
		PosScr++;
		if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = splattersound;
					audio.volume = 0.7f;
					audio.loop = false;
								audio.Play();
			}
		
		(((UILabel)(PosScrObj.GetComponent(typeof(UILabel)))) ).text = PosScr.ToString();
	}

	public void  subPosScore ()   {
		PosScr--;
		if (PlayerPrefs.GetInt("vol") == 1) {				
					audio.clip = splattersound;
					audio.volume = 0.7f;
					audio.loop = false;
								audio.Play();
			}
		(((UILabel)(PosScrObj.GetComponent(typeof(UILabel)))) ).text = PosScr.ToString();
	}

	public void  showEndUI ()   {
	// Each PosScr point is worth 200 and PosScr can be negative: 300 coins with PosScr 2 gives
	// 700, and with PosScr -1 gives 100.
	totalscore = coins + ( PosScr * 200  );
	(((UILabel)(totalSCR.GetComponent(typeof(UILabel)))) ).text = totalscore.ToString();
	}

	public void  BackBUttonPressed ()   {
		Application.LoadLevel (lvlName);	
	}
}
