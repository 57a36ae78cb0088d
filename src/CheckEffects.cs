using UnityEngine;

public class CheckEffects : MonoBehaviour {
	
	/// <summary>
	/// Only carries this flag; nothing runs in this component.
	/// </summary>
	public bool isLeft;

	// Use this for initialization
	void Start () {
	}

	void Update () {
		
	}
}
