using UnityEngine;

public class AstraTwo : MonoBehaviour {
	public static AstraTwo instance;
	public ParticleSystem[] astraTwoParticle;
	public GameObject areaCollider;
	public GameObject audio;
	public float TimeOnScreen = 6;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	void DeactiveAstra()
	{
		for(int i=0 ; i < astraTwoParticle.Length ; i++)
		{
			astraTwoParticle[i].gameObject.SetActive(false);
		}
		areaCollider.SetActive(false);	
		audio.SetActive(false);
	}
	
	public void ActiveAstra()
	{
		for(int i=0 ; i < astraTwoParticle.Length ; i++)
		{
			astraTwoParticle[i].gameObject.SetActive(true);
		}
		areaCollider.SetActive(true);
		audio.SetActive(true);
		// Everything switches off TimeOnScreen seconds after the latest call: each call replaces
		// the shutdown that an earlier one scheduled.
		CancelInvoke("DeactiveAstra");
		Invoke("DeactiveAstra",TimeOnScreen);
	}
}
