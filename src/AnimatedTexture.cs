/*
 * Plays a sprite-sheet animation: each frame picks a cell from elapsed time and points the
 * renderer's texture scale and offset at it.
 */
using UnityEngine;

public class AnimatedTexture : MonoBehaviour {
	
	public int rowNumber,colNumber;
	public int colCount = 4;
	public int rowCount = 4;
	public int totalCells = 4;
	public int fps = 10;
	Vector2 offset;
	
	void Update ()
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	
	}
	
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		
		int index = (int) (Time.time * fps);
		index = index % totalCells;
		
		Vector2 size = new Vector2 (1.0f / colCount, 1.0f / rowCount);
		int uIndex = index % colCount;

		int vIndex = index / colCount;

		float offsetU = (uIndex + colNumber) * size.x;
		// V counts from the top: with rowCount 4, size.y is 0.25, so cell row 0 with rowNumber 0
		// gives offset 1 - 0.25 - 0 = 0.75.
		float offsetV = 1.0f - size.y - (vIndex + rowNumber) * size.y;
		
		Vector2 offset = new Vector2 (offsetU, offsetV);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
