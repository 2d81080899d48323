/*
 * Instantiates the enemy prefab at this transform every secsBwEnemies seconds while isOn, stopping
 * after totalToSpawn enemies.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawner : MonoBehaviour
{
	public GameObject enemy;

	public bool isOn;

	public float secsBwEnemies;

	public int totalToSpawn;

	private float lastEnemySpawnTime;

	private int spawnedEnemyCount;

	public EnemySpawner()
	{
		secsBwEnemies = 1f;
		totalToSpawn = 10;
		// Starting at -10 lets the first spawn happen at once whenever secsBwEnemies is 10 or
		// less.
		lastEnemySpawnTime = -10f;
	}

	public virtual void Update()
	{
		if (isOn && spawnedEnemyCount < totalToSpawn && !(Time.time - lastEnemySpawnTime < secsBwEnemies))
		{
			spawnedEnemyCount = checked(spawnedEnemyCount + 1);
			lastEnemySpawnTime = Time.time;
			UnityEngine.Object.Instantiate(enemy, base.transform.position, base.transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
