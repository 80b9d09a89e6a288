/*
 * Mirror of PlayMusic: when touch 0 begins over But1, swaps Button1 for Button2 and mutes the
 * first number entries of sound.
 */
using UnityEngine;

public class SoundMute : MonoBehaviour
{
	public GUITexture But1;
	public GameObject Button1;
	public GameObject Button2;
	public AudioSource[] sound;
	/// <summary>
	/// Must be at most sound.Length, or indexing throws.
	/// </summary>
	public int number;

	void Update () 
	{
		if (Input.touchCount > 0) 
		{
			if (But1.HitTest (Input.GetTouch (0).position)) 
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					int a;
					Button1.SetActive(false);
					Button2.SetActive(true);
					for(a = 0; a < number; a++){
						sound[a].mute = true;
					}
				}
			}
		}
	}
}
