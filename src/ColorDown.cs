/*
 * Fades the texture out over two seconds when enabled and hides the object once alpha reaches
 * zero. Disabling resets it to opaque white.
 */
using UnityEngine;

public class ColorDown : MonoBehaviour {

	void OnEnable(){
		TweenAlpha.Begin(gameObject,2.0f,0);
	}
	void OnDisable(){
		gameObject.GetComponent<UITexture>().color = new Color(1.0f,1.0f,1.0f,1.0f);
	}
	// Update is called once per frame
	void Update () {
		if(gameObject.GetComponent<UITexture>().color.a<=0.0f){
			gameObject.SetActive(false);
		}
	}
}
