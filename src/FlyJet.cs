/*
 * Arrow key presses and releases set left and right flags, also settable through the public Move
 * and Stop methods. Each frame the player moves by dodge times frame time only when exactly one
 * flag is set, and only while its z stays within 370 to 400.
 */
using UnityEngine;

public class FlyJet : MonoBehaviour 
{
	public Vector3 dodge;
	bool leftMove;
	bool rightMove;
	public Transform player;
	public GameObject load;

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			MoveLeft();
		}

		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			StopLeft();
		}

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			MoveRight();
		}

		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			StopRight();
		}
		
		if(leftMove && !rightMove)
		{
			// The bound is checked before the step, so z can pass the limit by at most one frame's
			// move.
			if(player.position.z > 370)
			{
				player.Translate(-dodge * Time.deltaTime);
			}
		}

		if(!leftMove && rightMove)
		{
			if(player.position.z < 400)
			{
				player.Translate(dodge * Time.deltaTime);
			}
		}
	}

	 public void MoveLeft()
	{
		leftMove = true;
 	}

	 public void StopLeft()
	{
		leftMove = false;
 	}

	public void MoveRight()
	{
		rightMove = true;
 	}

	 public void StopRight()
	{
		rightMove = false;
 	}

	 public void Complete()
	{
		load.SetActive(true);
		// Shows the load object, then loads the Level2Intro scene.
		Application.LoadLevel("Level2Intro");
 	}
}
