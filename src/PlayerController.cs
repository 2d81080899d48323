/*
 * Each frame, reads keyboard, mouse and button input to move the player through a
 * CharacterController and to aim the weapon and body at the mouse. The same input picks up,
 * carries and puts down the shared lantern from GameManager. It feeds PlayerAnimation the look
 * angle, the running flag and jump/land events, and sends PlayerEquipment fire, switch, disable
 * and enable requests. Start registers this controller with GameManager, which is how PlayerHUD
 * finds it. After Die, only the escape key still works and points stop accruing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(PlayerAnimation))]
[RequireComponent(typeof(PlayerEquipment))]
[Serializable]
public class PlayerController : MonoBehaviour
{
	public GameObject playerModel;
	public Transform lanternHoldingJoint;
	public Vector3 lookPos;
	public Transform weaponTransform;
	public float fallSpeed = 5f;
	public float moveSpeed = 5f;
	/// <summary>
	/// velocity.x is replaced every frame, while velocity.y carries over between frames for jumping
	/// and falling.
	/// </summary>
	private Vector3 velocity = Vector3.right;
	/// <summary>
	/// The sign of x follows the side the mouse is on. The vector is used as the model's facing and
	/// to choose the lantern's put-down rotation.
	/// </summary>
	private Vector3 lookHDir = new Vector3(1f, 0f, -1f);
	private CharacterController charController;
	private PlayerAnimation playerAnim;
	private PlayerEquipment playerEquipment;
	private HealthHandler healthHandler;
	private float chestHeight;
	private bool isMidair;
	public bool isTouchingLantern;
	/// <summary>
	/// Written by LightSphere and passed along whenever the weapon fires.
	/// </summary>
	public bool isLit;
	private Lantern heldLantern;
	private bool isAlive = true;
	public float points;

	public virtual void Start()
	{
		charController = (CharacterController) GetComponent(typeof(CharacterController));
		playerAnim = (PlayerAnimation) GetComponent(typeof(PlayerAnimation));
		playerEquipment = (PlayerEquipment) GetComponent(typeof(PlayerEquipment));
		healthHandler = (HealthHandler) GetComponent(typeof(HealthHandler));
		playerEquipment.EquipWeapon(0);
		// The aim origin sits three quarters of the controller height above the transform
		// position.
		chestHeight = charController.height * 0.75f;
		GameManager.Singleton().playerControllers.Add(this);
	}

	public virtual void Update()
	{
		HandleInput();
	}

	public virtual int HealthInt()
	{
		return Mathf.RoundToInt(healthHandler.Health());
	}

	public virtual int ScoreInt()
	{
		return Mathf.RoundToInt(points);
	}

	private void HandleInput()
	{
		if (Input.GetKeyDown("escape"))
		{
			Application.Quit();
		}

		if (isAlive)
		{
			HandleLookInput();
			HandleMovementInput();
			// The lantern can only be picked up or put down while grounded, and each press toggles
			// between the two.
			if (charController.isGrounded && Input.GetButtonDown("Lantern"))
			{
				if (!heldLantern)
				{
					if (isTouchingLantern)
					{
						// The weapon is removed while the lantern is held. EnableWeapon recreates
						// the last one after put-down.
						playerEquipment.DisableWeapon();
						GameManager.Singleton().lantern.PickedUpByJoint(lanternHoldingJoint);
						heldLantern = GameManager.Singleton().lantern;
					}
				}
				else
				{
					Quaternion rot = default(Quaternion);
					// Looking right puts the lantern down turned 180 degrees about the up axis.
					if (lookHDir.x > 0f)
					{
						rot = Quaternion.AngleAxis(180f, Vector3.up);
					}
					else
					{
						rot = Quaternion.identity;
					}

					heldLantern.PutDown(rot, transform.position.y);
					heldLantern = null;
					playerEquipment.EnableWeapon();
				}
			}

			if (Input.GetButtonDown("Fire1"))
			{
				playerEquipment.FireWeaponAtPoint(lookPos, isLit);
			}

			if (Input.GetButtonDown("Switch Weapons"))
			{
				playerEquipment.NextWeapon();
			}
		}
	}

	private void HandleLookInput()
	{
		Vector3 position = transform.position;
		position.y += chestHeight;
		lookPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The angle is measured counterclockwise from +x: a mouse directly above the chest gives
		// 90 degrees, which maps to the full look-up weight.
		float aimRadians = Mathf.Atan2(lookPos.y - position.y, lookPos.x - position.x);
		float aAngle = aimRadians * Mathf.Rad2Deg;
		playerAnim.SetLookDegreesAngle(aAngle);
		Vector3 vector = new Vector3(0.6f, 0f, 0f);
		float x = vector.x;
		float y = vector.y;
		Vector3 aimedOffset = vector;
		// Rotates (0.6, 0, 0) by the aim angle. Because y is 0, this is 0.6 times (cos, sin): at
		// 90 degrees the offset is (0, 0.6, 0), placing the weapon above the chest.
		aimedOffset.x = x * Mathf.Cos(aimRadians) - y * Mathf.Sin(aimRadians);
		aimedOffset.y = x * Mathf.Sin(aimRadians) + y * Mathf.Cos(aimRadians);
		float slerpRate = 10f;
		weaponTransform.position = position + aimedOffset;
		// A Slerp factor of deltaTime times 10 eases toward the target each frame instead of
		// snapping.
		weaponTransform.rotation = Quaternion.Slerp(
			weaponTransform.rotation, 
			Quaternion.LookRotation(aimedOffset, Vector3.up), 
			Time.deltaTime * slerpRate);
		if (lookPos.x > position.x)
		{
			lookHDir = new Vector3(1f, 0f, -1f);
		}
		else
		{
			lookHDir = new Vector3(-1f, 0f, -1f);
		}

		playerModel.transform.rotation = Quaternion.Slerp(
			playerModel.transform.rotation, 
			Quaternion.LookRotation(lookHDir, Vector3.up), 
			Time.deltaTime * slerpRate);
		if ((bool) heldLantern)
		{
			Vector3 lanternDir;
			if (lookPos.x > position.x)
			{
				lanternDir = new Vector3(0f, 0f, -1f);
			}
			else
			{
				lanternDir = new Vector3(0f, 0f, 1f);
			}

			heldLantern.gameObject.transform.rotation = Quaternion.Slerp(
				heldLantern.gameObject.transform.rotation, 
				Quaternion.LookRotation(lanternDir, Vector3.up), 
				Time.deltaTime * slerpRate);
		}

		// z is zeroed after every use above, so the fire target lies on the z = 0 plane.
		lookPos.z = 0f;
	}

	private void HandleMovementInput()
	{
		float axisRaw = Input.GetAxisRaw("Horizontal");
		bool isRunning = false;
		// Input within 0.1 of zero counts as none. Anything beyond gives full moveSpeed, with no
		// analog scaling.
		if (!(Mathf.Abs(axisRaw) <= 0.1f))
		{
			if (axisRaw > 0f)
			{
				velocity.x = moveSpeed;
			}
			else
			{
				velocity.x = 0f - moveSpeed;
			}
		}
		else
		{
			velocity.x = 0f;
		}

		float fallLerpRate = 2f;
		if (!charController.isGrounded)
		{
			// Vertical speed eases toward -fallSpeed at rate 2. After a jump at 20, it shrinks
			// over the following frames and then turns downward.
			velocity.y = Mathf.Lerp(velocity.y, 0f - fallSpeed, Time.deltaTime * fallLerpRate);
			isMidair = true;
		}
		else
		{
			if (velocity.x != 0f)
			{
				isRunning = true;
			}

			if (Input.GetButtonDown("Jump"))
			{
				velocity.y = 20f;
				// DidJump runs as a coroutine on playerAnim, so its wait belongs to that
				// component.
				playerAnim.StartCoroutine_Auto(playerAnim.DidJump());
			}
			else if (isMidair)
			{
				isMidair = false;
				playerAnim.DidLand();
			}
		}

		charController.Move(velocity * Time.deltaTime);
		playerAnim.isRunning = isRunning;
		if ((bool) heldLantern)
		{
			heldLantern.SetIsRunning(isRunning);
		}
	}

	public virtual void AddPoints(float aPoints)
	{
		// Points only accrue while the player is alive.
		if (isAlive)
		{
			points += aPoints;
		}
	}

	public virtual void Die()
	{
		isAlive = false;
	}
}
