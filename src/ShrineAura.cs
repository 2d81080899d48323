using UnityEngine;

public class ShrineAura :  MonoBehaviour {

	public EnemySpawner[] enemySpawners;
	public string fullAnimName;
	public string emptyAnimName;
	public float maxPoints = 100;
	public float pointsPerSec = 5;
	public GameObject  shrineModel;
	
	float pointsLeft;
	bool isFeedingLantern;
	Animation shrineAnim;
	SphereCollider sphereCollider;
		
	public virtual void Start () {
		pointsLeft = maxPoints;
		shrineAnim = (Animation)shrineModel.GetComponent(typeof(Animation));
		sphereCollider = (SphereCollider)GetComponent(typeof(SphereCollider));
		
		// Makes them not blend together weirdly
		shrineAnim[fullAnimName].weight = 1;
		shrineAnim[emptyAnimName].weight = 0;
		shrineAnim[fullAnimName].enabled = true;
		shrineAnim[emptyAnimName].enabled = true;
		
	    shrineAnim[fullAnimName].layer = 2;		// Higher number has priority, I think.
	    shrineAnim[fullAnimName].blendMode = AnimationBlendMode.Blend;
		shrineAnim[fullAnimName].wrapMode = WrapMode.ClampForever;
		shrineAnim[emptyAnimName].layer = 2;
		shrineAnim[emptyAnimName].blendMode = AnimationBlendMode.Blend;
		shrineAnim[emptyAnimName].wrapMode = WrapMode.ClampForever;	
	}
	
	// Called by the lantern when it is picked up or put down.
	public virtual void StopFeedingLantern() { isFeedingLantern = false; }
	
	public virtual void StartFeedingLantern() { isFeedingLantern = true; }
	
	public virtual void FixedUpdate () {
		
		Lantern lantern = GameManager.Singleton().lantern;
		float dist = Vector3.Distance(lantern.transform.position, this.transform.position);
		// Only the aura that currently owns the lantern can release it, and only a free lantern is
		// claimed, so spawners switch once per entry or exit instead of every step.
		if ( lantern.parentShrineAura == this ) {
			// Distance is to this object's position against the raw radius, so collider center and
			// transform scale are ignored.
			if ( dist > sphereCollider.radius ){	// Outside shrine
				lantern.parentShrineAura = null;
				
				foreach ( EnemySpawner eS in enemySpawners )
				    eS.isOn = false;
			}
		}
		else if ( dist <= sphereCollider.radius ){
			lantern.parentShrineAura = this;
			
			foreach ( EnemySpawner eS in enemySpawners )
				eS.isOn = true;
		}
	    // See Light script for rest.
	}
	
	public virtual void Update () {
		if ( isFeedingLantern )
			if ( pointsLeft > 0 ) {
				// At 5 points per second and 0.02s per frame, 0.1 points move from the shrine to
				// the lantern and player one.
				// The last frame takes only what is left, so pointsLeft stops at zero.
				float pointsForThisFrame = Mathf.Min(Time.deltaTime * pointsPerSec, pointsLeft);
				pointsLeft -= pointsForThisFrame;

				GameManager.Singleton().lantern.FeedPoints( pointsForThisFrame );
				((PlayerController)GameManager.Singleton().playerControllers[0]).AddPoints( pointsForThisFrame );
			}
		
		// Weights track the remaining fraction: 1 when full, 0 when drained.
		float pointsFrac = pointsLeft / maxPoints;
		
		shrineAnim[fullAnimName].weight = pointsFrac;
		shrineAnim[emptyAnimName].weight = 1 - pointsFrac;
		shrineAnim[fullAnimName].enabled = true;
		shrineAnim[emptyAnimName].enabled = true;
	}
}
