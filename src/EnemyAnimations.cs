/*
 * Drives the legacy Animation component on the enemy model in layers. The look clips sit on layer
 * 2 and are mixed onto lookTransform; the attack, not-attacking and death clips sit on layer 3 and
 * are mixed onto attackTransforms; run and idle stay on the base layer. Start must set up the
 * clips before Update can switch them. EnemyMovement feeds isMoving and the look angle,
 * EnemyAttackSpawner calls PlayAttackAnim, and Update stops switching clips once EnemyController
 * reports the enemy dead.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EnemyAnimations : MonoBehaviour
{
	public GameObject enemyModel;

	public bool hasLookAnimations;

	public bool isMoving;

	public Transform lookTransform;

	public Transform[] attackTransforms;

	public string lookUpAnimName;

	public string lookForwardAnimName;

	public string lookDownAnimName;

	public string runAnimName;

	public string idleAnimName;

	public string attackAnimName;

	public string notAttackingAnimName;

	public string deathAnimName;

	private Animation enemyAnim;

	private EnemyController enemyController;

	public EnemyAnimations()
	{
		hasLookAnimations = true;
	}

	public virtual void Start()
	{
		enemyController = (EnemyController)GetComponent(typeof(EnemyController));
		enemyAnim = (Animation)enemyModel.GetComponent(typeof(Animation));
		enemyAnim.wrapMode = WrapMode.Loop;
		if (hasLookAnimations)
		{
			UnityScript.Lang.Array array = new UnityScript.Lang.Array();
			array.Add(lookUpAnimName);
			array.Add(lookForwardAnimName);
			array.Add(lookDownAnimName);
			foreach (string clip in array)
			{
				// Layer 2 plays over the run and idle clips; mixing limits each look clip to
				// lookTransform alone (false means not its children), and Blend mode lets the
				// three weights set in SetLookDegreesAngle mix.
				enemyAnim[clip].layer = 2;
				enemyAnim[clip].AddMixingTransform(lookTransform, false);
				enemyAnim[clip].blendMode = AnimationBlendMode.Blend;
			}
		}
		enemyAnim[attackAnimName].layer = 3;
		enemyAnim[notAttackingAnimName].layer = 3;
		enemyAnim[deathAnimName].layer = 3;
		// Attack plays once and stops, so Update falls back to notAttacking; death holds its last
		// frame forever.
		enemyAnim[attackAnimName].wrapMode = WrapMode.Once;
		enemyAnim[deathAnimName].wrapMode = WrapMode.ClampForever;
		int num = 0;
		Transform[] array2 = attackTransforms;
		int num2 = ((System.Array)array2).Length;
		while (num < num2)
		{
			Transform transform = array2[num];
			// Limiting both layer-3 clips to these transforms leaves run or idle driving the rest
			// of the model.
			enemyAnim[attackAnimName].AddMixingTransform(transform);
			enemyAnim[notAttackingAnimName].AddMixingTransform(transform);
			num = checked(num + 1);
		}
		enemyAnim.Play(notAttackingAnimName);
	}

	public virtual void Update()
	{
		// Once dead, Update switches nothing, so the death crossfade is not overridden.
		if (!enemyController.IsAlive())
		{
			return;
		}
		// After a one-shot attack ends neither layer-3 clip is playing, so notAttacking is faded
		// back in to keep that layer filled.
		if (!enemyAnim.IsPlaying(attackAnimName) && !enemyAnim.IsPlaying(notAttackingAnimName))
		{
			enemyAnim.CrossFade(notAttackingAnimName, 0.1f);
		}
		if (isMoving)
		{
			if (!enemyAnim.IsPlaying(runAnimName))
			{
				enemyAnim.CrossFade(runAnimName, 0.2f);
			}
		}
		else if (!enemyAnim.IsPlaying(idleAnimName))
		{
			enemyAnim.CrossFade(idleAnimName, 0.2f);
		}
	}

	public virtual void PlayAttackAnim()
	{
		enemyAnim.CrossFade(attackAnimName, 0.1f);
	}

	public virtual void SetLookDegreesAngle(float aAngle)
	{
		if (!hasLookAnimations)
		{
			return;
		}
		// Brings the angle into 0..360 by whole turns; for example -90 becomes 270 and 450 becomes
		// 90.
		for (; aAngle > 360f; aAngle -= 360f)
		{
		}
		for (; aAngle < 0; aAngle += 360f)
		{
		}
		float forwardWeight = 0f;
		float upWeight = 0f;
		float downWeight = 0f;
		float degreesFromVertical;
		// Upper half blends forward with up, lower half forward with down. At 45: |45-90| = 45, so
		// forward is 0.5 and up 0.5. At 300: |300-270| = 30, so forward is 0.33 and down 0.67. At
		// 0 or 180 forward is 1.
		if (aAngle >= 180f)
		{
			degreesFromVertical = Mathf.Abs(aAngle - 270f);
			if (!(degreesFromVertical <= 0f))
			{
				forwardWeight = degreesFromVertical / 90f;
			}
			downWeight = 1f - forwardWeight;
		}
		else
		{
			degreesFromVertical = Mathf.Abs(aAngle - 90f);
			if (!(degreesFromVertical <= 0f))
			{
				forwardWeight = degreesFromVertical / 90f;
			}
			upWeight = 1f - forwardWeight;
		}
		enemyAnim[lookForwardAnimName].weight = forwardWeight;
		enemyAnim[lookUpAnimName].weight = upWeight;
		enemyAnim[lookDownAnimName].weight = downWeight;
		// All three clips stay enabled; only the weights choose the mix.
		enemyAnim[lookForwardAnimName].enabled = true;
		enemyAnim[lookUpAnimName].enabled = true;
		enemyAnim[lookDownAnimName].enabled = true;
	}

	public virtual void Die()
	{
		enemyAnim.CrossFade(deathAnimName, 0.1f);
	}

	public virtual void Main()
	{
	}
}
