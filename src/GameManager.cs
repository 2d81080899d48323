/*
 * Static singleton built once by the static constructor. It shares the scene's lantern and the
 * list of PlayerController objects between components. Reset empties both; index 0 of
 * playerControllers is the player that enemies and the game-over screen score against.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameManager
{
	public const int playerTeam = 0;

	public const int enemyTeam = 1;

	public Lantern lantern;

	public UnityScript.Lang.Array playerControllers;

	private static GameManager instance;

	public GameManager()
	{
		playerControllers = new UnityScript.Lang.Array();
	}

	static GameManager()
	{
		instance = new GameManager();
	}

	public static GameManager Singleton()
	{
		return instance;
	}

	public virtual void AddPointsForPlayer(float aPoints, int aPlayerIndex)
	{
		((PlayerController)playerControllers[aPlayerIndex]).AddPoints(aPoints);
	}

	public virtual void Reset()
	{
		playerControllers.Clear();
		lantern = null;
	}

	public virtual void Main()
	{
	}
}
