using UnityEngine;

// Based on the Unity wiki's rendering section
// Making it possible to have multiple layers of unlit, mostly
// transparent objects.
public class TransparencyDrawOrder : MonoBehaviour {
	public int drawOrder = 1;
	public GameObject drawnObject;
	
	public virtual void Start () {
		if ( drawnObject )
			drawnObject.renderer.material.renderQueue = checked(3000 + drawOrder);
		else Debug.Log("WARNING: no transparency draw order object set!");
	}
}
