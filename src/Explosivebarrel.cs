/*
 * After time seconds from start, spawns oilExplosion at the barrel's position and deactivates the
 * barrel.
 */
using UnityEngine;

public class Explosivebarrel : MonoBehaviour 
{
	public GameObject oilExplosion;
	public float time;

	// Use this for initialization
	void Start () 
	{
		Invoke ("Explode" , time);
	}

	void Explode()
	{
		Instantiate(oilExplosion, transform.position, Quaternion.identity);
		gameObject.SetActive (false);
	}
}
