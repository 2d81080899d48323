/*
 * Tracks whether the enemy is alive. On Die it credits pointWorth to player index 0, waits one
 * second, spawns deathEffects at the enemy and destroys the enemy's GameObject.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EnemyController : MonoBehaviour
{
	public GameObject deathEffects;

	public int pointWorth;

	private bool isAlive;

	public EnemyController()
	{
		pointWorth = 10;
		isAlive = true;
	}

	public virtual IEnumerator Die()
	{
		// Cleared first, so components that check IsAlive stop acting during the one-second wait.
		isAlive = false;
		((PlayerController)GameManager.Singleton().playerControllers[0]).AddPoints(pointWorth);
		yield return new WaitForSeconds(1f);
		UnityEngine.Object.Instantiate(deathEffects, base.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual bool IsAlive()
	{
		return isAlive;
	}

	public virtual void Main()
	{
	}
}
