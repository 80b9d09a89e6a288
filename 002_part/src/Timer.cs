/*
 * Ends the timed reactions started by MicScript and SpeechRecognitionExample by polling their
 * static busy flags and deadlines each frame. Once a flag is set and Time.time has passed its
 * deadline, it shows the usual buttons again, hides the other set and clears the flag, so that
 * action can play again. It keeps no timing state of its own; the deadlines come from the scripts
 * that start each action.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public GameObject VisibleButtons;
	public GameObject InvisibleButtons;
	public float Time1;
	
	void Update () 
	{
		Time1 = Time.time;

		// Strict comparison: with time1 of 13, the buttons return on the first frame after 13 s,
		// not at exactly 13.
		if(MicScript.time1 < Time.time && MicScript.s1 == true)
		{
			// Every check uses this one button pair, so whichever action ends first shows the
			// buttons even if another is still running.
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			MicScript.s1 =false;
		}
		if(MicScript.time5 < Time.time && MicScript.s5 == true) //money
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			MicScript.s5 =false;
		}
		
		if(MicScript.time2 < Time.time && MicScript.s2 == true) //cola
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			MicScript.s2 =false;
		}
		
		if(MicScript.time3 < Time.time && MicScript.s3 == true) //jump
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			MicScript.s3 =false;
		}
		
		if(MicScript.time4 < Time.time && MicScript.s4 == true) //dance
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			MicScript.s4 =false;
		}
		
		if(SpeechRecognitionExample.tim1 < Time.time && SpeechRecognitionExample.f1 == true) //cola
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f1 =false;
		}
		
		if(SpeechRecognitionExample.tim2 < Time.time && SpeechRecognitionExample.f2 == true) //dancing
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f2 =false;
		}
		
		if(SpeechRecognitionExample.tim3 < Time.time && SpeechRecognitionExample.f3 == true) //sing
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f3 =false;
		}
		
		if(SpeechRecognitionExample.tim4 < Time.time && SpeechRecognitionExample.f4 == true) //jump
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f4 =false;
		}
		
		if(SpeechRecognitionExample.tim5 < Time.time && SpeechRecognitionExample.f5 == true) //hello
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f5 =false;
		}
		
		if(SpeechRecognitionExample.tim6 < Time.time && SpeechRecognitionExample.f6 == true) //money
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f6 =false;
		}
		
		if(SpeechRecognitionExample.tim7 < Time.time && SpeechRecognitionExample.f7 == true) //goodbye
		{
			VisibleButtons.SetActive(true);
			InvisibleButtons.SetActive(false);
			SpeechRecognitionExample.f7 =false;
		}
	}
}
