/*
 * Closes the info window through a two-texture button: touching it swaps to the pressed texture,
 * and lifting the finger restores it and reverses MicScript's info-point state.
 */
using UnityEngine;

public class ButtonExit : MonoBehaviour
{
	public GUITexture But1;
	public GUITexture But2;
	public GameObject Window;
	public Light lights;
	public GameObject Player;
	public GameObject VisibleButtons;
	public GameObject InvisibleButtons;

	void Update () 
	{
		if (Input.touchCount > 0) 
		{
			if (But1.HitTest (Input.GetTouch (0).position)) 
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					But1.enabled = false;
					But2.enabled = true;
				}

				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					But1.enabled = true;
					But2.enabled = false;
					// Undoes the dimming to 0.35 that MicScript applies when the window opens.
					lights.intensity = 0.73f;
					Player.GetComponent<SpriteRenderer> ().enabled = true;
					VisibleButtons.SetActive (true);
					InvisibleButtons.SetActive (false);
					Window.SetActive (false);
				}
			}
		}
	}
}
