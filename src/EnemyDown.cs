using UnityEngine;

/// <summary>
/// The kill count, kept on GameMaster.
/// </summary>
public class EnemyDown : MonoBehaviour
{
	private int iEnemyDown;

	public int GetEnemyDown()
	{
		return this.iEnemyDown;
	}

	public void SetEnemyDown(int iValue)
	{
		this.iEnemyDown = iValue;
	}
}
