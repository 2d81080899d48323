/*
 * Drives a legacy Animation on the player model in three layers. Run, idle, jump and fall use the
 * default layer. Layer 3 holds feather clips limited to the feather transform, and layer 2 holds
 * three look clips limited to the spine, arm and head bones. Update switches between run and idle
 * from isRunning, which PlayerController sets every frame, but leaves that layer alone while a
 * jump is in progress. DidJump and DidLand bracket the jump, and SetLookDegreesAngle blends the
 * look clips by aim angle. Start must run first, since it fetches the Animation component.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerAnimation : MonoBehaviour
{
	public GameObject playerModel;
	public Transform featherTransform;
	public Transform spineTransform;
	public bool isRunning;
	public string featherIdleAnimName;
	public string featherMoveAnimName;
	public string lookUpAnimName;
	public string lookForwardAnimName;
	public string lookDownAnimName;
	public string runAnimName;
	public string idleAnimName;
	public string jumpAnimName;
	public string fallAnimName;
	private Animation playerAnim;
	/// <summary>
	/// Set by DidJump and cleared only by DidLand. While true, Update does no run/idle switching.
	/// </summary>
	private bool isJumping;

	public virtual void Start()
	{
		playerAnim = (Animation) playerModel.GetComponent(typeof(Animation));
		playerAnim.Stop();
		playerAnim[runAnimName].wrapMode = WrapMode.Loop;
		playerAnim[idleAnimName].wrapMode = WrapMode.Clamp;
		// ClampForever holds the jump's last frame until fall or idle replaces it. Idle uses Clamp
		// and plays once.
		playerAnim[jumpAnimName].wrapMode = WrapMode.ClampForever;
		playerAnim[fallAnimName].wrapMode = WrapMode.Loop;
		playerAnim[featherIdleAnimName].layer = 3;
		playerAnim[featherMoveAnimName].layer = 3;
		playerAnim[featherIdleAnimName].wrapMode = WrapMode.ClampForever;
		playerAnim[featherMoveAnimName].wrapMode = WrapMode.Loop;
		// Mixing transforms limit the feather clips to the feather transform and, by default, its
		// children, so they overlay whatever the body is doing.
		playerAnim[featherIdleAnimName].AddMixingTransform(featherTransform);
		playerAnim[featherMoveAnimName].AddMixingTransform(featherTransform);
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		array.Add(lookUpAnimName);
		array.Add(lookForwardAnimName);
		array.Add(lookDownAnimName);
		foreach (string text in array)
		{
			playerAnim[text].layer = 2;
			playerAnim[text].blendMode = AnimationBlendMode.Blend;
			playerAnim[text].wrapMode = WrapMode.ClampForever;
			// Passing false makes each mixing transform non-recursive, which is why every spine
			// bone, the arm and the head are listed one by one.
			playerAnim[text].AddMixingTransform(playerModel.transform.Find("Armature/root/spine"), false);
			playerAnim[text].AddMixingTransform(playerModel.transform.Find("Armature/root/spine/spine_001"), false);
			playerAnim[text].AddMixingTransform(playerModel.transform.Find("Armature/root/spine/spine_001/spine_002"), false);
			playerAnim[text].AddMixingTransform(playerModel.transform.Find("Armature/root/spine/spine_001/spine_002/spine_003"), false);
			playerAnim[text]
				.AddMixingTransform(playerModel.transform.Find("Armature/root/spine/spine_001/spine_002/spine_003/spine_004"), false);
			playerAnim[text]
				.AddMixingTransform(
					playerModel.transform.Find("Armature/root/spine/spine_001/spine_002/spine_003/spine_004/spine_005"), false);
			playerAnim[text]
				.AddMixingTransform(
					playerModel.transform.Find("Armature/root/spine/spine_001/spine_002/spine_003/spine_004/spine_005/spine_006"), false);
			playerAnim[text]
				.AddMixingTransform(
					playerModel.transform.Find(
						"Armature/root/spine/spine_001/spine_002/spine_003/spine_004/spine_005/spine_006/arm"), false);
			playerAnim[text]
				.AddMixingTransform(
					playerModel.transform.Find(
						"Armature/root/spine/spine_001/spine_002/spine_003/spine_004/spine_005/spine_006/head"), false);
		}

		// Starts the look layer playing. SetLookDegreesAngle later sets its three weights.
		playerAnim.CrossFade(lookDownAnimName);
	}

	public virtual void Update()
	{
		if (!isJumping)
		{
			if (isRunning)
			{
				// The IsPlaying checks keep the crossfade from restarting every frame.
				if (!playerAnim.IsPlaying(runAnimName))
				{
					playerAnim.CrossFade(runAnimName);
				}

				if (!playerAnim.IsPlaying(featherMoveAnimName))
				{
					playerAnim.CrossFade(featherMoveAnimName);
				}
			}
			else
			{
				// Idle is faded in only when leaving run. A clamped idle clip is therefore not
				// restarted each frame, and the feather clips behave the same way.
				if (playerAnim.IsPlaying(runAnimName))
				{
					playerAnim.CrossFade(idleAnimName, 0.1f);
				}

				if (playerAnim.IsPlaying(featherMoveAnimName))
				{
					playerAnim.CrossFade(featherIdleAnimName, 0.5f);
				}
			}
		}
	}

	public virtual void FadeInAnim(string aAnimName, float aFadeTime)
	{
		isRunning = false;
		playerAnim.CrossFade(aAnimName, aFadeTime);
	}

	public virtual void SetLookDegreesAngle(float aAngle)
	{
		// Brings the angle into the range 0 to 360: for example, -90 becomes 270. An angle of
		// exactly 360 stays 360 and falls into the lower-half branch as forward.
		while (aAngle > 360f)
		{
			aAngle -= 360f;
		}

		while (aAngle < 0f)
		{
			aAngle += 360f;
		}

		float forwardWeight = 0f;
		float upWeight = 0f;
		float downWeight = 0f;
		float degreesFromVertical;
		// In the upper half, 90 is straight up: 90 gives up 1, 45 gives up 0.5 and forward 0.5,
		// and 0 gives forward 1. In the lower half, 270 gives down 1 and 180 gives forward 1.
		// Within each half the weights sum to 1, and the opposite vertical clip stays at 0.
		if (aAngle < 180f)
		{
			degreesFromVertical = Mathf.Abs(aAngle - 90f);
			if (degreesFromVertical > 0f)
			{
				forwardWeight = degreesFromVertical / 90f;
			}

			upWeight = 1f - forwardWeight;
		}
		else
		{
			degreesFromVertical = Mathf.Abs(aAngle - 270f);
			if (degreesFromVertical > 0f)
			{
				forwardWeight = degreesFromVertical / 90f;
			}

			downWeight = 1f - forwardWeight;
		}

		playerAnim[lookForwardAnimName].weight = forwardWeight;
		playerAnim[lookUpAnimName].weight = upWeight;
		playerAnim[lookDownAnimName].weight = downWeight;
		// All three clips stay enabled so they play together on layer 2 at the weights set above.
		playerAnim[lookForwardAnimName].enabled = true;
		playerAnim[lookUpAnimName].enabled = true;
		playerAnim[lookDownAnimName].enabled = true;
	}

	public virtual IEnumerator DidJump()
	{
		isJumping = true;
		playerAnim.CrossFade(jumpAnimName, 0.2f);
		// After 0.2 s the clip switches to fall, unless DidLand has cleared isJumping in the
		// meantime.
		yield return new WaitForSeconds(0.2f);
		if (isJumping)
		{
			playerAnim.CrossFade(fallAnimName, 0.2f);
		}
	}

	public virtual void DidLand()
	{
		isJumping = false;
		playerAnim.CrossFade(idleAnimName, 0.01f);
	}
}
