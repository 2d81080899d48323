/*
 * Moves a rigidbody at a fixed speed and reacts to trigger hits. SetDirection sets the first
 * velocity. Update keeps its size at moveSpeed, or at moveSpeed times the slow factor while an
 * attached LightSlowed is lit. OnTriggerEnter shows effects, passes the collider to an optional
 * OnHitBehaviour and removes the projectile on terrain. Start caches both optional components, and
 * later frames test them before use.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody)) ]
public class  Projectile : MonoBehaviour {
	public int team;
	public float  moveSpeed = 5.0f;
	public bool destroyOnTerrainHit = true;
	
	public GameObject  hitEffects;
	
	LightSlowed  lightSlowed;
	OnHitBehaviour  onHitAction;
		
	public virtual void Start (){
		lightSlowed =  (LightSlowed)GetComponent(typeof(LightSlowed));
		onHitAction =  (OnHitBehaviour)GetComponent(typeof(OnHitBehaviour));
	}
	
	// Collisions
	public virtual void OnTriggerEnter ( Collider  aCollider ){
		HealthHandler hh = (HealthHandler)aCollider.GetComponent(typeof(HealthHandler));
		// Effects appear here only for a HealthHandler on another team, and the projectile is not
		// destroyed by this branch.
		if ( hitEffects && hh && hh.team != team )
			Instantiate (hitEffects, transform.position, transform.rotation);
		
		if ( onHitAction ) onHitAction.OnHit( aCollider );
		
		// Terrain hits destroy the projectile and spawn effects again, even if the enemy branch
		// above already did.
		if ( destroyOnTerrainHit && (IsTerrain)aCollider.GetComponent(typeof(IsTerrain)) ){
			if ( hitEffects )
				Instantiate (hitEffects, transform.position, transform.rotation);
			
			Destroy(gameObject);
		}
	}
	
	public virtual void Update (){
		if ( lightSlowed )
			if ( rigidbody.velocity.magnitude > 0 )
				if ( lightSlowed.isLit ){
					// Slowing applies only while speed equals moveSpeed (to float rounding), so the
					// factor is applied once rather than compounding every frame.
					if ( Mathf.Abs(rigidbody.velocity.magnitude - moveSpeed) < 0.001f )
						rigidbody.velocity = rigidbody.velocity.normalized * moveSpeed * lightSlowed.lightSlowFactor;
				}
				else if ( rigidbody.velocity.magnitude != moveSpeed ) 
					rigidbody.velocity = rigidbody.velocity.normalized * moveSpeed;
	}
	
	public virtual void SetDirection ( Vector3 aDir ) {
		if ( moveSpeed > 0 )
			rigidbody.velocity = aDir.normalized * moveSpeed;
		else Debug.Log("I didn't plan on < 0 projectile speeds!");
	}
}
