using UnityEngine;

/// <summary>
/// Orbits target at distance. x is yaw and y is pitch, as fed to Quaternion.Euler(y, x, 0).
/// </summary>
public class OrbitCamera : MonoBehaviour
{

	public Transform target;
	public float distance = 20.0f;
	public float zoomStep = 1;
	public float xSpeed = 500.0f;
	public float ySpeed = 500.0f;
	public float yMinLimit;
	public float yMaxLimit = 50f;
	public float lerpRotation = 10f;
	
	
	private float x = 0.0f;
	private float y = 0.0f;
	private Vector3 distanceVector;
	private Touch touch;
	public static bool isEnable = true;

	float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.
	float minDist = 10;
	float maxDist = 70;


	// Use this for initialization
	void Start()
	{
		// The offset lies along the local -z axis, behind the target.
		distanceVector = new Vector3(0, 0, -distance);
		// The cast to Vector2 drops the z (roll) angle.
		Vector2 angle = transform.localEulerAngles;
		x = angle.y;
		y = angle.x;
		Rotate(x, y);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void LateUpdate()
	{
		// While an IMGUI control holds the pointer, hotControl is non-zero, so dragging GUI does
		// not orbit.
		if (target && isEnable && GUIUtility.hotControl == 0)
		{
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{

				RotateControlsOnPhoneDevices();
				ZoomOnPhoneDevice();
			}
			else
			{
				RotateControlsOnOtherDevice();
				ZoomOnOtherDevice();
			}

		}
	}

	void RotateControlsOnOtherDevice()
	{
		if (Input.GetButton("Fire1"))
		{
			x += Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime;
			y += -Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
			// Pitch is kept within yMinLimit..yMaxLimit, which is 0..50 by default.
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Rotate(x, y);
		}
	}

	void RotateControlsOnPhoneDevices()
	{

		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				touch = Input.GetTouch(0);
				x += touch.deltaPosition.x * 30 * Time.deltaTime ;
				y -= touch.deltaPosition.y * 30 * Time.deltaTime ;
				y = ClampAngle(y, yMinLimit, yMaxLimit);
				Rotate(x, y);
			}
		}
	}

	/// <summary>
	/// The angle is wrapped by 360 once, before the clamp.
	/// </summary>
	float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
		{
			angle += 360;
		}
		if (angle > 360)
		{
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}

	void RotateOld(float x, float y)
	{
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		Vector3 position = rotation * distanceVector + target.position;
		transform.rotation = rotation;
		transform.position = position;
	}

	void Rotate(float x, float y)
	{
		// The rotation eases in. At 60 fps, 10/60 ≈ 0.17 of the remaining turn is covered each
		// frame.
		Quaternion rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(y, x, 0), lerpRotation * Time.deltaTime);
		Vector3 position = rotation * distanceVector + target.position;
		// t is always above 1, and Vector3.Lerp clamps t, so the position snaps to the orbit
		// point.
		transform.position = Vector3.Lerp(transform.position,position,(Time.deltaTime+2));
		transform.rotation = rotation;
	}

	public Vector2 FixTouchDelta(Touch aT)
	{
		// Rescales the touch delta to this frame's length. A zero touch deltaTime gives NaN or
		// Infinity, which falls back to 1.
		float deltaTimeRatio = Time.deltaTime / aT.deltaTime;
		if (float.IsNaN(deltaTimeRatio) || float.IsInfinity(deltaTimeRatio))
			deltaTimeRatio = 1f;

		return aT.deltaPosition * deltaTimeRatio;
	}

	void ZoomOnOtherDevice()
	{
		
		if (Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			ZoomOut();
		}else if (Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			ZoomIn();
		}
	}

	void ZoomOnPhoneDevice()
	{
		if (Input.touchCount == 2)
		{
			// Store both touches.
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				if (Input.GetTouch (1).phase == TouchPhase.Moved) {
					Touch touchZero = Input.GetTouch (0);
					Touch touchOne = Input.GetTouch (1);
			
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
						// The orthographic size is floored at minDist, while the field of view is
						// clamped to minDist..maxDist degrees.
						camera.orthographicSize = Mathf.Max(camera.orthographicSize, minDist);				

					}
					else {
						// Otherwise change the field of view based on the change in distance between the touches.
						camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
			
						// Clamp the field of view between the minimum and maximum distance.
						camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, minDist, maxDist);
					}
				}
			}
		}
	}

	void ZoomIn()
	{
		distance -= zoomStep;
		distanceVector = new Vector3(0, 0, -distance);
		Rotate(x,y);
	}

	void ZoomOut()
	{
		distance += zoomStep;
		distanceVector = new Vector3(0, 0, -distance);
		Rotate(x, y);
	}



	
}
