/*
 * Locks onto the nearest player whose distance is strictly below maxTargetDistance. While there is
 * no target, each FixedUpdate scans GameManager's player list; a found target is kept until the
 * object no longer exists.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EnemyBiterTargeting : EnemyTargeting
{
	public EnemyBiterTargeting()
	{
	}

	public virtual void FixedUpdate()
	{
		if (!targetObject)
		{
			FindTarget();
		}
	}

	public virtual void FindTarget()
	{
		float closestDist = maxTargetDistance + 1f;
		foreach (PlayerController playerController in GameManager.Singleton().playerControllers)
		{
			float dist = Vector3.Distance(base.transform.position, playerController.transform.position);
			if (!(dist >= maxTargetDistance) && !(dist >= closestDist))
			{
				closestDist = dist;
				targetObject = playerController.gameObject;
			}
		}
	}

	public override void Main()
	{
	}
}
