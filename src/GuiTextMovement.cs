/*
 * Every frame, this moves the object to its parent's position plus WorldOffset. The result is
 * converted to viewport coordinates (0 to 1), and then ScreenOffset is added.
 */
using UnityEngine;

public class GuiTextMovement : MonoBehaviour
{
	private Transform transform;
	private Camera camera;
	private Transform target;
	
	public Vector3 WorldOffset = Vector3.up * 2.0f;
	public Vector3 ScreenOffset = Vector3.zero;
	void Awake()
	{
		transform = GetComponent<Transform>();
		target = transform.parent;
		camera = Camera.main;
	}
	/// <summary>
	/// This runs in LateUpdate so it reads the parent's position after that frame's Update calls
	/// have moved it.
	/// </summary>
	void LateUpdate()
	{
		transform.position = camera.WorldToViewportPoint(target.position + WorldOffset) + ScreenOffset;
	}
}
