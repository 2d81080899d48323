/*
 * Pins the object's world z coordinate to zDepth every frame, leaving x and y untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class Clamp2D : MonoBehaviour
{
	public float zDepth;

	public Clamp2D()
	{
	}

	public virtual void Update()
	{
		Vector3 position = base.transform.position;
		position.z = zDepth;
		base.transform.position = position;
	}

	public virtual void Main()
	{
	}
}
