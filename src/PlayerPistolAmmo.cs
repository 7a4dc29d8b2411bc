using UnityEngine;

/// <summary>
/// Ammunition carried (iAmmo) and rounds loaded (iReload) of the pistol gun.
/// </summary>
public class PlayerPistolAmmo : MonoBehaviour
{
	public int iAmmo = 48;

	public int iReload = 12;

	public int GetAmmo()
	{
		return this.iAmmo;
	}

	public void SetAmmo(int iValue)
	{
		this.iAmmo = iValue;
	}

	public int GetReload()
	{
		return this.iReload;
	}
}
