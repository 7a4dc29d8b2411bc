/*
 * A trigger sensor that stores the name of the last non-enemy collider to enter, and separately
 * whether a Player-tagged collider is inside. ResetWho clears both the name and the player flag.
 */
using UnityEngine;

public class ReturnTrigger : MonoBehaviour 
{
	string Who;	
	string sPlayer;	
	bool bDetect;
	bool bPlayerDetect;

	void OnTriggerEnter (Collider other) 
	{
		if(other.tag != "Enemy" && other.tag != "EnemyFight")
		{
			Who = other.name;
			bDetect = true;
		}
		if (other.tag == "Player") 
		{
			sPlayer	= other.name;
			bPlayerDetect = true;			
		}
	}	
	void OnTriggerExit (Collider other) 
	{
		// Any non-enemy collider that leaves clears the name and flag, even if another non-enemy
		// is still inside.
		if(other.tag != "Enemy" && other.tag != "EnemyFight")
		{
			Who = string.Empty;
			bDetect = false;
		}

		if (other.tag == "Player") 
		{
			sPlayer	= other.name;
			bPlayerDetect = false;			
		}
	}
	public string areWho()
	{
		return Who;
	}
	public void ResetWho()
	{
		Who = string.Empty;
		bPlayerDetect = false;
	}
	public bool isDetect()
	{
		return bDetect;
	}
	public bool isPlayer()
	{
		return bPlayerDetect;
	}
	public string PlayerName()
	{
		return sPlayer;
	}
}
