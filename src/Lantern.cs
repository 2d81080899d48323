/*
 * A lantern a player can carry and set down. It wraps a child LightSphere whose on state, position
 * and scaled radius other components query, and registers itself as GameManager's lantern in
 * Start. Picking up switches the light off, parents the lantern under a joint, and tells the
 * animation and any parent ShrineAura to stop feeding. Putting down reverses those steps. Trigger
 * enter and exit set isTouchingLantern on touching players.
 */
using System;
using UnityEngine;

[Serializable]
public class Lantern : MonoBehaviour
{
	public GameObject lanternModel;

	public float defaultLanternY;

	public ShrineAura parentShrineAura;

	private LightSphere lightSphere;

	private LanternAnimation lanternAnims;

	public Lantern()
	{
		defaultLanternY = -0.45f;
	}

	public virtual void Start()
	{
		lightSphere = (LightSphere)GetComponentInChildren(typeof(LightSphere));
		lanternAnims = (LanternAnimation)GetComponent(typeof(LanternAnimation));
		GameManager.Singleton().lantern = this;
	}

	public virtual bool IsOn()
	{
		return lightSphere.IsOn();
	}

	public virtual GameObject LightObject()
	{
		return lightSphere.gameObject;
	}

	public virtual Vector3 LightPos()
	{
		return lightSphere.transform.position;
	}

	public virtual float LightRadius()
	{
		SphereCollider sphereCollider = (SphereCollider)lightSphere.gameObject.GetComponent(typeof(SphereCollider));
		float radius = sphereCollider.radius;
		float x = lightSphere.gameObject.transform.lossyScale.x;
		// The collider radius is local, so it is scaled by the x lossy scale; radius 0.5 at scale
		// 4 gives 2.
		return radius * x;
	}

	public virtual void SetIsRunning(bool aIsRunning)
	{
		lanternAnims.isRunning = aIsRunning;
	}

	public virtual void PickedUpByJoint(Transform aJoint)
	{
		lightSphere.TurnOff();
		base.transform.position = aJoint.position;
		Vector3 position = base.transform.position;
		position.y += defaultLanternY;
		base.transform.position = position;
		// Setting parent keeps the world position, so the defaultLanternY offset stays relative to
		// the joint.
		base.transform.parent = aJoint;
		Vector3 modelPosition = lanternModel.transform.position;
		// The model's world z is 0 while carried and 1 once put down.
		modelPosition.z = 0f;
		lanternModel.transform.position = modelPosition;
		lanternAnims.PickedUp();
		if ((bool)parentShrineAura)
		{
			parentShrineAura.StopFeedingLantern();
		}
	}

	public virtual void PutDown(Quaternion aRotation, float aGroundHeight)
	{
		// Unparented first, so the rotation and height below are set in world space.
		base.transform.parent = null;
		base.transform.rotation = aRotation;
		Vector3 position = base.transform.position;
		position.y = aGroundHeight;
		base.transform.position = position;
		lightSphere.TurnOn();
		Vector3 modelPosition = lanternModel.transform.position;
		modelPosition.z = 1f;
		lanternModel.transform.position = modelPosition;
		lanternAnims.PutDown();
		if ((bool)parentShrineAura)
		{
			parentShrineAura.StartFeedingLantern();
		}
	}

	public virtual void OnTriggerEnter(Collider aCollider)
	{
		PlayerController playerController = (PlayerController)aCollider.gameObject.GetComponent(typeof(PlayerController));
		if ((bool)playerController)
		{
			playerController.isTouchingLantern = true;
		}
	}

	public virtual void OnTriggerExit(Collider aCollider)
	{
		PlayerController playerController = (PlayerController)aCollider.gameObject.GetComponent(typeof(PlayerController));
		if ((bool)playerController)
		{
			playerController.isTouchingLantern = false;
		}
	}

	public virtual void FeedPoints(float aPoints)
	{
		lightSphere.GrowForPoints(aPoints);
	}

	public virtual void Main()
	{
	}
}
