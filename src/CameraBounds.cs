/*
 * An extension method that returns the world-space box an orthographic camera sees: size 5 at 16:9
 * gives height 10 and width about 17.8.
 */
using UnityEngine;

public static class CameraBounds {
	
	public static Bounds OrthographicBounds(this Camera camera)
	{
		float screenAspect = 	(float)Screen.width / Screen.height;
		float cameraHeight = 	camera.orthographicSize * 2;
		Bounds bounds = 		new Bounds(
			camera.transform.position,
			new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
		return bounds;
	}
}
