/// <summary>
/// Attaching this script to a camera will make it possible to specify a viewport rectangle in
/// world coordinates instead of normalized ones. It will also maintain the width of the rectangle's
/// edge size, meaning objects will be rendered in exactly the same size regardless of how far away
/// the camera is located.
/// 
/// To understand the difference, play around with the UIViewport/UIViewport.prefab prefab and move the Viewport
/// object in it closer to or further away from the main camera. You will notice how it changes its appearance.
/// 
/// NOTE: This method currently has a problem -- if you adjust your screen size, this camera will not react to that in
/// any way, and the widgets will be re-adjusted on the next update call. Another thing to keep in mind is to make sure
/// you always anchor your widgets to the corners of this camera's root (in the prefab hierarchy), otherwise all bets
/// are off with this one.
/// </summary>

using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are in pixels with the origin at the bottom left, so dividing by the
			// screen size gives the normalized rect, and br.y is the bottom edge. Example: a
			// 1000x800 screen with tl at (100,600) and br at (500,200) gives (0.1, 0.25, 0.4,
			// 0.5).
			Rect rect = new Rect(tl.x/Screen.width, br.y/Screen.height,
				(br.x - tl.x)/Screen.width,
				(tl.y - br.y)/Screen.height);

			// The size scales with the rect height, so with fullSize 1 and height 0.5 the size is
			// 0.5 and objects keep their on-screen size.
			float size = fullSize * rect.height;

			// Values are written only when they change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
