using UnityEngine;

public class NewCameraZoom : MonoBehaviour
{
	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f; 
	float zoom;
	float angle;
	
	Vector3 moveVector = Vector2.zero;
	Vector3 viewPoint = Vector3.zero;
	
	static float rotateSpeed = 60;
	
	/// <summary>
	/// One finger only records moveVector. A pinch changes the lens, not the position.
	/// </summary>
	void Update()
	{
		if (Input.touchCount == 1) {//Pan

			
			zoom = 0;
			angle = 0;
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				moveVector = GetPoint(Input.GetTouch(0).position) - GetPoint((Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition));
			}
			else {
				moveVector = Vector2.zero;
			}
		}
		
		// If there are two touches on the device...
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			
			// ... change the orthographic size based on the change in distance between the touches.
			if(camera.isOrthoGraphic) {
				
				camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Make sure the orthographic size never drops below zero.
				camera.orthographicSize = Mathf.Max(camera.orthographicSize, 0.1f);
			}
			else {
				// Otherwise change the field of view based on the change in distance between the touches.
				camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 0 and 180.
				camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 0.1f, 179.9f);
			}
		}
		// Rotating about the camera's own position only turns it around world up. It does not
		// orbit.
		camera.transform.RotateAround(camera.transform.position, -Vector3.up, -angle * rotateSpeed);
	}
	
	/// <summary>
	/// Returns the hit on the plane y = 0, or Vector3.zero if there is none, and caches the hit in
	/// viewPoint.
	/// </summary>
	Vector3 GetPoint(Vector3 screenPoint)
	{	        
		Ray ray = camera.ScreenPointToRay(screenPoint);
		Plane p = new Plane(Vector3.up, Vector3.zero);
		float dist = 0;
		if(p.Raycast(ray, out dist)) 
		{
			viewPoint = ray.GetPoint(dist);
			return viewPoint;
		}
		else return Vector3.zero;
	}
}
