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

	/// <summary>
	/// Knockback and fall velocity are applied first. Chasing replaces them while the enemy has a
	/// target and is not being knocked back.
	/// </summary>
	public virtual void Update()
	{
		Vector3 vector = Vector3.zero;
		// An x knockback either way is kept while its size is at least 0.5; anything smaller is
		// cleared.
		if (!(Mathf.Abs(forceXVelocity) >= 0.5f))
		{
			forceXVelocity = 0f;
		}
		if (!(Mathf.Abs(forceXVelocity) <= 0f))
		{
			forceXVelocity = Mathf.Lerp(forceXVelocity, 0f, Time.deltaTime * 5f);
		}
		// Vertical velocity eases toward -fallSpeed and snaps to it once within 0.1.
		if (!(forceYVelocity <= 0f - fallSpeed))
		{
			if (!(forceYVelocity >= 0f - fallSpeed + 0.1f))
			{
				forceYVelocity = 0f - fallSpeed;
			}
			forceYVelocity = Mathf.Lerp(forceYVelocity, 0f - fallSpeed, Time.deltaTime);
		}
		vector.x = forceXVelocity * Time.deltaTime;
		vector.y = forceYVelocity * Time.deltaTime;
		if (enemyController.IsAlive() && enemyTargeting.HasTarget())
		{
			Vector3 position = enemyTargeting.TargetTransform().position;
			float value = Vector3.Distance(base.transform.position, position);
			Vector3 vector2 = position - base.transform.position;
			vector2.z = 0f;
			// Ground enemies steer only horizontally. Fliers keep the y component.
			if (!canMoveVert)
			{
				vector2.y = 0f;
			}
			if (canMove)
			{
				vector2 = vector2.normalized;
				// While a knockback is active, chasing is skipped.
				if (!(Mathf.Abs(forceXVelocity) <= 0f))
				{
				}
				else if (!(value <= desiredDistFromTarget))
				{
					// Approaches beyond desiredDistFromTarget and backs off inside
					// minDistFromTarget. Between them, only the fall applies.
					vector = vector2 * moveSpeed * Time.deltaTime;
					vector.y = vector.y + forceYVelocity * Time.deltaTime;
				}
				else if (!(value >= minDistFromTarget))
				{
					vector = -vector2 * moveSpeed * Time.deltaTime;
					vector.y = vector.y + forceYVelocity * Time.deltaTime;
				}
				if (!(vector.magnitude <= 0f))
				{
					enemyAnim.isMoving = true;
				}
				else
				{
					enemyAnim.isMoving = false;
				}
				// Blocked sideways: a flier with no gravity rises, and a grounded walker hops with
				// fallSpeed/2 upward.
				if (vector.x != 0f && (charController.collisionFlags & CollisionFlags.Sides) != 0)
				{
					if (canMoveVert && fallSpeed == 0f)
					{
						vector.y = moveSpeed * Time.deltaTime;
					}
					else if (charController.isGrounded)
					{
						forceYVelocity = fallSpeed / 2f;
						vector.y = forceYVelocity * Time.deltaTime;
					}
				}
			}
			else
			{
				enemyAnim.isMoving = false;
			}
			Vector3 vector3;
			if (!(vector2.x <= 0f))
			{
				// The negative z turns the model partly toward the camera. Both branches build the
				// same vector.
				vector3 = new Vector3(vector2.x, vector2.y, 0f - lookAtScreenAmount);
			}
			else
			{
				vector3 = new Vector3(vector2.x, vector2.y, 0f - lookAtScreenAmount);
			}
			enemyModel.transform.rotation = Quaternion.Slerp(enemyModel.transform.rotation, Quaternion.LookRotation(vector3, Vector3.up), Time.deltaTime * 10f);
			lookDir = vector3;
			Vector3 vector4 = position;
			// Aims lookUpAmount above the target's origin. 57.29578 converts radians to degrees.
			vector4.y += lookUpAmount;
			float num = Mathf.Atan2(vector4.y - base.transform.position.y, vector4.x - base.transform.position.x);
			float aAngle = num * 57.29578f;
			enemyAnim.SetLookDegreesAngle(aAngle);
		}
		if (!(vector.magnitude <= 0f))
		{
			charController.Move(vector);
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

	public virtual IEnumerator StopMovingForSeconds(float aSeconds)
	{
		canMove = false;
		yield return new WaitForSeconds(aSeconds);
		canMove = true;
	}

	/// <summary>
	/// Dead fliers are given gravity so they drop.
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
