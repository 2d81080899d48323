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

	/// <summary>
	/// Registers itself as the game-wide lantern. Ghost targeting and LightSlowed read it through
	/// GameManager.
	/// </summary>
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

	/// <summary>
	/// The world radius uses the x scale only, so it assumes uniform scale. Example: radius 0.5 at
	/// scale 4 gives 2.
	/// </summary>
	public virtual float LightRadius()
	{
		SphereCollider sphereCollider = (SphereCollider)lightSphere.gameObject.GetComponent(typeof(SphereCollider));
		float radius = sphereCollider.radius;
		float x = lightSphere.gameObject.transform.lossyScale.x;
		return radius * x;
	}

	public virtual void SetIsRunning(bool aIsRunning)
	{
		lanternAnims.isRunning = aIsRunning;
	}

	/// <summary>
	/// The light goes off while carried. The lantern hangs defaultLanternY below the joint and
	/// moves with it, and its model is placed at world z 0.
	/// </summary>
	public virtual void PickedUpByJoint(Transform aJoint)
	{
		lightSphere.TurnOff();
		base.transform.position = aJoint.position;
		float num = base.transform.position.y + defaultLanternY;
		Vector3 vector = base.transform.position;
		float y;
		vector.y = y = num;
		Vector3 vector2 = vector;
		Vector3 vector3;
		base.transform.position = vector3 = vector2;
		// Parenting happens after positioning, so the offset becomes the local placement under the
		// joint.
		base.transform.parent = aJoint;
		int num2 = 0;
		Vector3 vector4 = lanternModel.transform.position;
		float z;
		vector4.z = z = num2;
		Vector3 vector5 = vector4;
		Vector3 vector6;
		lanternModel.transform.position = vector6 = vector5;
		lanternAnims.PickedUp();
		if ((bool)parentShrineAura)
		{
			parentShrineAura.StopFeedingLantern();
		}
	}

	/// <summary>
	/// Unparents, sets the ground height, turns the light back on and moves the model to world z 1.
	/// </summary>
	public virtual void PutDown(Quaternion aRotation, float aGroundHeight)
	{
		base.transform.parent = null;
		base.transform.rotation = aRotation;
		float num = aGroundHeight;
		Vector3 vector = base.transform.position;
		float y;
		vector.y = y = num;
		Vector3 vector2 = vector;
		Vector3 vector3;
		base.transform.position = vector3 = vector2;
		lightSphere.TurnOn();
		int num2 = 1;
		Vector3 vector4 = lanternModel.transform.position;
		float z;
		vector4.z = z = num2;
		Vector3 vector5 = vector4;
		Vector3 vector6;
		lanternModel.transform.position = vector6 = vector5;
		lanternAnims.PutDown();
		if ((bool)parentShrineAura)
		{
			parentShrineAura.StartFeedingLantern();
		}
	}

	/// <summary>
	/// The trigger marks players touching the lantern. Exit clears the flag, so overlapping
	/// triggers can clear it early.
	/// </summary>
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
