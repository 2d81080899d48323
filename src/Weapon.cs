/*
 * Fires a projectile toward a point, and aIsLit picks the lit or dark prefab and its cooldown.
 * FireAtPoint is a coroutine, so the wait only runs if the caller starts it with StartCoroutine.
 * The canFire flag blocks further shots until the cooldown ends.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {
	
	public GameObject weaponModel;
	public string idleAnimName;
	public string fireAnimName;
	
	public Projectile darkFiredProjectile;	// Not slowed by light
	public Projectile litFiredProjectile;	// Can be sped by light
	
	public Transform  firingTransform;
	public float secsBetweenAttacks = 1.0f;
	public float secsBetweenAttacksDark = 1.0f;
	
	bool canFire = true;
	Animation weaponAnimation;
	
	public virtual void Start () {
		weaponAnimation = (Animation)weaponModel.GetComponent(typeof(Animation));
		weaponAnimation.CrossFade(idleAnimName, 0.1f);
	}
	
	public virtual IEnumerator FireAtPoint(Vector3 aPoint, bool aIsLit) {
		// A call made during the cooldown returns at once, with no animation and no projectile.
		if ( !canFire )
			yield break;
		
		weaponAnimation.Play(fireAnimName);
				
		Projectile theProjectile = null;
		if ( aIsLit )
			theProjectile = (Projectile)Instantiate(litFiredProjectile, firingTransform.position, firingTransform.rotation);
		else theProjectile = (Projectile)Instantiate(darkFiredProjectile, firingTransform.position, firingTransform.rotation);
		// The aim runs from the muzzle to the target, and SetDirection normalizes it, so the
		// target's distance never changes the speed.
		theProjectile.SetDirection( aPoint - firingTransform.position );
		
		float theSecsToWait = secsBetweenAttacks;
		if ( !aIsLit )
			theSecsToWait = secsBetweenAttacksDark;
		
		canFire = false;
	    yield return new WaitForSeconds( theSecsToWait );
		canFire = true;
	}
}
