using UnityEngine;

public class LightingDestroy : MonoBehaviour {
	
	// The lightning's target marker goes one second after it appears.
	void Start () {
		Destroy(gameObject, 1f);
	}
}
