/*
 * Swaps a set of renderers between their starting material and litMaterial. The set is built from
 * initLitGameObjects in Awake and later gains or loses renderers through AddLitRenderer and
 * RemoveLitRenderer. Entering or leaving a trigger with a LightSphere registers or unregisters
 * this switcher with that sphere, and the sphere then calls IsLit.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LitMaterialSwitcher : MonoBehaviour
{
	public GameObject[] initLitGameObjects;
	public Material litMaterial;
	private UnityScript.Lang.Array litRenderers = new UnityScript.Lang.Array();
	private Material unlitMaterial;
	private bool isLit;

	public virtual void Awake()
	{
		int i = 0;
		GameObject[] array = initLitGameObjects;
		for (int length = array.Length; i < length; i++)
		{
			if (array[i].renderer)
			{
				litRenderers.Add(array[i].renderer);
			}
			else
			{
				Debug.Log("WARNING: no renderer found in object!");
			}
		}

		// The unlit material is read from the first renderer only. It is then applied to every
		// renderer whenever the state is unlit.
		unlitMaterial = ((Renderer) litRenderers[0]).material;
	}

	public virtual void OnTriggerEnter(Collider aCollider)
	{
		LightSphere lightSphere = (LightSphere) aCollider.gameObject.GetComponent(typeof(LightSphere));
		if (lightSphere)
		{
			lightSphere.AddLitMaterialSwitcher(this);
		}
	}

	public virtual void OnTriggerExit(Collider aCollider)
	{
		LightSphere lightSphere = (LightSphere) aCollider.gameObject.GetComponent(typeof(LightSphere));
		if (lightSphere)
		{
			lightSphere.RemoveLitMaterialSwitcher(this);
		}
	}

	public virtual void IsLit(bool aIsLit)
	{
		Material material = null;
		if (aIsLit)
		{
			material = litMaterial;
		}
		else
		{
			material = unlitMaterial;
		}

		foreach (Renderer renderer in litRenderers)
		{
			renderer.material = material;
		}

		// Remembered so that AddLitRenderer can give a late-added renderer the current material.
		isLit = aIsLit;
	}

	public virtual void AddLitRenderer(Renderer aRenderer)
	{
		// A renderer already in the list is ignored, so repeated adds never duplicate it.
		foreach (Renderer renderer in litRenderers)
		{
			if (renderer == aRenderer)
			{
				return;
			}
		}

		Material material = null;
		if (isLit)
		{
			material = litMaterial;
		}
		else
		{
			material = unlitMaterial;
		}

		aRenderer.material = material;
		litRenderers.Add(aRenderer);
	}

	public virtual void RemoveLitRenderer(Renderer aRenderer)
	{
		int index = 0;
		foreach (Renderer renderer in litRenderers)
		{
			if (renderer == aRenderer)
			{
				litRenderers.RemoveAt(index);
				// Stops at the first match. The removed renderer keeps whatever material it had
				// last.
				break;
			}

			index++;
		}
	}
}
