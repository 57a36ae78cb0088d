using UnityEngine;

public class BoomTexture : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Also destroys right away if the animation never started.
		if(GetComponent<Animation>().isPlaying){
			
		}else{
			Destroy(gameObject);
		}
	}
}
