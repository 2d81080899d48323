/*
 * Shows a game-over overlay once Die is received. It saves the first player's integer score,
 * writes it to the HighScore player preference if it beats the stored value, and draws the result
 * in OnGUI until Enter loads the title scene.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameOverScreen : MonoBehaviour
{
	public bool shouldDraw;

	public GUISkin gameOverSkin;

	private int finalPoints;

	private bool gotHighScore;

	public GameOverScreen()
	{
	}

	public virtual void Die()
	{
		// Repeated Die calls do nothing, so the score and the high-score flag are captured only
		// once.
		if (!shouldDraw)
		{
			gotHighScore = false;
			shouldDraw = true;
			finalPoints = ((PlayerController)GameManager.Singleton().playerControllers[0]).ScoreInt();
			if (finalPoints > PlayerPrefs.GetInt("HighScore"))
			{
				PlayerPrefs.SetInt("HighScore", finalPoints);
				gotHighScore = true;
			}
		}
	}

	public virtual void Update()
	{
		if (shouldDraw && Input.GetKeyDown("return"))
		{
			Application.LoadLevel("title");
		}
	}

	public virtual void OnGUI()
	{
		if (shouldDraw)
		{
			GUI.skin = gameOverSkin;
			GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
			GUILayout.Box("you died.");
			GUILayout.Box(finalPoints + " points");
			if (gotHighScore)
			{
				GUILayout.Box("you got the high score!");
			}
			GUILayout.Box("hit enter to continue");
			GUILayout.EndArea();
		}
	}

	public virtual void Main()
	{
	}
}
