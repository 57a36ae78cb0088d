/*
 * Cycles the object's texture on a timer and destroys the object after the fourth texture. On
 * request it shows a row of child objects moving at ramSpeed -12. Start records the instance and
 * hides the animObj objects until PlayAnimToDamage shows them.
 */
using UnityEngine;

public class AutoDegrade : MonoBehaviour {
	
	public static AutoDegrade instance;
	public Texture2D[] texture;
	public GameObject[] animObj;
	
	private int count=0;
	
	// Use this for initialization
	void Start () {
		instance = this;
		InvokeRepeating("ChangeTexture",float.Epsilon,0.9f);
		for(int i=0; i<animObj.Length; i++){
			animObj[i].SetActive(false);
		}
	}
	
	void ChangeTexture(){
		gameObject.renderer.material.mainTexture = texture[count];
		count++;
		// Calls run at about 0, 0.9, 1.8 and 2.7 s and show textures 0 to 3. Destruction follows
		// at about 3.2 s, before a fifth call could happen.
		if(count==4){
			Destroy(gameObject,0.5f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PlayAnimToDamage(){
		int count=0;
		Debug.Log("Play ANimation "+animObj.Length);
		// Odd i go to x=2 and even i to x=0, -2, -4 and so on; this count is local, so the texture
		// counter is untouched. Indices 1 and 2 are flipped on z on every pass, so at least three
		// objects are needed.
		for(int i=1; i<=animObj.Length;i++){
			animObj[i-1].SetActive(true);
			animObj[i-1].GetComponent<MoveObject>().ramSpeed = -12;
			if(i%2==0){
				animObj[i-1].transform.localPosition = new Vector3(-count,0,0);
				count+=2;
			}else{
				animObj[i-1].transform.localPosition = new Vector3(2,0,0);
			}
			animObj[1].transform.localScale = new Vector3(1,1,-1);
			animObj[2].transform.localScale = new Vector3(1,1,-1);
		}
	}
	
}
