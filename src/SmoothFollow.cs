/*
 * Drives a follow camera that trails a target transform found by the name "EmptyBody". Update runs
 * first each frame and, depending on the GameManager state, eases the shared height toward
 * CameraRotation.y within clamps, pulls the distance from Variables, or resets height, localHeight
 * and distance to this instance's defaults. FixedUpdate then damps the camera's Euler angles
 * toward the target's and places the camera distance units behind it along that damped rotation.
 * SetCameraAngle maps a UserPrefs code to a preset that rotates the target and sets
 * CameraRotation.x.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	/// <summary>
	/// These are static, so every SmoothFollow instance and any other code share one distance,
	/// height and localHeight.
	/// </summary>
	public static float distance;
	public static float height;
	public static float localHeight;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	/// <summary>
	/// Divisor for the lowest allowed height: with localHeight 8.7 the floor is 8.7/10 = 0.87.
	/// </summary>
	public static int minFactor = 10;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Lerp fraction, about 8/60 ≈ 0.13 per frame at 60
	/// fps.
	/// </summary>
	int lerpSpeed = 8;
	float myHeight = 8.7f;
	[HideInInspector] public float myDistance = 5.1f;
	bool setting;
	bool stopLookAt;
	
	/// <summary>
	/// Seeds the shared statics and Variables from the instance defaults, so Update's GAMEPLAY
	/// branch reads back 5.1 as the distance until Variables.cameraDistance changes.
	/// </summary>
	void Start ()
	{
		myHeight = 8.7f;
		myDistance = 5.1f;
		height = myHeight;
		
		localHeight = height;
		stopLookAt = false;
	
		UserPrefs.currentCameraControl = 0;
		
		Variables.cameraDistance = myDistance;
		Variables.cameraHeight = myHeight;
		target = GameObject.Find("EmptyBody").transform;	
	}
	
	void Update()
	{
		// Re-finds the target by name whenever it is missing, for example after the object is
		// destroyed.
		if (!target)
		{
			target=GameObject.Find("EmptyBody").transform;
		}
		
		
		if(GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)  {
			
			// A requested height at or below the floor is pushed slightly above it: 8.7/9 ≈ 0.967
			// instead of 0.87.
			if(CameraRotation.y <= localHeight/minFactor)			
				CameraRotation.y  = localHeight/(minFactor-1);
			
			height = Mathf.Lerp(height,CameraRotation.y, Time.deltaTime * lerpSpeed);
			
			// Clamps the eased height to the range [localHeight/minFactor, localHeight].
			if(height < localHeight/minFactor)			
				height  = localHeight/minFactor;			
			
			if(height > localHeight) 			
				height = localHeight;
			
			myDistance = Variables.cameraDistance;
	
		}
		
		if(GameManager.Instance.GetCurrentGameState() == GameManager.GameState.TUTORIAL)  {									
			
			// Prevent downside rotation
			if(CameraRotation.y <= localHeight/minFactor)			
				CameraRotation.y  = localHeight/(minFactor-1);
			
			height = Mathf.Lerp(height,CameraRotation.y, Time.deltaTime * lerpSpeed);
			
			if(height < localHeight/minFactor)			
				height  = localHeight/minFactor;			
			
			if(height > localHeight) 			
				height = localHeight;
	
		}

		// In the five listed states the values are left as they are; in every other state they are
		// overwritten each frame from myHeight and myDistance.
		if(GameManager.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION
		   || GameManager.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE
		   || GameManager.Instance.GetCurrentGameState() == GameManager.GameState.RATEUS
		   || GameManager.Instance.GetCurrentGameState() == GameManager.GameState.CRASHED
		   || GameManager.Instance.GetCurrentGameState() == GameManager.GameState.TIMEOVER)  {
	
		} else {
		
			height = myHeight;
			localHeight = height;
			distance = myDistance;
		
		}
			
	}
	
	/// <summary>
	/// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so the damping
	/// fraction is rotationDamping times that step.
	/// </summary>
	void FixedUpdate () {
		
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		float wantedRotationAngleX = target.eulerAngles.x;
		float currentRotationAngleX = transform.eulerAngles.x;
		
		float wantedRotationAngleZ = target.eulerAngles.z;
		float currentRotationAngleZ = transform.eulerAngles.z;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the rotation around the x-axis
		currentRotationAngleX = Mathf.LerpAngle (currentRotationAngleX, wantedRotationAngleX, rotationDamping * Time.deltaTime);
		
		// Damp the rotation around the z-axis
		currentRotationAngleZ = Mathf.LerpAngle (currentRotationAngleZ, wantedRotationAngleZ, rotationDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (currentRotationAngleX, currentRotationAngle, currentRotationAngleZ);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Offsets the camera by distance along the negative forward axis of the damped rotation,
		// so its height above the target comes from the pitch angle.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Always look at the target
		transform.LookAt (target);
	}	
	
	/// <summary>
	/// Codes 0 to 8 each select one preset. Any other code only resets the preference to 1 and
	/// applies no view until the next call.
	/// </summary>
	public void SetCameraAngle()
	{
		if (UserPrefs.currentCameraControl == 0)
			SetInitialCameraView();
		else if (UserPrefs.currentCameraControl == 1)
			SetMainCameraView();
		else if (UserPrefs.currentCameraControl == 6)
			SetBottomLeftCameraView();
		else if (UserPrefs.currentCameraControl == 4)
			SetTopLeftCameraView();
		else if (UserPrefs.currentCameraControl == 3)
			SetTopCameraView();
		else if (UserPrefs.currentCameraControl == 2)
			SetTopRightCameraView();
		else if (UserPrefs.currentCameraControl == 8)
			SetBottomRightCameraView();
		else if (UserPrefs.currentCameraControl == 5)
			SetTopFrontCameraView();
		else if (UserPrefs.currentCameraControl == 7)
			SetBottomCameraView();
		else
			UserPrefs.currentCameraControl = 1;
	}
	
	/// <summary>
	/// Each preset sets the target's local rotation to a fixed pitch and a view-specific yaw, then
	/// sets CameraRotation.x to a nearby angle plus CameraRotation.rotationFactor.
	/// </summary>
	void SetTopCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 270, 0));
		CameraRotation.x = 270 + CameraRotation.rotationFactor;
	}
	
	void SetBottomCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 90, 0));
		CameraRotation.x =90 + CameraRotation.rotationFactor;
	}
	
	void SetTopLeftCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 226, 0f));
		CameraRotation.x = 227 + CameraRotation.rotationFactor;
	}
	
	void SetTopRightCameraView()
	{		
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 317, 0));
		CameraRotation.x = 330 + CameraRotation.rotationFactor;
	}
	
	void SetBottomLeftCameraView()
	{		
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 137, 0));
		CameraRotation.x = 136 + CameraRotation.rotationFactor;
	}
	
	void SetBottomRightCameraView()
	{		
		SetDefaultsPosition();
			target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 42, 0));
		CameraRotation.x = 47 + CameraRotation.rotationFactor;
	}
	
	void SetTopFrontCameraView()
	{		
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 180, 0));
		CameraRotation.x = 180 + CameraRotation.rotationFactor;
	}
	
	void SetMainCameraView()
	{		
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 0, 0));	
		CameraRotation.x = CameraRotation.rotationFactor;
	}
	
	void SetInitialCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(14.58727f, 180, 0));	
		CameraRotation.x = CameraRotation.rotationFactor;
	}
			
	/// <summary>
	/// Has an empty body, so calling it at the start of each preset has no effect.
	/// </summary>
	void SetDefaultsPosition()
	{
	}
}
