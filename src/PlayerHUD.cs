/*
 * Draws the first registered player's rounded score and health as two full-screen GUI boxes, each
 * with its own skin.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerHUD : MonoBehaviour
{
	public GUISkin scoreSkin;
	public GUISkin healthSkin;

	public virtual void OnGUI()
	{
		// Index 0 is the first PlayerController that registered itself in its Start.
		PlayerController playerController = (PlayerController) GameManager.Singleton().playerControllers[0];
		GUI.skin = scoreSkin;
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), " " + playerController.ScoreInt());
		GUI.skin = healthSkin;
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), "hp:" + playerController.HealthInt());
	}
}
