/*
 * Resets game state on load; Escape quits, and Return loads the scene named "1".
 */
using UnityEngine;

public class TitleScreen :  MonoBehaviour {
	
	public virtual void Start() { GameManager.Singleton().Reset(); }
	
	public virtual void Update () {
		if ( Input.GetKeyDown("escape") )
			Application.Quit();
		if ( Input.GetKeyDown("return") )
			Application.LoadLevel("1");
	}
}
