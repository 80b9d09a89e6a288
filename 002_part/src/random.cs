/*
 * Stores a random value from -1 to 1, both inclusive, in number at Start.
 */
using UnityEngine;

public class random : MonoBehaviour
{
	public float number;

	void Start () 
	{
	 number = Random.Range(-1.0f, 1.0f);
	}
}
