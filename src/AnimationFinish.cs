using UnityEngine;

public class AnimationFinish : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
        // The object is destroyed on the first frame its animation is not playing.
        if(!animation.isPlaying)
        {
            // The arrow effect is over, so the next cut may show one again.
            GameController.instance.isPreviousParticleRunning = false;
            Destroy(gameObject);
        }
	}
}
