/*
 * Points a sprite at the object named "FPS Player", hides it when the player is close or in plain
 * sight, grows it with distance and pulses its alpha over time.
 */
using UnityEngine;

public class EnemyPointer : MonoBehaviour 
{
	public SpriteRenderer sprite;
	public GameObject player;

	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<SpriteRenderer>();
		player = GameObject.Find("FPS Player");
	}

	void FixedUpdate () 
	{
		RaycastHit hit;
		Vector3 positionDifference = player.transform.position - transform.position;
		float distance = Vector3.Distance(transform.position, player.transform.position);

		if(Physics.Raycast(transform.position,positionDifference,out hit))
		{
			// && binds before ||, so the sprite hides when the ray hits a Player-tagged object
			// within 30 units, or at any distance under 10; a ray that hits nothing leaves it
			// unchanged.
			if(hit.transform.gameObject.tag ==  "Player" && distance < 30 || distance < 10)
			{
				sprite.enabled = false;
			}
			else
			{
				sprite.enabled = true;
			}
		}

		Debug.DrawRay(transform.position,positionDifference,Color.cyan,1f);

		transform.rotation = Quaternion.LookRotation(positionDifference);
		// At 50 units the scale is 1.
		float scaleFactor = distance * 0.02f;
		transform.localScale = new Vector3(scaleFactor,scaleFactor,scaleFactor);

		// The sine of time times 3 repeats about every 2.1 seconds.
		float alphaValue = Mathf.Sin (Time.time * 3);
		sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, alphaValue);
	}
}
