/*
 * Shares the penguin's Animator through a static field and enables the game sound after a delay;
 * each frame it resets an animator parameter to false while its matching static flag is true.
 */
using UnityEngine;

public class ChracterControlerScript : MonoBehaviour
{
	/// <summary>
	/// Null until Start runs; SpeechRecognitionExample dereferences it when a command is heard.
	/// </summary>
	public static Animator anim ;
	public AudioSource soundGame;
	public float rate;
	
	void Start () 
	{
		anim = gameObject.GetComponent<Animator>();
		// Turns the delay into a deadline: a rate of 2 at a start time of 0.5 gives 2.5.
		rate = rate + Time.time;
	}

	void Update () 
	{	
		if (rate < Time.time) 
		{
			soundGame.enabled = true;
		}
		
		if(SpeechRecognitionExample.CheckHello == true)
		{
			anim.SetBool ("HelloPinguin", false);
		}
		
		if(SpeechRecognitionExample.CheckDancing == true || MicScript.dance == true)
		{
			anim.SetBool ("DancePinguin", false);
		}
		
		if(SpeechRecognitionExample.CheckSingPinguin == true || MicScript.sing == true)
		{
			anim.SetBool ("CheckSingPinguin", false);
		}
		
		if(SpeechRecognitionExample.CheckMoney == true || MicScript.money == true)
		{
			anim.SetBool ("MoneyPinguin", false);
		}
		
		if(SpeechRecognitionExample.JumpPinguin == true || MicScript.jump == true)
		{
			anim.SetBool ("JumpPinguin", false);
		}
		
		if(SpeechRecognitionExample.GoodbayPinguin == true)
		{
			anim.SetBool ("GoodbayPinguin", false);
		}
		
		if(SpeechRecognitionExample.ColaPinguin == true || MicScript.cola == true)
		{
			anim.SetBool ("ColaPinguin", false);
		}
	}
}
