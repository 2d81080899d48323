using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerHUD : MonoBehaviour
{
	public GUISkin scoreSkin;
	public GUISkin healthSkin;

	public virtual void OnGUI()
	{
		// Always shows the first registered player, so the list must have one entry before the HUD
		// draws.
		object obj = GameManager.Singleton().playerControllers[0];
		if (!(obj is PlayerController))
		{
			obj = RuntimeServices.Coerce(obj, typeof(PlayerController));
		}

		PlayerController playerController = (PlayerController) obj;
		GUI.skin = scoreSkin;
		// Both boxes span the whole screen; each skin decides where its text lands.
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), RuntimeServices.op_Addition(" ", playerController.ScoreInt()));
		GUI.skin = healthSkin;
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), RuntimeServices.op_Addition("hp:", playerController.HealthInt()));
	}
}
