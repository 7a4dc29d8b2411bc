using UnityEngine;

/// <summary>
/// Ammunition carried (iAmmo) and rounds loaded (iReload) of the shotgun.
/// </summary>
public class PlayerShotGunAmmo : MonoBehaviour
{
	public int iAmmo = 24;

	public int iReload = 8;

	public int GetAmmo()
	{
		return this.iAmmo;
	}

	public int GetReload()
	{
		return this.iReload;
	}
}
