/*
 * Spins the object around a vertical axis through its bounds centre at speed degrees per second.
 */
using UnityEngine;

public class ClockWIseRotation : MonoBehaviour {

	public float speed = 0 ;
	void Start () {
	
	}
	
	void Update () {
		transform.RotateAround(renderer.bounds.center, new Vector3(0.0f, 1.0f, 0.0f), Time.deltaTime * speed);
	}
}
