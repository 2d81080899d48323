/*
 * On any hit, spawns spawnedObject at this object's position and rotation, with no team or
 * component check.
 */
using System;
using UnityEngine;

[Serializable]
public class OnHitSpawnObject : OnHitBehaviour
{
	public GameObject spawnedObject;

	public override void OnHit(Collider aCollider)
	{
		UnityEngine.Object.Instantiate(spawnedObject, transform.position, transform.rotation);
	}
}
