/*
 * Damages a hit HealthHandler on another team. It also pushes that object through its
 * EnemyMovement, if it has one, away from a reference point offset vertically from this object.
 */
using System;
using UnityEngine;

[Serializable]
public class OnHitDamageSplode : OnHitBehaviour
{
	public int team = 1;
	public float damage = 10f;
	public float splodeHeightAdjustment = -1f;
	public float splodePushSpeed = 10f;
	public bool destroyOnEnemyHit;

	public override void OnHit(Collider aCollider)
	{
		HealthHandler healthHandler = (HealthHandler) aCollider.gameObject.GetComponent(typeof(HealthHandler));
		if ((bool) healthHandler && healthHandler.team != team)
		{
			healthHandler.TakeDamage(damage);
			EnemyMovement enemyMovement = (EnemyMovement) aCollider.gameObject.GetComponent(typeof(EnemyMovement));
			if ((bool) enemyMovement)
			{
				Vector3 position = transform.position;
				// With the default of -1, the reference point sits one unit lower. A target level
				// with this object then counts as above it and is pushed up.
				position.y += splodeHeightAdjustment;
				Vector3 vector = default(Vector3);
				if (position.x >= aCollider.transform.position.x)
				{
					// A tie on x pushes toward negative x.
					vector.x = -splodePushSpeed;
				}
				else
				{
					vector.x = splodePushSpeed;
				}

				if (position.y >= aCollider.transform.position.y)
				{
					// Vertical push is half the horizontal one: the default of 10 gives plus or
					// minus 5.
					vector.y = (0f - splodePushSpeed) / 2f;
				}
				else
				{
					vector.y = splodePushSpeed / 2f;
				}

				enemyMovement.ApplyForceVelocity(vector);
			}

			if (destroyOnEnemyHit)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
