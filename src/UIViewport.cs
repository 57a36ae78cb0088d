using UnityEngine;

/// <summary>
/// Viewport script. Attach to a camera, placing the second anchor on top of it.
/// It will force its camera to be within the area between the two anchors.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera used to calculate the area for the viewport.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// The two anchors that mark the corners of the viewport area.
	/// </summary>

	public Transform topLeft, bottomRight;

	/// <summary>
	/// The camera size used when the viewport covers the full height of the screen.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera and fall back to the main camera if no source camera was specified.
	/// </summary>

	void Start ()
	{
		mCam = camera;

		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's viewport rectangle and size.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Anchor screen points become normalized viewport coordinates, with y taken from the
			// bottom-right anchor because screen y grows upward. Anchors at (100,600) and
			// (500,200) on a 1000x800 screen give rect (0.1, 0.25, 0.4, 0.5).
			Rect rect = new Rect(	a.x / Screen.width,
									b.y / Screen.height,
									(b.x - a.x) / Screen.width,
									(a.y - b.y) / Screen.height );

			// Scaling by rect height keeps world units per pixel equal to a full-height camera, so
			// a half-height viewport gets half of fullSize.
			float targetSize = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != targetSize) mCam.orthographicSize = targetSize;
		}
	}
}
