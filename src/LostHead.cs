/*
 * Play shows the object and starts its Animation. While the animation runs, the object rises at
 * speed units per second, and it deactivates itself once the animation stops.
 */
using UnityEngine; 

public class LostHead : MonoBehaviour {
	
	public float speed = 10f ;
	
	// Use this for initialization
	void Start () {
		
		gameObject.GetComponent<TextMesh>().text = string.Empty ;
		
	}
	
	public void Play () {
		
		gameObject.SetActive( true ) ;
		gameObject.GetComponent<Animation>().Play() ;
		Debug.Log ( "called" ) ;
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( gameObject.GetComponent<Animation>().isPlaying ) {
			
			// Scaling by Time.deltaTime makes speed 10 move 10 units per second on the local y
			// axis.
			transform.Translate ( 0.0f, speed * Time.deltaTime, 0.0f ) ;
			
		}
		else {
			
			gameObject.SetActive( false ) ;
			
		}
		
	}

}
