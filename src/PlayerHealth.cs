using UnityEngine;

/// <summary>
/// The player's life, 100 at start.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	public int iLife = 100;

	public int GetLife()
	{
		return this.iLife;
	}

	public void SetLife(int iValue)
	{
		this.iLife = iValue;
	}
}
