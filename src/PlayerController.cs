using UnityEngine;

/// <summary>
/// Holds whether the player is in shooter mode, which CameraLook reads.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public bool bShooter;

	public bool isShooter()
	{
		return this.bShooter;
	}
}
