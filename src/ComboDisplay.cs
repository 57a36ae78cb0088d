/*
 * Plays the combo animation at the origin and sets isScoreAddup 0.2 s later. When the animation
 * stops, the object hides and clears the flag.
 */
using UnityEngine;

public class ComboDisplay : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(GetComponent<Animation>().isPlaying){
			
		}else{
			gameObject.SetActive(false);
			UIManager.instance.isScoreAddup = false;
		}
	}
	
	public void PlayAnimation(){
		gameObject.SetActive(true);
		gameObject.transform.position = new Vector3(0,0,0);
		GetComponent<Animation>().Play();
		Invoke("ActivateTransform",0.2f);
	}
	void ActivateTransform(){
		UIManager.instance.isScoreAddup = true;
	}
}
