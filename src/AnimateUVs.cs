/*
 * Scrolls the UITexture material's texture each frame while currState is Move; OnDisable resets
 * the vertical offset to zero.
 */
using UnityEngine;

public class AnimateUVs : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 0.0f, 1.0f );
	public string textureName = "_MainTex";
	public enum State{
		Move=0,
		Stop=1		
	}
	public State currState = State.Move;
	public float speedControl = 0.5f;
	Vector2 uvOffset = Vector2.zero;
	
	void Update() 
	{
		if(currState==State.Move)
		{
			uvOffset += ( uvAnimationRate * Time.deltaTime )*speedControl;
			gameObject.GetComponent<UITexture>().material.SetTextureOffset( textureName, uvOffset );
			Debug.Log(uvOffset.y);
			// Only a negative y rate reaches this; the wrapped value is applied on the next frame.
			if(uvOffset.y <= -1)
			{
				uvOffset.y = 0.7f;
			}
		}
	}
	
	void OnDisable(){
		uvOffset.y = 0;
	}
}
