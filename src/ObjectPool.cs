using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
	
	public static ObjectPool instance;
	public GameObject[] objectPrefabs;
	private List<GameObject> pooledObjects = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		instance = this;
		// One inactive copy of each prefab waits in the pool.
		foreach(GameObject prefab in objectPrefabs)
		{
			GameObject copy = Instantiate(prefab) as GameObject;
			copy.name = prefab.name;
			copy.SetActive(false);
			pooledObjects.Add(copy);
		}
	}
	
	/// <summary>
	/// Hands out the pooled copy of the prefab named objectType, activated. When none is pooled, a new
	/// copy, unless onlyPooled is set; then, or for an unknown name, null.
	/// </summary>
	public GameObject GetObjectForType(string objectType, bool onlyPooled)
	{
		GameObject pooled = pooledObjects.Find(obj => obj != null && obj.name == objectType);
		if(pooled != null)
		{
			pooledObjects.Remove(pooled);
			pooled.SetActive(true);
			return pooled;
		}
		GameObject prefab = System.Array.Find(objectPrefabs, obj => obj.name == objectType);
		if(onlyPooled || prefab == null)
		{
			return null;
		}
		GameObject copy = Instantiate(prefab) as GameObject;
		copy.name = prefab.name;
		return copy;
	}
}
