/*
 * Removes the object from the ArrowCutter list on GameManager at 0.2 s, then destroys the object
 * 0.01 s later.
 */
using UnityEngine;

public class Death : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("UpdateList",0.2f);	
		Destroy(gameObject, 0.21f);
	}
	
	void UpdateList(){
		GameObject gameManager = GameObject.Find ("GameManager");
			gameManager.GetComponent<ArrowCutter>().allObject.Remove(gameObject);
	}
}
