/*
 * Checks connectivity by fetching a fixed web address with WWW; any request error counts as
 * offline.
 */
using UnityEngine;
using System.Collections;

public class CheckInternet : MonoBehaviour {

	public static CheckInternet instance;
	
	private bool isInternet;
	private string url="http://google.com";
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	/// <summary>
	/// Starts a new check but returns the flag left by the last finished check, so the first call
	/// returns false.
	/// </summary>
	public bool isConnected()
	{
		StartCoroutine(checkInternetConnection());
		return isInternet;
	}
	 
	IEnumerator checkInternetConnection(){
		WWW web = new WWW(url);
		yield return web;
		if(web.error != null)
		{
			isInternet=false;
		}
		else
		{
			isInternet=true;
		}
	}
}
