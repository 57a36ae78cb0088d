using UnityEngine;

public class FlyText : MonoBehaviour {
	public static FlyText instance;
	private UILabel label;
	public float speed=1;
	private float alpha = 1.0f;
	
	// Use this for initialization
	void Start () {
		// instance stays null until this object has first been active.
		instance = this;
		label = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!gameObject.GetComponent<Animation>().isPlaying){
			// Hides the text once the animation ends; Play restarts it.
			gameObject.SetActive(false);
		}
	}
	
	public void Play(){
		gameObject.SetActive(true);
		gameObject.GetComponent<Animation>().Play();
	}
}
