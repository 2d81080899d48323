/*
 * Starts health at maxHealth. When damage brings it to zero or below, it clamps health to zero and
 * sends Die to every component on this GameObject; later hits send Die again.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthHandler : MonoBehaviour
{
	public int team;

	public float maxHealth;

	private float currentHealth;

	public HealthHandler()
	{
		team = 1;
		maxHealth = 100f;
	}

	public virtual void Start()
	{
		currentHealth = maxHealth;
	}

	public virtual float Health()
	{
		return currentHealth;
	}

	public virtual void TakeDamage(float aDamage)
	{
		if (!(aDamage >= 0f))
		{
			Debug.Log("WARNING: negative damage!");
		}
		currentHealth -= aDamage;
		if (!(currentHealth > 0f))
		{
			currentHealth = 0f;
			SendMessage("Die");
		}
	}

	public virtual void Main()
	{
	}
}
