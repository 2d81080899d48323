using System;
using UnityEngine;

[Serializable]
public class Clamp2D : MonoBehaviour
{
	public float zDepth;

	public Clamp2D()
	{
	}

	/// <summary>
	/// Pins the object's z to zDepth every frame so motion stays in one plane; x and y are left as
	/// they are.
	/// </summary>
	public virtual void Update()
	{
		float num = zDepth;
		Vector3 vector = base.transform.position;
		float z;
		vector.z = z = num;
		Vector3 vector2 = vector;
		Vector3 vector3;
		base.transform.position = vector3 = vector2;
	}

	public virtual void Main()
	{
	}
}
