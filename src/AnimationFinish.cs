using UnityEngine;

public class AnimationFinish : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
        // The object is destroyed on the first frame its animation is not playing.
        if(!animation.isPlaying)
        {
            Destroy(gameObject);
        }
	}
}
