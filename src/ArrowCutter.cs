/*
 * Turns a touch drag in the PLAY state into a trail of marker objects. Each frame where touch 0 is
 * moving and a raycast hits something not tagged pointer, a smallObject clone is spawned at the
 * hit point with y fixed at 1, and slicer moves there. Trail segments are stretched to the gap
 * between consecutive markers. In any frame with no moving first touch, including no touch at all,
 * GameController.setCounter is called and naming restarts at Object1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowCutter : MonoBehaviour {
	
	public Camera cam;
	public GameObject slicer;
	public GameObject smallObject;
	RaycastHit hit;
	public bool startCount;
	Vector2 XY = Vector2.zero;
	int objectCount = 1;
	public List<GameObject> allObject = new List<GameObject>();
	
	private void DestroySmallObject()
	{
		// Removes every object tagged pointer in the scene.
		GameObject[] markers = GameObject.FindGameObjectsWithTag("pointer");
		foreach(GameObject marker in markers)
		{
			Destroy(marker);
		}
	}
	// Update is called once per frame
	void Update () {
		if(GameController.instance.GameState == GameController.State.PLAY)
		{
			if(Input.touchCount > 0)
			{
				// XY ends up as the last touch's position, while the Moved check below looks at
				// touch 0.
				foreach(Touch iTouch in Input.touches)
				{
					XY = iTouch.position;

				}
			}
			
			
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Ray ray = cam.ScreenPointToRay(XY);
				
				if(Physics.Raycast(ray,out hit,100))
				{
					startCount = true;
					slicer.transform.position = new Vector3(hit.point.x,1,hit.point.z);
					
					// Hits on objects tagged pointer spawn nothing.
					if(hit.collider.gameObject.tag != "pointer")
					{
						GameObject clone = Instantiate(smallObject,new Vector3(hit.point.x,1,hit.point.z),Quaternion.identity) as GameObject;
						clone.name = "Object"+objectCount;
						allObject.Add(clone);
						objectCount++;
					}	
					// Segments longer than 3 units are stretched along x to their length, and
					// the newest segment requests a swipe sound when it is longer than 4 units.
					for(int i=0 ; i<allObject.Count-1; i++)
					{
						float dist = Vector3.Distance(allObject[i].transform.position,allObject[i+1].transform.position);
						// dist2 is always the newest segment and is recomputed on each pass. For
						// example, with markers 5 units apart, segment i is scaled to x = 5 and
						// the sound is requested.
						float dist2 = Vector3.Distance(allObject[allObject.Count-1].transform.position , allObject[allObject.Count-2].transform.position);
						Debug.Log("Distance " + dist + " Left Distance " + dist2);
						if(dist>3)
						{
							allObject[i].transform.localScale = new Vector3(dist,1,1);
						}
						if(dist2>4)
						{
							AudioManager.instance.PlaySwipeSound();
						}
						if(dist2>3)
						{
							allObject[allObject.Count-1].transform.localScale = new Vector3(dist2,1,1);
						}
					}
				}
			}
			else
			{
				startCount = false;
				GameController.instance.setCounter();
				objectCount =1;
			}
			
		}
	}
}
