/*
 * Keeps one instantiated weapon at a time, parented under weaponTransform and chosen from the
 * weapons prefab array by index. If a weapon has a LitMaterialRendererObject, its renderer is
 * registered with this object's LitMaterialSwitcher so it swaps materials with the player, and it
 * is unregistered before the weapon is destroyed. DisableWeapon removes the weapon and blocks
 * NextWeapon, and EnableWeapon recreates the last index. Awake must run before any equipping,
 * since it fetches the switcher.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerEquipment : MonoBehaviour
{
	public Weapon[] weapons;
	public Transform weaponTransform;
	private Weapon equippedWeapon;
	/// <summary>
	/// Kept through DisableWeapon so EnableWeapon restores the same weapon.
	/// </summary>
	private int lastWeaponIndex;
	private LitMaterialSwitcher litMaterialSwitcher;
	private bool isEnabled = true;

	public virtual void Awake()
	{
		litMaterialSwitcher = (LitMaterialSwitcher) GetComponent(typeof(LitMaterialSwitcher));
	}

	public virtual void NextWeapon()
	{
		if (isEnabled)
		{
			int nextWeaponIndex = lastWeaponIndex + 1;
			// Wraps around: with 3 weapons, index 2 goes back to 0.
			if (nextWeaponIndex > weapons.Length - 1)
			{
				nextWeaponIndex = 0;
			}

			EquipWeapon(nextWeaponIndex);
		}
	}

	public virtual void EquipWeapon(int aWeaponIndex)
	{
		lastWeaponIndex = aWeaponIndex;
		if ((bool) equippedWeapon)
		{
			LitMaterialRendererObject litMaterialRendererObject = (LitMaterialRendererObject) equippedWeapon.GetComponent(typeof(LitMaterialRendererObject));
			if ((bool) litMaterialRendererObject)
			{
				// Unregistering first keeps the switcher from holding the renderer of a destroyed
				// weapon.
				litMaterialSwitcher.RemoveLitRenderer((Renderer) litMaterialRendererObject.rendererObject.GetComponent(typeof(Renderer)));
			}

			UnityEngine.Object.Destroy(equippedWeapon.gameObject);
		}

		equippedWeapon = (Weapon) UnityEngine.Object.Instantiate(weapons[aWeaponIndex], weaponTransform.position, weaponTransform.rotation);
		// Parenting makes the weapon follow weaponTransform as PlayerController moves it.
		equippedWeapon.gameObject.transform.parent = weaponTransform;
		LitMaterialRendererObject litMaterialRendererObject2 = (LitMaterialRendererObject) equippedWeapon.GetComponent(typeof(LitMaterialRendererObject));
		if ((bool) litMaterialRendererObject2)
		{
			// AddLitRenderer applies the current lit or unlit material at once.
			litMaterialSwitcher.AddLitRenderer((Renderer) litMaterialRendererObject2.rendererObject.GetComponent(typeof(Renderer)));
		}
	}

	public virtual void DisableWeapon()
	{
		LitMaterialRendererObject litMaterialRendererObject = (LitMaterialRendererObject) equippedWeapon.GetComponent(typeof(LitMaterialRendererObject));
		if ((bool) litMaterialRendererObject)
		{
			litMaterialSwitcher.RemoveLitRenderer((Renderer) litMaterialRendererObject.rendererObject.GetComponent(typeof(Renderer)));
		}

		UnityEngine.Object.Destroy(equippedWeapon.gameObject);
		// Clearing this makes FireWeaponAtPoint do nothing while the weapon is disabled.
		equippedWeapon = null;
		isEnabled = false;
	}

	public virtual void EnableWeapon()
	{
		EquipWeapon(lastWeaponIndex);
		isEnabled = true;
	}

	public virtual void FireWeaponAtPoint(Vector3 aPoint, bool aIsLit)
	{
		if ((bool) equippedWeapon)
		{
			// The coroutine runs on the weapon itself, so destroying the weapon stops it.
			equippedWeapon.StartCoroutine_Auto(equippedWeapon.FireAtPoint(aPoint, aIsLit));
		}
	}
}
