using UnityEngine;

/// <summary>
/// The player's state as other scripts read it: the weapon in hand, the roll, the hit reaction and
/// death.
/// </summary>
public class PlayerCommand : MonoBehaviour
{
	/// <summary>
	/// The weapon in hand: 2 machine gun, 3 pistol, 5 shotgun.
	/// </summary>
	public int iTypeGame = 2;

	public int isTypeGame()
	{
		return this.iTypeGame;
	}

	/// <summary>
	/// Plays the player's hit reaction.
	/// </summary>
	public void Hit1()
	{
		base.GetComponent<Animator>().SetInteger("Hit", 1);
	}

	public bool isRoll()
	{
		return base.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base.roll");
	}

	public bool isDie()
	{
		return base.GetComponent<PlayerHealth>().GetLife() <= 0;
	}
}
