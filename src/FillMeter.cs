/*
 * Plays particle effects for the ram's mana power and applies a one-time health penalty for a
 * wrong cut. It also runs a lightning attack on every object tagged "opp". The UseAstraVajra
 * attack creates a target marker for each weapon and aims a pooled lightning bolt at that marker.
 * It then replaces the weapon with a pooled fire effect and adds score for it.
 */
using UnityEngine;

public class FillMeter : MonoBehaviour {
	
	public static FillMeter instance;
	private float index;
	public GameObject[] targetObject;
	public GameObject targetGameObject;
	public ParticleSystem[] ramManaPower = new ParticleSystem[3];
	
	public GameObject[] referenceObj = new GameObject[3];
	private int manaPowerCounter;
	private bool manaPowerReachedMaximum;
	public bool useOnce = true;
	private int currentLife=1;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public void FillRamPower(){
			ManaPowerUse();
	}
	void ResetManaPower(){
		for(int i=0;i <=manaPowerCounter; i++){
			
		}
		for(int i = manaPowerCounter; i<3; i++){
			
		}
	}
	/// <summary>
	/// Shows and plays particle systems 0 and 2, moves system 0 onto referenceObj[0], and stops
	/// both 1.2 s later. System 1 is never used.
	/// </summary>
	void ManaPowerUse(){
		ramManaPower[0].gameObject.SetActive(true);
		ramManaPower[2].gameObject.SetActive(true);
		ramManaPower[0].transform.position = referenceObj[0].transform.position;
		ramManaPower[0].Play();
		ramManaPower[2].Play();
		
		
		Invoke("StopPlayingParticle",1.2f);
	}
	void StopPlayingParticle(){
		ramManaPower[0].Stop();
		ramManaPower[2].Stop();
	}
	public void WrongCut(){
		// Damages only once until MoveObject sets useOnce again for the next Ram arrow that is cut.
		if(useOnce){
			UIManager.instance.DamangeRamHealth(20);
			useOnce = false;
		}
	}
	/// <summary>
	/// Matches weapons and markers by index. All markers are created first, so targetObject is
	/// filled to full length before any of them is placed. If no objects carry the tag, the arrays
	/// are empty and nothing happens.
	/// </summary>
	public void UseAstraVajra(){
		GameObject[] weapons = GameObject.FindGameObjectsWithTag("opp");
		
		GameObject referenceGameObject = GameObject.Find("ReferenceGameObject");
		
		
		targetObject = new GameObject[weapons.Length];
		
		for(int i=0; i<weapons.Length; i++){
			GameObject target = GameObject.Instantiate(targetGameObject) as GameObject;
			target.AddComponent<LightingDestroy>();
			targetObject[i] = target;
			target.transform.parent = referenceGameObject.transform;
		}
		
		// Each pass moves one marker onto its weapon, aims one lightning bolt at it, burns the
		// weapon and adds score once.
		for(int i=0; i<weapons.Length; i++){
			targetObject[i].transform.position = weapons[i].transform.position;
			GameObject light = ObjectPool.instance.GetObjectForType("Lightning Emitter",false);
			light.GetComponent<LightningBolt>().target = targetObject[i].transform;
			BurnWeapon(weapons[i]);
			UIManager.instance.setScore();
		}
		
	}
	
	/// <summary>
	/// Places a pooled Fire1 effect at the object's position, then destroys the object.
	/// </summary>
	void BurnWeapon(GameObject partObj){
		GameObject part = ObjectPool.instance.GetObjectForType("Fire1",false);
		part.transform.position = partObj.transform.position;
		Destroy(partObj);
			
	}
	void UseAstraMaheshwar(){
		ObjectPool.instance.GetObjectForType("BalFire",true);
	}
}
