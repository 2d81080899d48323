/*
 * Damages a hit object that has a HealthHandler on a different team, then optionally destroys this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class OnHitDamage : OnHitBehaviour
{
	public int team = 1;
	public float damage = 10f;
	public bool destroyOnEnemyHit;

	public override void OnHit(Collider aCollider)
	{
		HealthHandler healthHandler = (HealthHandler) aCollider.gameObject.GetComponent(typeof(HealthHandler));
		// If there is no handler or the team is the same, nothing happens, including no
		// self-destruction.
		if ((bool) healthHandler && healthHandler.team != team)
		{
			healthHandler.TakeDamage(damage);
			if (destroyOnEnemyHit)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
