/*
 * Turns this object from a touch joystick, only on Android, iPhone and Windows Phone 8 players and
 * only while the PlayerController on the same object reports shooter mode. Start detects the
 * platform once, and LateUpdate then adds the joystick input to the yaw and the pitch.
 */
using UnityEngine;

public class CameraLook : MonoBehaviour {
	public Joystick rotateJoystick;	
	string sPlatform;
	float rotationY = 0F;
	public float sensitivityX = 15.0f;
	public float sensitivityY = 15.0f;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	bool bmobile = false;
	bool bModoShooter = false;
	
	bool bResetCam = false;
	void LateUpdate () {
		PlayerController player =GetComponent<PlayerController>();
		bModoShooter = player.isShooter();
		
		if (bmobile && bModoShooter && rotateJoystick.tapCount > 0) 
		{
			float rotationX = transform.localEulerAngles.y + rotateJoystick.position.x * sensitivityX;
			
			// Pitch accumulates across frames and is clamped, so with the defaults it stays within
			// -60 to 60 degrees.
			rotationY += rotateJoystick.position.y * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
	}
	
	void Start () {
		if (Application.platform == RuntimePlatform.Android) 
		{ bmobile = true;} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{ bmobile = true;} 
		else if (Application.platform == RuntimePlatform.WP8Player) 
		{ bmobile = true;}
		sPlatform = Application.platform.ToString();
}

public void ResetCam (){
		bResetCam = true;
}
public Quaternion LastAngle()
{
	
	// Keeps only the yaw: a rotation of (-20, 90, 0) gives back (0, 90, 0).
	return Quaternion.Euler(0, transform.rotation.eulerAngles.y ,0);
}

}
