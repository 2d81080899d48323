/*
 * Holds the object whose renderer gets swapped between lit and unlit materials.
 */
using System;
using UnityEngine;

[Serializable]
public class LitMaterialRendererObject : MonoBehaviour
{
	public GameObject rendererObject;
}
