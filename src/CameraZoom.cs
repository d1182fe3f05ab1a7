/*
 * Turns one- and two-finger touches into camera moves over the ground plane y = 0. Each frame,
 * Update first stores a pan vector in fields, and with two fingers also a zoom amount and a turn
 * amount. It then moves the camera toward viewPoint, clamps its height to [10, 200] and x and z to
 * [-150, 150], turns it about the vertical axis and pans it.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
	Vector3 moveVector = Vector2.zero;
	Vector3 viewPoint = Vector3.zero;
	Touch touch;
	Vector2 curPos = Vector2.zero;
	float x;
	float y;
	float zoom;
	float angle;
	bool isZoom;
	bool isEnter;
	static float  zoomSpeed = 5;
	static float rotateSpeed = 60;
	static float moveSpeed = 2;
	
	void Start() 
	{
		GameContext.ratio = Mathf.Min(Screen.width/480f, Screen.height/360f);
	}

	/// <summary>
	/// Projects a screen point onto the ground plane y = 0. If the ray misses the plane, it returns
	/// Vector3.zero.
	/// </summary>
	Vector3 GetPoint(Vector3 screenPoint)
	{	        
		Ray ray = camera.ScreenPointToRay(screenPoint);
		Plane p = new Plane(Vector3.up, Vector3.zero);
		float dist = 0;
		if(p.Raycast(ray, out dist)) 
		{
			return ray.GetPoint(dist);
		}
		else return Vector3.zero;
	}
	
	void Update()
	{
		if (Input.touchCount == 1) {//Pan
			zoom = 0;
			angle = 0;
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				// Ground point under the finger now minus the ground point under its previous
				// position, so the pan is in world units, not pixels.
				moveVector = GetPoint(Input.GetTouch(0).position) - GetPoint((Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition));
			}
			else {
				moveVector = Vector2.zero;
			}
		}else if (Input.touchCount == 2) {//Zoom & Rotate
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				
			// The zoom target, viewPoint, is fixed at the fingers' midpoint on the frame either touch
			// begins.
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
			{
				Vector2 averageCenter = (touchOne.position + touchZero.position) * 0.5f;
				Ray ray = camera.ScreenPointToRay(averageCenter);
				Plane p = new Plane(Vector3.up, Vector3.zero);
				float dist = 0;
				if(p.Raycast(ray, out dist)) 
				{
					viewPoint = ray.GetPoint(dist);
				}
			}

			Vector2 prevDelta = touchZeroPrevPos - touchOnePrevPos;
			Vector2 delta = touchZero.position - touchOne.position;
			// Positive when the fingers spread and negative when they pinch, in pixels per frame.
			zoom = delta.magnitude - prevDelta.magnitude;
			Vector3 pan1 = GetPoint(Input.GetTouch(0).position) - GetPoint((Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition));
			Vector3 pan2 = GetPoint(Input.GetTouch(1).position) - GetPoint((Input.GetTouch(1).position-Input.GetTouch(1).deltaPosition));
			moveVector = (pan1 + pan2)/2;
			// The previous finger vector turned 90 degrees, dotted with the current one and
			// divided by both lengths, is the sine of the turn between frames, in [-1, 1]; a
			// quarter turn from (1,0) to (0,1) gives 1.
			angle = Vector2.Dot(new Vector2(-prevDelta.y, prevDelta.x), delta) / (prevDelta.magnitude*delta.magnitude);			
		} 
		
		// Three or more touches move nothing.
		if(Input.touchCount == 1 || Input.touchCount == 2)
		{
			// Moves the fraction zoom * 5 / Screen.height of the way to viewPoint; at a height of
			// 720, a 36-pixel spread moves the camera a quarter of the way.
			camera.transform.position += ((viewPoint - camera.transform.position) * zoom * zoomSpeed / Screen.height);
			
			if(camera.transform.position.y <= 10) {
				camera.transform.position = new Vector3(camera.transform.position.x, 10, camera.transform.position.z);
			}
			if(camera.transform.position.y > 200) {
				camera.transform.position = new Vector3(camera.transform.position.x, 200, camera.transform.position.z);
			}
			if(camera.transform.position.x > 150) {
				camera.transform.position = new Vector3(150, camera.transform.position.y, camera.transform.position.z);
			}
			if(camera.transform.position.x < -150) {
				camera.transform.position = new Vector3(-150, camera.transform.position.y, camera.transform.position.z);
			}
			if(camera.transform.position.z > 150) {
				camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, 150);
			}
			if(camera.transform.position.z < -150) {
				camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -150);
			}
			// Turning by -angle * 60 degrees about -up equals angle * 60 degrees about up, so a
			// sine of 0.5 turns the camera 30 degrees in one frame.
			camera.transform.RotateAround(camera.transform.position, -Vector3.up, -angle * rotateSpeed);
			
			// Only the horizontal part is used, doubled, and subtracted, so the camera moves
			// against the drag and the scene slides with the finger.
			camera.transform.position -= new Vector3(moveVector.x, 0, moveVector.z) * moveSpeed;
		}
	}
}
