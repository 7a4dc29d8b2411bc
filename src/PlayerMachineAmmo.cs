using UnityEngine;

/// <summary>
/// Ammunition carried (iAmmo) and rounds loaded (iReload) of the machine gun.
/// </summary>
public class PlayerMachineAmmo : MonoBehaviour
{
	public int iAmmo = 120;

	public int iReload = 30;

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
