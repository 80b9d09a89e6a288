/*
 * Listens for spoken commands through SpeechRecognition and makes the penguin react. As a
 * registered listener it receives recognizer callbacks, keeping the last results or error text and
 * tinting the camera background by recognizer state. Each frame Update checks the recognized
 * command words and sets the animator parameter on ChracterControlerScript's static Animator along
 * with a static flag that ChracterControlerScript reads. On the first hit it also plays a sound,
 * hides the usual buttons and records a deadline. Timer clears the fN flags after those deadlines,
 * which lets the sound and button hiding happen again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class SpeechRecognitionExample : MonoBehaviour, ISpeechRecognitionListener
{
	public static bool CheckJump;
	public static bool CheckDancing;
	public static bool CheckSingPinguin;
	public static bool CheckHello;
	public static bool CheckMoney;
	public static bool JumpPinguin;
	public static bool GoodbayPinguin;
	public static bool ColaPinguin;
	public static bool checksound;
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
	public AudioSource cola;
	public AudioSource coin;
	public AudioSource jump;
	public AudioSource dance;
	/// <summary>
	/// One-shot guards per command: while set, a repeated command still sets its animation flag but
	/// does not replay the sound or reset the deadline. Timer clears them.
	/// </summary>
	public static bool f1;
	public static bool f2;
	public static bool f3;
	public static bool f4;
	public static bool f5;
	public static bool f6;
	public static bool f7;
	public float rate1;
	public float rate2;
	public float rate3;
	public float rate4;
	public float rate5;
	public float rate6;
	public float rate7;
	/// <summary>
	/// Deadlines read by Timer, each rateN plus Time.time when the command was first handled.
	/// </summary>
	public static float tim1;
	public static float tim2;
	public static float tim3;
	public static float tim4;
	public static float tim5;
	public static float tim6;
	public static float tim7;
	/// <summary>
	/// Drawn fresh for DANCING and SING; an exact 0 picks neither branch.
	/// </summary>
	public float range;
	public GameObject VisibleButtons;
	public GameObject InvisibleButtons;

	private GUIStyle fontStyle = new GUIStyle();

	private string lastResults = string.Empty;

	private Rect touchZone = new Rect(0f,0f,0f,0f);
	/// <summary>
	/// Starts as Unknown, which no screen reports, so the first Update builds the zone.
	/// </summary>
	private ScreenOrientation currentOrientation = ScreenOrientation.Unknown;
    
    
	public void OnBeginningOfSpeech()
	{
        
	}

	public void OnBufferReceived(byte[] buffer)
	{

	}

	public void OnEndOfSpeech()
	{

	}

	public void OnError(int error, string errorMessage)
	{
		lastResults = errorMessage;
	}

	public void OnEvent(int eventType, Dictionary<string, string> bundle)
	{

	}

	public void OnPartialResults(Dictionary<string, string> partialResults)
	{
        
	}

	public void OnReadyForSpeech(Dictionary<string, string> bundle)
	{

	}

	/// <summary>
	/// Joins all results with a trailing separator, so ["hi", "hello"] becomes "hi, hello, ".
	/// </summary>
	public void OnResults(string[] results)
	{
		StringBuilder builder = new StringBuilder();
		foreach(string r in results)
		{
			builder.Append(r);
			builder.Append(", ");
		}
		lastResults = builder.ToString();
	}

	public void OnRmsChanged(float rmsdB)
	{

	}

	/// <summary>
	/// Other states leave the background color unchanged.
	/// </summary>
	public void OnChangeState(SpeechRecognition.State newState)
	{
		if(newState == SpeechRecognition.State.Ready )
		{
			Camera.main.backgroundColor = Color.red;
		}
		else if(newState == SpeechRecognition.State.Initializing)
		{
			Camera.main.backgroundColor = Color.blue;
		}
		else if(newState == SpeechRecognition.State.SpeechDetected)
		{
			Camera.main.backgroundColor = Color.yellow;
		}
		else if(newState == SpeechRecognition.State.Speaking)
		{
			Camera.main.backgroundColor = new Color(1.0f,0.5f,0f);
		}
		else if(newState == SpeechRecognition.State.Processing)
		{
			Camera.main.backgroundColor = Color.green;
		}
	}
	
	// Use this for initialization
	void Start () {
	    fontStyle.fontSize = 16;
		fontStyle.alignment = TextAnchor.MiddleCenter;
		// Registering here is what routes the callbacks above to this object.
		SpeechRecognition.AddSpeechRecognitionListeren(this);
        
		//set part of the screen to trigger listening. 
		SpeechRecognition.SetTouchToListenZone(touchZone, true);	
	}
	
	// Update is called once per frame
	void Update () {

		if (SpeechRecognition.CommandRecognized("HELLO")) 
		{
			// Needs ChracterControlerScript's Start to have run first, since anim is null until
			// then.
			ChracterControlerScript.anim.SetBool ("HelloPinguin", true);
			CheckHello = true;
			if (f5 == false) {
				audio3.Play ();
				f5 = true;
				tim5 = rate5 + Time.time;
				VisibleButtons.SetActive (false);
				InvisibleButtons.SetActive (true);
			}
		}

		if (SpeechRecognition.CommandRecognized("DANCING")) 
		{
			range = Random.Range(-1.0f, 1.0f);
			if(range > 0)
			{
				ChracterControlerScript.anim.SetBool ("DancePinguin", true);
				CheckDancing = true;
				if (f2 == false) {
					
					dance.Play ();
					f2 = true;
					tim2 = rate2 + Time.time;
					VisibleButtons.SetActive (false);
					InvisibleButtons.SetActive (true);
				}
			}

			// Shares f6 and tim6 with the SING money branch, so one money reaction blocks the
			// other's sound until Timer clears it.
			if(range < 0)
			{
				ChracterControlerScript.anim.SetBool ("MoneyPinguin", true);
				CheckMoney = true;
				if (f6 == false) {
					coin.Play ();
					f6 = true;
					tim6 = rate6 + Time.time;
					VisibleButtons.SetActive (false);
					InvisibleButtons.SetActive (true);
				}
			}
		}

		if (SpeechRecognition.CommandRecognized("SING")) 
		{
			range = Random.Range(-1.0f, 1.0f);

			// SING uses the opposite signs from DANCING: a negative draw sings and a positive one
			// gives money.
			if(range < 0)
			{
				ChracterControlerScript.anim.SetBool ("CheckSingPinguin", true);
				CheckSingPinguin = true;
				if (f3 == false) {
					audio1.Play ();
					f3 = true;
					tim3 = rate3 + Time.time;
					VisibleButtons.SetActive (false);
					InvisibleButtons.SetActive (true);
				}
			}
			if(range > 0)
			{
				ChracterControlerScript.anim.SetBool ("MoneyPinguin", true);
				CheckMoney = true;
				if (f6 == false) {
					coin.Play ();
					f6 = true;
					tim6 = rate6 + Time.time;
					VisibleButtons.SetActive (false);
					InvisibleButtons.SetActive (true);
				}
			}
		}

		if (SpeechRecognition.CommandRecognized("GOODBYE")) 
		{
			ChracterControlerScript.anim.SetBool ("GoodbayPinguin", true);
			GoodbayPinguin = true;
			if (f7 == false) {
				audio2.Play ();
				f7 = true;
				tim7 = rate7 + Time.time;
				VisibleButtons.SetActive (false);
				InvisibleButtons.SetActive (true);
			}
		}
		
		if (SpeechRecognition.CommandRecognized("JUMP")) 
		{
			ChracterControlerScript.anim.SetBool ("JumpPinguin", true);
			JumpPinguin = true;
			if (f4 == false) {
				jump.Play ();
				f4 = true;
				tim4 = rate4 + Time.time;
				VisibleButtons.SetActive (false);
				InvisibleButtons.SetActive (true);
			}
		}

		if (SpeechRecognition.CommandRecognized("COLA")) 
		{
			ChracterControlerScript.anim.SetBool ("ColaPinguin", true);
			ColaPinguin = true;
			if (f1 == false) {
				cola.Play ();
				f1 = true;
				tim1 = rate1 + Time.time;
				VisibleButtons.SetActive (false);
				InvisibleButtons.SetActive (true);
			}
		}

		// Rebuilt on the first frame and after each rotation so the zone tracks the new screen
		// size.
		if(currentOrientation != Screen.orientation)
		{
			currentOrientation = Screen.orientation;
			// A full-width band a quarter of the height tall, offset a quarter down: a 1080 by
			// 1920 screen gives Rect(0, 480, 1080, 480).
			touchZone = new Rect(0f, Screen.height/4f, Screen.width, Screen.height/4f);
			SpeechRecognition.SetTouchToListenZone(touchZone, true);	
		}
	}

	void OnGUI()
	{
		// Saving and restoring GUI.enabled leaves it as it was, whatever SetTouchToListenEnabled
		// does to it.
		bool enabled = GUI.enabled;
		SpeechRecognition.SetTouchToListenEnabled(true);
		GUI.enabled = enabled;
	}
}
