/*
 * Tracks an energy value that drains by one unit per second, scales this object in proportion to
 * it and shows it rounded on a text mesh. It also keeps a list of LitMaterialSwitcher objects that
 * have registered with it and pushes its on/off state to each one, setting isLit on any
 * PlayerController on the same object. Switchers register and unregister themselves from their
 * trigger callbacks. TurnOn and TurnOff then rebroadcast the new state to every registered
 * switcher.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LightSphere : MonoBehaviour
{
	public GameObject lightMesh;
	public Transform lightTransform;
	public TextMesh lightMeter;
	private bool isOn = true;
	/// <summary>
	/// Filled by AddLitMaterialSwitcher and emptied by RemoveLitMaterialSwitcher, and walked by
	/// TurnOn and TurnOff.
	/// </summary>
	private UnityScript.Lang.Array litMaterialSwitchers = new UnityScript.Lang.Array();
	/// <summary>
	/// Captured in Start so TurnOn can restore the mesh after TurnOff shrinks it.
	/// </summary>
	private Vector3 originalMeshScale;
	/// <summary>
	/// Starting at 100 maps to a scale of 1 in Update.
	/// </summary>
	private float energyRemaining = 100f;

	public virtual void Start()
	{
		originalMeshScale = lightMesh.transform.localScale;
		// Snaps to lightTransform and then parents to it, so from here on this object follows that
		// transform.
		transform.position = lightTransform.position;
		transform.parent = lightTransform;
	}

	public virtual void Update()
	{
		LosePoints(1f * Time.deltaTime);
		// Scale is energy divided by 100: for example, 50 energy gives 0.5 on every axis. This
		// scales this object, not lightMesh.
		transform.localScale = new Vector3(1f, 1f, 1f) * (energyRemaining / 100f);
		lightMeter.text = Mathf.RoundToInt(energyRemaining).ToString();
	}

	public virtual void TurnOn()
	{
		isOn = true;
		lightMesh.transform.localScale = originalMeshScale;
		foreach (LitMaterialSwitcher litMaterialSwitcher in litMaterialSwitchers)
		{
			PlayerController playerController = (PlayerController) litMaterialSwitcher.GetComponent(typeof(PlayerController));
			if (playerController)
			{
				playerController.isLit = isOn;
			}

			litMaterialSwitcher.IsLit(isOn);
		}
	}

	public virtual void TurnOff()
	{
		isOn = false;
		// The mesh is shrunk to a thousandth rather than hidden, so restoring originalMeshScale in
		// TurnOn shows it again.
		lightMesh.transform.localScale = originalMeshScale / 1000f;
		foreach (LitMaterialSwitcher litMaterialSwitcher in litMaterialSwitchers)
		{
			PlayerController playerController = (PlayerController) litMaterialSwitcher.GetComponent(typeof(PlayerController));
			if (playerController)
			{
				playerController.isLit = isOn;
			}

			litMaterialSwitcher.IsLit(isOn);
		}
	}

	public virtual bool IsOn()
	{
		return isOn;
	}

	public virtual void AddLitMaterialSwitcher(LitMaterialSwitcher aSwitcher)
	{
		// A newly added switcher takes the current state at once, so it matches without waiting
		// for the next toggle.
		aSwitcher.IsLit(isOn);
		PlayerController playerController = (PlayerController) aSwitcher.GetComponent(typeof(PlayerController));
		if (playerController)
		{
			playerController.isLit = isOn;
		}

		litMaterialSwitchers.Add(aSwitcher);
	}

	public virtual void RemoveLitMaterialSwitcher(LitMaterialSwitcher aSwitcher)
	{
		// Leaving always forces the unlit state, whatever isOn is.
		aSwitcher.IsLit(false);
		PlayerController playerController = (PlayerController) aSwitcher.GetComponent(typeof(PlayerController));
		if (playerController)
		{
			playerController.isLit = false;
		}

		litMaterialSwitchers.Remove(aSwitcher);
	}

	public virtual void LosePoints(float aPoints)
	{
		energyRemaining -= aPoints;
	}

	public virtual void GrowForPoints(float aPoints)
	{
		// Gains 10% more than given: 10 points add 11 energy.
		energyRemaining += aPoints * 1.1f;
	}
}
