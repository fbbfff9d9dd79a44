using UnityEngine;

public class Explosivebarrel : MonoBehaviour 
{
	public GameObject oilExplosion;
	public float time;

	// Use this for initialization
	void Start () 
	{
		// Start runs once, so the barrel explodes once, time seconds after it becomes active.
		Invoke ("Explode" , time);
	}

	void Explode()
	{
		GameObject exp = Instantiate(oilExplosion, transform.position, Quaternion.identity) as GameObject;
		gameObject.SetActive (false);
	}
}
