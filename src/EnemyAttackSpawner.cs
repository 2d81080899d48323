/*
 * Fires a projectile from firingTransform while the enemy is alive, has a target and is at a
 * distance in [minAttackDist, maxAttackDist] from it, ends included. FixedUpdate starts the Fire
 * coroutine. Fire clears canFire, plays the attack animation, spawns the projectile along
 * EnemyMovement.lookDir on the enemy team, then restores canFire after minSecsBetweenAttacks.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyAttackSpawner : MonoBehaviour
{
	public Projectile attackProjectile;

	public float maxAttackDist;

	public float minAttackDist;

	public float minSecsBetweenAttacks;

	public Transform firingTransform;

	public float delayBeforeAttack;

	private EnemyAnimations enemyAnim;

	private EnemyTargeting enemyTargeting;

	private EnemyMovement enemyMovement;

	private EnemyController enemyController;

	private bool canFire;

	public EnemyAttackSpawner()
	{
		minSecsBetweenAttacks = 1f;
		delayBeforeAttack = 0.5f;
		canFire = true;
	}

	public virtual void Start()
	{
		enemyAnim = (EnemyAnimations)GetComponent(typeof(EnemyAnimations));
		enemyTargeting = (EnemyTargeting)GetComponent(typeof(EnemyTargeting));
		enemyMovement = (EnemyMovement)GetComponent(typeof(EnemyMovement));
		enemyController = (EnemyController)GetComponent(typeof(EnemyController));
	}

	public virtual void FixedUpdate()
	{
		if (enemyController.IsAlive() && enemyTargeting.HasTarget() && canFire)
		{
			float targetDist = Vector3.Distance(base.transform.position, enemyTargeting.TargetTransform().position);
			if (!(targetDist < minAttackDist) && !(targetDist > maxAttackDist))
			{
				StartCoroutine_Auto(Fire());
			}
		}
	}

	public virtual IEnumerator Fire()
	{
		// Cleared before the first yield, so FixedUpdate steps during the cooldown cannot start a
		// second Fire.
		canFire = false;
		enemyAnim.PlayAttackAnim();
		Projectile theProjectile = (Projectile)UnityEngine.Object.Instantiate(attackProjectile, firingTransform.position, firingTransform.rotation);
		// lookDir carries the z offset EnemyMovement adds, so the projectile gets that same
		// direction.
		theProjectile.SetDirection(enemyMovement.lookDir);
		theProjectile.team = GameManager.enemyTeam;
		yield return new WaitForSeconds(minSecsBetweenAttacks);
		canFire = true;
	}

	public virtual void Main()
	{
	}
}
