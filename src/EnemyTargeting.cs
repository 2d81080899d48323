/*
 * Base targeting component that holds the target chosen by subclasses. HasTarget tests it, and
 * TargetTransform falls back to this object's own transform, with a logged warning, when it is
 * missing.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTargeting : MonoBehaviour
{
	public float maxTargetDistance;

	protected GameObject targetObject;

	public EnemyTargeting()
	{
		maxTargetDistance = 10f;
	}

	public virtual bool HasTarget()
	{
		return targetObject != null;
	}

	public virtual Transform TargetTransform()
	{
		Transform result;
		if ((bool)targetObject)
		{
			result = targetObject.transform;
		}
		else
		{
			Debug.Log("WARNING: no target object in TargetTransform()!  Returning self transform.");
			result = base.transform;
		}
		return result;
	}

	public virtual void Main()
	{
	}
}
