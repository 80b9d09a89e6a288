using System;
using UnityEngine;

[Serializable]
public class SpeechRecognitionExampleJs : MonoBehaviour, ISpeechRecognitionListenerJs {
    private GUIStyle fontStyle = new GUIStyle();
    /// <summary>
    /// Holds the latest recognition text or error message; OnResults and OnError each overwrite it.
    /// </summary>
    private string lastResults = string.Empty;
    /// <summary>
    /// Set in Start to the second quarter of the screen height, across the full width.
    /// </summary>
    private Rect touchZone;
    /// <summary>
    /// Update compares this with Screen.orientation every frame, so a change of orientation
    /// rebuilds the touch zone.
    /// </summary>
    private ScreenOrientation currentOrientation = ScreenOrientation.Portrait;
    [NonSerialized]
    private static Vector2 relativePosition = new Vector2(1, 1);
    public void OnBeginningOfSpeech () { }
    public void OnBufferReceived (string buffer) { }
    public void OnEndOfSpeech () { }
    public void OnError (int error, string errorMessage) { lastResults = errorMessage; }
    public void OnEvent (int eventType, string bundle) { }
    public void OnPartialResults (string partialResults) { }
    public void OnReadyForSpeech (string bundle) { }
    /// <summary>
    /// Each newline becomes a comma, so "up\ndown" is stored as "up,down".
    /// </summary>
    public void OnResults (string results) { lastResults = results.Replace("\n", ","); }
    public void OnRmsChanged (float rmsdB) { }
    /// <summary>
    /// Any state not listed below leaves the background colour as it was.
    /// </summary>
    public void OnChangeState (int newState) {
        if (newState == SpeechRecognition.NOT_INITIALIZED) Camera.main.backgroundColor = Color.red;
        else if (newState == SpeechRecognition.IDLE) Camera.main.backgroundColor = Color.blue;
        else if (newState == SpeechRecognition.LISTENING_TO_SOUND) Camera.main.backgroundColor = Color.yellow;
        else if (newState == SpeechRecognition.LISTINING_TO_SPEECH_INIT) Camera.main.backgroundColor = new Color(1f, 0.5f, 0); 
        else if (newState == SpeechRecognition.LISTENING_TO_SPEECH) Camera.main.backgroundColor = Color.green;
    }
    public void Start () {
        fontStyle.fontSize = 16;fontStyle.alignment = TextAnchor.MiddleCenter;
        SpeechRecognition.AddSpeechRecognitionListerenJs(this);
        // On a screen 800 pixels high, the zone spans y 200 to 400.
        touchZone = new Rect(0, Screen.height / 4f, Screen.width, Screen.height / 4f);
        SpeechRecognition.SetTouchToListenZone(touchZone, true);
    }
    public void Update () {
        // UP lowers y and DOWN raises it; the clamp holds each axis at the grid edge, so UP at y 0
        // leaves y at 0.
        if (SpeechRecognition.CommandRecognized("UP")) relativePosition = new Vector2(relativePosition.x, Mathf.Clamp(relativePosition.y - 1, 0, 2));
        if (SpeechRecognition.CommandRecognized("DOWN")) relativePosition = new Vector2(relativePosition.x, Mathf.Clamp(relativePosition.y + 1, 0, 2));   
        if (SpeechRecognition.CommandRecognized("LEFT")) relativePosition = new Vector2(Mathf.Clamp(relativePosition.x - 1, 0, 2), relativePosition.y);
        if (SpeechRecognition.CommandRecognized("RIGHT")) relativePosition = new Vector2(Mathf.Clamp(relativePosition.x + 1, 0, 2), relativePosition.y);
        if (currentOrientation != Screen.orientation) {
            currentOrientation = Screen.orientation;
            // A new orientation changes Screen.width and Screen.height, so the zone is rebuilt
            // from the current values and passed on again.
            touchZone = new Rect(0, Screen.height / 4f, Screen.width, Screen.height / 4f);
            SpeechRecognition.SetTouchToListenZone(touchZone, true);
        }
    }
}
