/*
 * Shows the loading object for rateTime seconds, then swaps in the game object and player sprite
 * and, if Blue is set, loads build index Scene.
 */
using UnityEngine;

public class loadingMode : MonoBehaviour
{
	public GameObject Game;
	public GameObject Load;
	public Animator anim;
	public SpriteRenderer Player;
	public bool Blue;
	public static bool hel;
	public float rateTime;
	public float rateListen;
	public int Scene;
	private float time;

	void Start () 
	{
		time = Time.time + rateTime;
		rateListen = rateListen + Time.time;
	}

	void Update () 
	{

		// Stays true after the deadline, so these steps repeat every frame.
		if(time < Time.time)
		{
			Load.SetActive(false);
			Game.SetActive(true);
			Player.enabled = true;
		
			if(Blue == true)
			{
				Application.LoadLevel(Scene);
			}
		}
	}
}
