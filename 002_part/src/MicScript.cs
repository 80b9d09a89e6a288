/*
 * Turns a two-texture touch button into the penguin action picked by the inspector bools: on
 * release it may start dance, sing, money, cola or jump animations with sounds, open a web page,
 * or open the info window. Each animated action sets a static busy flag and a static deadline,
 * hides the usual buttons, and is ignored while busy. Timer later clears the flag and shows the
 * buttons again, while ChracterControlerScript reads the static dance, sing, cola, jump and money
 * flags.
 */
using UnityEngine;

public class MicScript : MonoBehaviour
{
	public GUITexture Button1;
	public GUITexture Button2;
	public static bool  dance;
	public static bool  sing;
	public static bool  cola;
	public static bool  jump;
	public static bool  money;
	public bool Dancing;
	public bool Singing;
	public bool Colaa;
	public bool up;
	public bool facebook;
	public bool InfoPoint;
	public bool Remove;
	public GameObject Info_Window;
	public Light lights;
	public GameObject Player;
	public AudioSource sound1;
	public AudioSource sound2;
	public AudioSource sound3;
	public AudioSource sound4;
	public AudioSource sound5;
	/// <summary>
	/// Busy flags shared by every MicScript instance, so one button's action blocks the same action
	/// on any other button until Timer clears it.
	/// </summary>
	public static bool s1;
	public static bool s2;
	public static bool s3;
	public static bool s4;
	public static bool s5;
	public float rate1;
	public float rate2;
	public float rate3;
	public float rate4;
	public float rate5;
	/// <summary>
	/// Absolute times at which Timer ends each action, set to rateN plus Time.time when it started.
	/// </summary>
	public static float time1;
	public static float time2;
	public static float time3;
	public static float time4;
	public static float time5;
	public GameObject InvisibleButtons;
	public GameObject VisibleButtons;
	public Animator anim;
	public float TimeGame;
	private float range;
	
	void Update () 
	{
		TimeGame = Time.time;

		if (Input.touchCount > 0) 
		{
			if (Button1.HitTest (Input.GetTouch (0).position)) 
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					Button1.enabled = false;
					Button2.enabled = true;
				}

				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					Button1.enabled = true;
					Button2.enabled = false;
					// Drawn once per release and shared by the Dancing and Singing branches; a
					// draw of exactly 0 starts neither choice.
					range = Random.Range(-1.0f, 1.0f);
			
					if(Dancing == true)
					{
						if(range > 0.0f) 
						{	
							if(s4 == false){
								anim.SetBool("DancePinguin", true);
								dance = Dancing;
								sound4.Play ();
								s4 = true;
								VisibleButtons.SetActive (false);
								InvisibleButtons.SetActive (true);
								time4 = 0;
								// With rate4 of 3 and a release at 10 s, Timer restores the
								// buttons just after 13 s.
								time4 = rate4 + Time.time;
							}
						}

						// Money is reachable from both Dancing and Singing but shares s5 and
						// time5, so only one money reaction runs at a time, whichever button chose
						// it.
						if(range < 0.0f)
						{
							if(s5 == false){
								anim.SetBool("MoneyPinguin", true);
								money = true;
								sound5.Play ();
								s5 = true;
								VisibleButtons.SetActive (false);
								InvisibleButtons.SetActive (true);
								time5 = 0;
								time5 = rate5 + Time.time;
							}
						}
					}

					if (Singing == true) 
					{
						if (range > 0.0f)
						{	
							if(s1 == false)
							{	
								anim.SetBool("CheckSingPinguin", true);
								sing = Singing;
								sound1.Play ();
								s1 = true;
								VisibleButtons.SetActive (false);
								InvisibleButtons.SetActive (true);
								time1 = 0;
								time1 = rate1 + Time.time;
							}
						}
						if(range < 0.0f)
						{
							if(s5 == false){
								anim.SetBool("MoneyPinguin", true);
								money = true;
								sound5.Play ();
								s5 = true;
								VisibleButtons.SetActive (false);
								InvisibleButtons.SetActive (true);
								time5 = 0;
								time5 = rate5 + Time.time;
							}
						}
					}


					if(Colaa == true)
					{					
						if(s2 == false){
							anim.SetBool("ColaPinguin", true);
							cola = Colaa;
							sound2.Play ();
							s2 = true;
							VisibleButtons.SetActive (false);
							InvisibleButtons.SetActive (true);
							time2 = 0;
							time2 = rate2 + Time.time;
						}
					}

					if (up == true) 
					{
						if(s3 == false){
							anim.SetBool("JumpPinguin", true);
							jump = up;
							sound3.Play ();
							s3 = true;
							VisibleButtons.SetActive (false);
							InvisibleButtons.SetActive (true);
							time3 = 0;
							time3 = rate3 + Time.time;
						}
					}
						
					if (facebook == true) 
					{
						Application.OpenURL("https://social.example/game-page");
					}

					// Dims the scene and hides the player while the window is open; ButtonExit
					// reverses each of these steps.
					if (InfoPoint == true) 
					{
						Player.GetComponent<SpriteRenderer> ().enabled = false;
						lights.intensity = 0.35f;
						Info_Window.SetActive(true);
						VisibleButtons.SetActive (false);
						InvisibleButtons.SetActive (true);
					}
				}
			}
		}
	}
}
