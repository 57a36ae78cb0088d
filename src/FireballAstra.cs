using UnityEngine;

public class FireballAstra : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0,0,Time.deltaTime * speed);
		// Past world z 39 it deals 50 health damage and removes itself.
		if(gameObject.transform.position.z>39){
			UIManager.instance.DoHealthDown(50);
			
			Destroy(gameObject);
		}
	}
}
