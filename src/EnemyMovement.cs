/*
 * Moves the enemy with a CharacterController so it stays between minDistFromTarget and
 * desiredDistFromTarget from its target, on top of knockback and fall velocities.
 * ApplyForceVelocity sets both. The x part decays to zero and blocks steering while nonzero; the y
 * part eases toward -fallSpeed. Each frame with a target, it turns the model toward the target,
 * pushed along -z by lookAtScreenAmount, and publishes that as lookDir for EnemyAttackSpawner. It
 * also feeds the aim angle to EnemyAnimations and sets its isMoving flag. Walking into a wall
 * makes the enemy climb or hop.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyMovement : MonoBehaviour
{
	public bool canMoveVert;

	public float desiredDistFromTarget;

	public float minDistFromTarget;

	public float moveSpeed;

	public float fallSpeed;

	public float lookUpAmount;

	public float lookAtScreenAmount;

	public Vector3 lookDir;

	public bool canMove;

	public GameObject enemyModel;

	private CharacterController charController;

	private EnemyTargeting enemyTargeting;

	private EnemyAnimations enemyAnim;

	private EnemyController enemyController;

	private float forceXVelocity;

	private float forceYVelocity;

	public EnemyMovement()
	{
		desiredDistFromTarget = 2f;
		minDistFromTarget = 1f;
		moveSpeed = 5f;
		fallSpeed = 20f;
		lookUpAmount = 2f;
		lookAtScreenAmount = 0.75f;
		canMove = true;
	}

	public virtual void Start()
	{
		charController = (CharacterController)GetComponent(typeof(CharacterController));
		enemyTargeting = (EnemyTargeting)GetComponent(typeof(EnemyTargeting));
		enemyAnim = (EnemyAnimations)GetComponent(typeof(EnemyAnimations));
		enemyController = (EnemyController)GetComponent(typeof(EnemyController));
	}

	public virtual void Update()
	{
		Vector3 movement = Vector3.zero;
		// An x knockback either way is kept while its size is at least 0.5; anything smaller is
		// cleared.
		if (!(Mathf.Abs(forceXVelocity) >= 0.5f))
		{
			forceXVelocity = 0f;
		}
		if (!(Mathf.Abs(forceXVelocity) <= 0f))
		{
			// Lerp by deltaTime*5 removes that fraction each frame; for example 10 at 60 fps
			// becomes about 9.17, and once below 0.5 the check above zeroes it.
			forceXVelocity = Mathf.Lerp(forceXVelocity, 0f, Time.deltaTime * 5f);
		}
		// Eases y toward -fallSpeed and snaps to it within 0.1. With fallSpeed 20 and y at 10 at
		// 60 fps: 10 + (-30)/60 = 9.5.
		if (!(forceYVelocity <= 0f - fallSpeed))
		{
			if (!(forceYVelocity >= 0f - fallSpeed + 0.1f))
			{
				forceYVelocity = 0f - fallSpeed;
			}
			forceYVelocity = Mathf.Lerp(forceYVelocity, 0f - fallSpeed, Time.deltaTime);
		}
		movement.x = forceXVelocity * Time.deltaTime;
		movement.y = forceYVelocity * Time.deltaTime;
		if (enemyController.IsAlive() && enemyTargeting.HasTarget())
		{
			Vector3 position = enemyTargeting.TargetTransform().position;
			float targetDist = Vector3.Distance(base.transform.position, position);
			Vector3 targetDir = position - base.transform.position;
			targetDir.z = 0f;
			if (!canMoveVert)
			{
				targetDir.y = 0f;
			}
			if (canMove)
			{
				targetDir = targetDir.normalized;
				// While knockback is active, steering adds nothing and movement keeps only the
				// force velocities.
				if (!(Mathf.Abs(forceXVelocity) <= 0f))
				{
				}
				else if (!(targetDist <= desiredDistFromTarget))
				{
					movement = targetDir * moveSpeed * Time.deltaTime;
					// Steering overwrote movement, so the fall velocity is added back.
					movement.y = movement.y + forceYVelocity * Time.deltaTime;
				}
				else if (!(targetDist >= minDistFromTarget))
				{
					// Closer than minDistFromTarget it backs away. Between the two distances only
					// the force velocities apply.
					movement = -targetDir * moveSpeed * Time.deltaTime;
					movement.y = movement.y + forceYVelocity * Time.deltaTime;
				}
				// Any nonzero movement, falling included, counts as moving for the animation.
				if (!(movement.magnitude <= 0f))
				{
					enemyAnim.isMoving = true;
				}
				else
				{
					enemyAnim.isMoving = false;
				}
				// collisionFlags come from the last Move call. If that move hit a wall sideways,
				// an enemy with canMoveVert and no gravity rises at moveSpeed. A grounded one
				// jumps upward at half fallSpeed, which the easing above then pulls back down.
				if (movement.x != 0f && (charController.collisionFlags & CollisionFlags.Sides) != 0)
				{
					if (canMoveVert && fallSpeed == 0f)
					{
						movement.y = moveSpeed * Time.deltaTime;
					}
					else if (charController.isGrounded)
					{
						forceYVelocity = fallSpeed / 2f;
						movement.y = forceYVelocity * Time.deltaTime;
					}
				}
			}
			else
			{
				enemyAnim.isMoving = false;
			}
			Vector3 newLookDir;
			if (!(targetDir.x <= 0f))
			{
				newLookDir = new Vector3(targetDir.x, targetDir.y, 0f - lookAtScreenAmount);
			}
			else
			{
				newLookDir = new Vector3(targetDir.x, targetDir.y, 0f - lookAtScreenAmount);
			}
			// Slerp by deltaTime*10 turns the model gradually instead of snapping.
			enemyModel.transform.rotation = Quaternion.Slerp(enemyModel.transform.rotation, Quaternion.LookRotation(newLookDir, Vector3.up), Time.deltaTime * 10f);
			lookDir = newLookDir;
			Vector3 aimPos = position;
			// Aims lookUpAmount above the target's origin.
			aimPos.y += lookUpAmount;
			// Atan2 measures from +x counterclockwise; an aim point 2 up and 2 right gives 45
			// degrees, which becomes half forward, half up.
			float aimRadians = Mathf.Atan2(aimPos.y - base.transform.position.y, aimPos.x - base.transform.position.x);
			float aAngle = aimRadians * Mathf.Rad2Deg;
			enemyAnim.SetLookDegreesAngle(aAngle);
		}
		// Zero movement skips Move, so collisionFlags keep the result of the last nonzero move.
		if (!(movement.magnitude <= 0f))
		{
			charController.Move(movement);
		}
	}

	/// <summary>
	/// Replaces, not adds to, the current force velocity. The x part is only kept if its size is at
	/// least 0.5.
	/// </summary>
	public virtual void ApplyForceVelocity(Vector3 aVelocity)
	{
		forceXVelocity = aVelocity.x;
		forceYVelocity = aVelocity.y;
	}

	/// <summary>
	/// Must be run with StartCoroutine; with overlapping calls, movement resumes when the first one
	/// finishes.
	/// </summary>
	public virtual IEnumerator StopMovingForSeconds(float aSeconds)
	{
		canMove = false;
		yield return new WaitForSeconds(aSeconds);
		canMove = true;
	}

	/// <summary>
	/// Dropping canMoveVert and giving a non-falling enemy a fallSpeed of 20 makes the body fall.
	/// </summary>
	public virtual void Die()
	{
		canMoveVert = false;
		if (fallSpeed == 0f)
		{
			fallSpeed = 20f;
		}
	}

	public virtual void Main()
	{
	}
}
