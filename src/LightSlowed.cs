/*
 * Tracks whether this object is inside the lantern's light sphere and gives a frame time scaled by
 * lightSlowFactor, half at the default 0.5.
 */
using System;
using UnityEngine;

[Serializable]
public class LightSlowed : MonoBehaviour
{
	public bool isLit;

	public float lightSlowFactor;

	public LightSlowed()
	{
		lightSlowFactor = 0.5f;
	}

	public virtual void Start()
	{
		CheckIfLit();
	}

	public virtual void FixedUpdate()
	{
		// Distance is checked only while the lantern is on; turning it off clears isLit.
		if (GameManager.Singleton().lantern.IsOn())
		{
			CheckIfLit();
		}
		else if (isLit)
		{
			isLit = false;
		}
	}

	public virtual float DeltaTime()
	{
		return Time.deltaTime * lightSlowFactor;
	}

	public virtual void CheckIfLit()
	{
		Vector3 position = GameManager.Singleton().lantern.LightPos();
		float lightRadius = GameManager.Singleton().lantern.LightRadius();
		// A distance exactly equal to the radius counts as lit.
		if (!(Vector3.Distance(base.transform.position, position) > lightRadius))
		{
			isLit = true;
		}
		else
		{
			isLit = false;
		}
	}

	public virtual void Main()
	{
	}
}
