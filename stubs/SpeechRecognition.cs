// Replacement for the speech-recognition plugin, with PhoneRecogniser standing in for the phone's
// recogniser: what it hears is what the start's `say` line types.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Listener of the typed kind: states as SpeechRecognition.State, results as string[].
/// </summary>
public interface ISpeechRecognitionListener
{
	void OnBeginningOfSpeech();
	void OnBufferReceived(byte[] buffer);
	void OnEndOfSpeech();
	void OnError(int error, string errorMessage);
	void OnEvent(int eventType, Dictionary<string, string> bundle);
	void OnPartialResults(Dictionary<string, string> partialResults);
	void OnReadyForSpeech(Dictionary<string, string> bundle);
	void OnResults(string[] results);
	void OnRmsChanged(float rmsdB);
	void OnChangeState(SpeechRecognition.State newState);
}

/// <summary>
/// Listener of the Js kind: states as the int constants, results as one string with a newline
/// between alternatives.
/// </summary>
public interface ISpeechRecognitionListenerJs
{
	void OnBeginningOfSpeech();
	void OnBufferReceived(string buffer);
	void OnEndOfSpeech();
	void OnError(int error, string errorMessage);
	void OnEvent(int eventType, string bundle);
	void OnPartialResults(string partialResults);
	void OnReadyForSpeech(string bundle);
	void OnResults(string results);
	void OnRmsChanged(float rmsdB);
	void OnChangeState(int newState);
}

/// <summary>
/// Stand-in for the phone's recogniser: holds what it last heard until the plugin takes it.
/// </summary>
public static class PhoneRecogniser
{
	static string heard;

	public static void Hear(string words)
	{
		heard = words;
	}

	internal static string Take()
	{
		string words = heard;
		heard = null;
		return words;
	}
}

/// <summary>
/// The plugin, on an object of the scene: a touch that begins in the listen zone starts a listen,
/// and what the recogniser hears during it goes to every listener.
/// </summary>
public class SpeechRecognition : MonoBehaviour
{
	public enum State
	{
		Ready,
		Initializing,
		SpeechDetected,
		Speaking,
		Processing
	}

	public const int NOT_INITIALIZED = 0;
	public const int IDLE = 1;
	public const int LISTENING_TO_SOUND = 2;
	public const int LISTINING_TO_SPEECH_INIT = 3;
	public const int LISTENING_TO_SPEECH = 4;
	const int ERROR_SPEECH_TIMEOUT = 6;

	static SpeechRecognition plugin;
	List<ISpeechRecognitionListener> listeners = new List<ISpeechRecognitionListener>();
	List<ISpeechRecognitionListenerJs> listenersJs = new List<ISpeechRecognitionListenerJs>();
	Rect zone;
	bool touchToListen;
	bool listening;
	string[] results = new string[0];
	int resultFrame = -2;

	void OnEnable()
	{
		plugin = this;
	}

	public static void AddSpeechRecognitionListeren(ISpeechRecognitionListener listener)
	{
		plugin.listeners.Add(listener);
		listener.OnChangeState(State.Ready);
	}

	public static void AddSpeechRecognitionListerenJs(ISpeechRecognitionListenerJs listener)
	{
		plugin.listenersJs.Add(listener);
		listener.OnChangeState(NOT_INITIALIZED);
	}

	public static void SetTouchToListenZone(Rect zone, bool enabled)
	{
		plugin.zone = zone;
		plugin.touchToListen = enabled;
	}

	public static void SetTouchToListenEnabled(bool enabled)
	{
		plugin.touchToListen = enabled;
	}

	/// <summary>
	/// True in the one frame after a result that holds the command as a whole word, in any case.
	/// </summary>
	public static bool CommandRecognized(string command)
	{
		if (Time.frameCount != plugin.resultFrame + 1)
		{
			return false;
		}
		foreach (string result in plugin.results)
		{
			foreach (string word in result.Split(' ', ',', '.', '!', '?'))
			{
				if (string.Equals(word, command, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
		}
		return false;
	}

	void Update()
	{
		string heard = PhoneRecogniser.Take();
		if (!listening)
		{
			if (touchToListen && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && zone.Contains(Input.GetTouch(0).position))
			{
				listening = true;
				Tell(IDLE);
			}
			return;
		}
		if (heard == null)
		{
			return;
		}
		listening = false;
		if (heard.Trim().Length == 0)
		{
			foreach (ISpeechRecognitionListener listener in listeners)
			{
				listener.OnError(ERROR_SPEECH_TIMEOUT, "No speech input");
			}
			foreach (ISpeechRecognitionListenerJs listener in listenersJs)
			{
				listener.OnError(ERROR_SPEECH_TIMEOUT, "No speech input");
			}
			Tell(NOT_INITIALIZED);
			return;
		}
		Tell(LISTENING_TO_SOUND);
		Tell(LISTINING_TO_SPEECH_INIT);
		Tell(LISTENING_TO_SPEECH);
		results = new[] { heard.Trim() };
		resultFrame = Time.frameCount;
		foreach (ISpeechRecognitionListener listener in listeners)
		{
			listener.OnResults(results);
		}
		foreach (ISpeechRecognitionListenerJs listener in listenersJs)
		{
			listener.OnResults(string.Join("\n", results));
		}
		Tell(NOT_INITIALIZED);
	}

	/// <summary>
	/// Tells every listener the new state, numbered alike for both kinds.
	/// </summary>
	void Tell(int state)
	{
		foreach (ISpeechRecognitionListener listener in listeners)
		{
			listener.OnChangeState((State)state);
		}
		foreach (ISpeechRecognitionListenerJs listener in listenersJs)
		{
			listener.OnChangeState(state);
		}
	}
}
