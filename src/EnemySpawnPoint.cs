/*
 * On start, spawns one Enemy prefab from Resources at this position, named Enemy.
 */
using UnityEngine;

public class EnemySpawnPoint : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		GameObject enemy = Instantiate(Resources.Load("Enemy")
		, transform.position
		, Quaternion.identity) as GameObject;
		enemy.name = "Enemy";
	}
}
