/*
 * Resets this object's world rotation to identity every frame, cancelling any inherited rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class NeverRotate : MonoBehaviour
{
	public virtual void Update()
	{
		transform.rotation = Quaternion.identity;
	}
}
