/*
 * Base hit handler whose OnHit does nothing. Subclasses override it to react to hits.
 */
using System;
using UnityEngine;

[Serializable]
public class OnHitBehaviour : MonoBehaviour
{
	public virtual void OnHit(Collider aCollider)
	{
	}
}
