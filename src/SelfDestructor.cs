using UnityEngine;
using System.Collections;

// Self destruct, after collision etc.
// Added shrinkTime for visual feedback.
public class SelfDestructor :  MonoBehaviour {
	
	public float  lifeSeconds = 1f;
	public float  shrinkTime = 0.5f;
	private float  spawnTime;
	private Vector3  originalScale;
	
	public virtual void Start (){
		spawnTime = Time.time;
		originalScale = transform.localScale;
		
		// Clamping keeps the shrink mark at zero or later, so shrinking never starts before spawn.
		if ( shrinkTime > lifeSeconds )
			shrinkTime = lifeSeconds;
		
		StartCoroutine( SelfDestruct() );
	}
	
	public virtual void Update() {
		float time = Time.time - spawnTime;	// How long have we been going?
		float mark = lifeSeconds - shrinkTime;	// Time when we start shrinking
		if ( time > mark ){
			// With lifeSeconds 1 and shrinkTime 0.5, at 0.75s the factor is 0.5.
			float lifeFactor = 1 - (time - mark) / shrinkTime;	// Goes from 1 - 0 over shrinkTime
			// The floor keeps the scale above zero until the coroutine destroys the object.
			lifeFactor = Mathf.Max(0.01f, lifeFactor);
			Vector3 newScale = originalScale * lifeFactor;
			transform.localScale = newScale;
		}
	}
	
	public virtual IEnumerator SelfDestruct() {
		yield return new WaitForSeconds(lifeSeconds);
		Destroy(gameObject);
	}
}
