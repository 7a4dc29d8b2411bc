using UnityEngine;

/// <summary>
/// Ammunition carried (iAmmo) and rounds loaded (iReload) of the grenades.
/// </summary>
public class PlayerGrenadeAmmo : MonoBehaviour
{
	public int iAmmo = 3;

	public int iReload = 1;

	public int GetAmmo()
	{
		return this.iAmmo;
	}

	public int GetReload()
	{
		return this.iReload;
	}
}
