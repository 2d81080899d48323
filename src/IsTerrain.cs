/*
 * Carries no data or behavior; its Update and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class IsTerrain : MonoBehaviour
{
	public IsTerrain()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
