using UnityEngine;

/// <summary>
/// The zombie's life; a respawn sets it back to 100.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
	public int iLife = 100;

	public void SetLife(int iValue)
	{
		this.iLife = iValue;
	}
}
