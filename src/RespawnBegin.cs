/*
 * Starts spawning zombies once the front door first opens. After that, while more than one whole
 * second of the current minute has passed and there are fewer Enemy-tagged objects than civil
 * zombies, it fills the respawn points with inactive zombies. When none of the tracked zombies is
 * active, point 0 may take a soldier, policeman or nurse zombie, chosen by the player's
 * machine-gun ammo, pistol ammo or health. The remaining points take civil zombies in array order.
 * Placed zombies get extra difficulty and speed at kill-count tiers read from GameMaster's
 * EnemyDown.
 */
using UnityEngine;

public class RespawnBegin : MonoBehaviour
{
	public GameObject ZombieSoldier , ZombiePoliceman, ZombieNurce;
	public GameObject[] ZombiesCivil;
	public GameObject[] PointRespawn;
	/// <summary>
	/// Counts the zombies placed so far and picks the first point index for the next batch. The
	/// special zombies are only tried while it is zero, and no batch starts once it reaches
	/// PointRespawn.Length.
	/// </summary>
	private int ngo = 0;
	int iZombiesCivil;
	int iLastRespawn = 0;
	private bool bDetect;
	private	float StartTime;
	/// <summary>
	/// Stays 0 until the door first opens and then becomes 1, after which seconds follows the time
	/// since StartTime was reset at that moment.
	/// </summary>
	private int TimeRespawn = 0;
	int seconds;
	public GUIText gText;
	private	bool bStart;

	void Start ()
	{
		iZombiesCivil = ZombiesCivil.Length;
		StartTime = Time.time; // Set the start time

	}
	
	void Update ()
	{
		// GameMaster and DoorFront are found by name every frame, and both must exist for Update
		// to get past here.
		EnemyDown enemyDown = GameObject.Find ("GameMaster").GetComponent <EnemyDown> (); 
		OpenDoor openDoor = GameObject.Find ("DoorFront").GetComponent <OpenDoor> ();
		int totalZombiesDown = enemyDown.GetEnemyDown ();
		int iRespawn = 0;
		int iAux = 0; 
		float t = Time.time - StartTime; // How much time has passed

		// Runs only once, because bStart is set inside; on that frame StartTime is reset so
		// seconds count from the door opening.
		if (openDoor.isOpen () && !bStart)
				{				
					if (!bDetect)
						{
							seconds = 0;
							bDetect = true;
							bStart = true;
							t =  0;
						}
			if (TimeRespawn == 0) 
			{
				TimeRespawn = 1;
				seconds = 0;
				StartTime = Time.time;
			}
				}
		if (TimeRespawn == 1) 
		{
			// Whole seconds within the current minute, from 0 to 59; for example t = 75.4 gives
			// 15.
			seconds = (int)(t % 60);
		}

		if (gText != null) 
		{
		}

		if (seconds > 60) 
		{
			ngo = 0;
			iLastRespawn = 0;
			TimeRespawn = 0;
		}

		if (iRespawn >= PointRespawn.Length)
						bDetect = false;

		if (seconds > 1 && bDetect) 
		{
		
			int EnemiesInScene = GameObject.FindGameObjectsWithTag ("Enemy").Length;

			iRespawn++;
			
			if (EnemiesInScene < iZombiesCivil) 
			{
				// Active civil zombies are counted only before the first placement; after that,
				// only the three special zombies decide whether a new batch may start.
				if(ngo == 0)								// 1
				{
					foreach (GameObject daZombie in ZombiesCivil) 
					{
						if(daZombie.activeSelf)
							iAux++;	
					}
				}
				
				if (ZombieSoldier.activeSelf)
					iAux++;
				
				if (ZombiePoliceman.activeSelf)
					iAux++;
				
				if (ZombieNurce.activeSelf)
					iAux++;
				
				if(iAux == 0 && ngo < PointRespawn.Length)
				{
					PlayerMachineAmmo  getMachine = GameObject.FindGameObjectWithTag ("Player").GetComponent <PlayerMachineAmmo> (); 
					PlayerPistolAmmo   getPistol = GameObject.FindGameObjectWithTag ("Player").GetComponent <PlayerPistolAmmo> (); 
					PlayerHealth		 getHealth = GameObject.FindGameObjectWithTag ("Player").GetComponent <PlayerHealth> (); 					

					// The three choices are tried in order and each needs ngo == 0, so at most one
					// special zombie goes to point 0, and only in the first batch. The tiers add
					// up: with 40 kills the 10 and 30 blocks both run, giving two
					// LevelDifficulty(1) calls and then Turbo(2) followed by Turbo(3).
					if ( getMachine.GetReload () == 0 && ngo == 0 )				   // 1
					{
						ZombieSoldier.transform.position = PointRespawn[ngo].transform.position;
						ZombieSoldier.SetActive(true);
						if(totalZombiesDown >= 10)
						{
							ZombieSoldier.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieSoldier.GetComponent <EnemyControl> ().Turbo(2);
						}
						if(totalZombiesDown >= 30)
						{
							ZombieSoldier.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieSoldier.GetComponent <EnemyControl> ().Turbo(3);
						}
						if(totalZombiesDown >= 50)
						{
							ZombieSoldier.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieSoldier.GetComponent <EnemyControl> ().Turbo(4);
						}
						if(totalZombiesDown >= 100)
						{
							ZombieSoldier.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieSoldier.GetComponent <EnemyControl> ().Turbo(5);
						}
						iRespawn = iLastRespawn;
						ngo++;
					} 
					else if ( getPistol.GetReload () == 0 && ngo == 0 )        // 2
					{
						ZombiePoliceman.transform.position = PointRespawn[ngo].transform.position;
						ZombiePoliceman.SetActive(true);
						if(totalZombiesDown >= 10)
						{
							ZombiePoliceman.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombiePoliceman.GetComponent <EnemyControl> ().Turbo(2);
						}
						if(totalZombiesDown >= 30)
						{
							ZombiePoliceman.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombiePoliceman.GetComponent <EnemyControl> ().Turbo(3);
						}
						if(totalZombiesDown >= 50)
						{
							ZombiePoliceman.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombiePoliceman.GetComponent <EnemyControl> ().Turbo(4);
						}
						if(totalZombiesDown >= 100)
						{
							ZombiePoliceman.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombiePoliceman.GetComponent <EnemyControl> ().Turbo(5);
						}
						iRespawn = iLastRespawn;
						ngo++;
					} 
					else if ( getHealth.GetLife () <= 50 && ngo == 0 )             // 3
					{
						ZombieNurce.transform.position = PointRespawn[ngo].transform.position;
						ZombieNurce.SetActive(true);
						if(totalZombiesDown >= 10)
						{
							ZombieNurce.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieNurce.GetComponent <EnemyControl> ().Turbo(2);
						}
						if(totalZombiesDown >= 30)
						{
							ZombieNurce.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieNurce.GetComponent <EnemyControl> ().Turbo(3);
						}
						if(totalZombiesDown >= 50)
						{
							ZombieNurce.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieNurce.GetComponent <EnemyControl> ().Turbo(4);
						}
						if(totalZombiesDown >= 100)
						{
							ZombieNurce.GetComponent <EnemyControl> ().LevelDifficulty(1);
							ZombieNurce.GetComponent <EnemyControl> ().Turbo(5);
						}
						iRespawn = iLastRespawn;
						ngo++;
					}
					
					// Civil zombies are taken from index 0 while points run from ngo, so
					// ZombiesCivil needs at least PointRespawn.Length - ngo entries. The start
					// index i is read once, even though ngo grows inside the loop.
					iRespawn = 0;
					for(int i = ngo;i < PointRespawn.Length ;i++)
					{
						EnemyControl GetEnemyControl = ZombiesCivil[iRespawn].GetComponent <EnemyControl> ();
		
						// A dead civil zombie, or one still active from before, is skipped and
						// this point left empty; the next index is tried for the next point.
						if(!GetEnemyControl.isDead() && !ZombiesCivil[iRespawn].activeSelf)
						{	
							ZombiesCivil[iRespawn].transform.position = PointRespawn[i].transform.position;
							ZombiesCivil[iRespawn].SetActive(true);
							if(totalZombiesDown >= 10)
							{
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().LevelDifficulty(1);
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().Turbo(2);
							}
							// Civil zombies have no 30-kill tier; at 100 kills all three blocks
							// run, ending with Turbo(3.5f) and Force(20).
							if(totalZombiesDown >= 50)
							{
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().LevelDifficulty(1);
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().Turbo(3);
							}
							if(totalZombiesDown >= 100)
							{
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().LevelDifficulty(1);
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().Turbo(3.5f);
								ZombiesCivil[iRespawn].GetComponent <EnemyControl> ().Force (20);
							}
							ngo++;
						}
						iRespawn++;
					}
				}	
			}
		}		
	}
	/// <summary>
	/// True once the door opening has triggered spawning.
	/// </summary>
	public bool isDanger()
	{
		return bDetect;
	}
}
