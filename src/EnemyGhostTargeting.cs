/*
 * Picks a ghost's target. With targetLanterns set, it prefers the lantern's light object while the
 * lantern is on and closer than maxTargetDistance; otherwise it takes the nearest player in range.
 * FixedUpdate drops a lantern target once the lantern turns off. While targetLanterns is set and
 * the target is not the lantern, it searches again every step, so a player target gives way to the
 * lantern once the lantern comes in range.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EnemyGhostTargeting : EnemyTargeting
{
	public bool targetLanterns;

	private bool targetIsLantern;

	public EnemyGhostTargeting()
	{
	}

	public virtual void FixedUpdate()
	{
		if (targetIsLantern && !GameManager.Singleton().lantern.IsOn())
		{
			targetIsLantern = false;
			targetObject = null;
		}
		if (!targetObject || (targetLanterns && !targetIsLantern))
		{
			FindTarget();
		}
	}

	public virtual void FindTarget()
	{
		if (targetLanterns)
		{
			FindLanternTarget();
		}
		if ((bool)targetObject)
		{
			return;
		}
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

	public virtual void FindLanternTarget()
	{
		if (GameManager.Singleton().lantern.IsOn())
		{
			float lightDist = Vector3.Distance(base.transform.position, GameManager.Singleton().lantern.LightObject().transform.position);
			if (!(lightDist >= maxTargetDistance))
			{
				targetObject = GameManager.Singleton().lantern.LightObject();
				targetIsLantern = true;
			}
			else
			{
				targetIsLantern = false;
			}
		}
		else
		{
			targetIsLantern = false;
		}
	}

	public override void Main()
	{
	}
}
