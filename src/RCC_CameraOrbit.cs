using UnityEngine;

/// <summary>
/// Makes the Camera orbiting around the target.
/// </summary>
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Orbit")]
public class RCC_CameraOrbit : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	private float x;
	private float y;
	private Vector3 moveDirection = Vector3.zero;

    Transform myTransform;
    Transform cameraTransform;

    float pitchStep;
    float yawStep;

    void Start()
    {

		// Starts 25 degrees round. y starts at 0 and is clamped to the pitch limits.
		x = -25;

        y = ClampAngle(y, yMinLimit, yMaxLimit);
        Quaternion rotation = Quaternion.Euler(y, x, 0);
        // The camera sits distance behind and 2 units above the target, in the rotated frame.
        Vector3 position = rotation * new Vector3(0.0f, 2f, -distance) + target.position;

       transform.rotation = rotation;
        transform.position = position;


	}

	
	/// <summary>
	/// Copies the current rotation into x and y so the next PlayerRotation carries on from where
	/// the camera points. Pitch reads 0..360, so an upward tilt such as 350 is taken as -10.
	/// </summary>
	public void Last_Rotation(){
		Vector3 angles=transform.eulerAngles;
		x = angles.y;
		y = angles.x > 180 ? angles.x - 360 : angles.x;
	}
    /// <summary>
    /// Horizontal input turns three times faster than vertical. Vertical is subtracted, so positive
    /// input lowers the pitch.
    /// </summary>
    public void PlayerRotation(float horizontal, float vertical)
    {
        pitchStep = vertical * 1f;
        yawStep = horizontal * 3f;
        x += yawStep;
        y -= pitchStep;


        
        y = ClampAngle(y, yMinLimit, yMaxLimit);
        Quaternion rotation = Quaternion.Euler(y, x, 0);
        Vector3 position = rotation * new Vector3(0.0f, 2f, -distance) + target.position;

        transform.rotation = rotation;
        transform.position = position;
    }

	void LateUpdate() {
		
		if (target) {

		}

	}



	/// <summary>
	/// Wraps by 360 only once, then clamps. For example, -370 becomes -10, which is kept within
	/// -20..80.
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}

}
