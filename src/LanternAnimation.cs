/*
 * Plays the lantern model's looping clips: upright idle while standing. After PickedUp, it plays
 * carried move or carried idle, chosen each frame from isRunning, which Lantern sets. PutDown
 * returns it to upright idle.
 */
using System;
using UnityEngine;

[Serializable]
public class LanternAnimation : MonoBehaviour
{
	public GameObject lanternModel;

	public string carriedIdleAnimName;

	public string uprightIdleAnimName;

	public string carriedMoveAnimName;

	public bool isRunning;

	private Animation lanternAnim;

	private bool isPickedUp;

	public LanternAnimation()
	{
	}

	public virtual void Start()
	{
		lanternAnim = (Animation)lanternModel.GetComponent(typeof(Animation));
		lanternAnim.wrapMode = WrapMode.Loop;
		lanternAnim.CrossFade(uprightIdleAnimName);
	}

	public virtual void Update()
	{
		if (isPickedUp)
		{
			if (isRunning)
			{
				if (!lanternAnim.IsPlaying(carriedMoveAnimName))
				{
					lanternAnim.CrossFade(carriedMoveAnimName, 0.2f);
				}
			}
			else if (!lanternAnim.IsPlaying(carriedIdleAnimName))
			{
				// A one-second fade softens the change from running back to idle.
				lanternAnim.CrossFade(carriedIdleAnimName, 1f);
			}
		}
	}

	public virtual void PickedUp()
	{
		isPickedUp = true;
		lanternAnim.CrossFade(carriedIdleAnimName, 0.2f);
	}

	public virtual void PutDown()
	{
		isPickedUp = false;
		lanternAnim.CrossFade(uprightIdleAnimName, 0.2f);
	}

	public virtual void Main()
	{
	}
}
