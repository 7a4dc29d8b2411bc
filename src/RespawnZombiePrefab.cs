/*
 * Once more than three zombies are down, places the next zombie from Zombie at the next
 * LocalRespawn point every fTimeRespawn seconds. Each placement disarms bRespawn. It is armed
 * again on the frame the timer resets, if fewer zombies than points have been placed and fewer
 * Enemy objects than points exist.
 */
using UnityEngine;

public class RespawnZombiePrefab : MonoBehaviour 
{
	public GameObject[]	Zombie;
	public GameObject[] LocalRespawn;
	int ZombiesinScene;
	float fStartTime;
	float fCurrentTime;
	bool bRespawn;
	public float fTimeRespawn = 500;
	string sZombieName = string.Empty;
	bool bStart;
	int iRespawn;
	int iZombie;
	int iTotalRespawn;
	// Use this for initialization
	void Start () 
	{
		fStartTime = Time.time;
		// The number of respawn points, not the size of Zombie, caps both iZombie and the Enemy
		// count, so Zombie needs at least that many entries.
		ZombiesinScene = LocalRespawn.Length;
		print ("LocalRespawn.Length = " + LocalRespawn.Length);
	}
	
	// Update is called once per frame
	void Update () 
	{
		EnemyDown enemyDown = GameObject.Find ("GameMaster").GetComponent <EnemyDown> (); 
		int totalZombiesDown = enemyDown.GetEnemyDown ();
		int EnemiesInScene = GameObject.FindGameObjectsWithTag ("Enemy").Length;
		
		
		// Each frame adds the frame time, so a zombie is placed once per fTimeRespawn.
		fCurrentTime = fCurrentTime + Time.deltaTime ;

		if (totalZombiesDown > 3 && !bStart)
		{
			bStart = true;
			fCurrentTime = 0;
			bRespawn = true;
		}
		if (fCurrentTime >= fTimeRespawn) 
		{
			if(bRespawn)
			{
				print ("fCurrentTime: " + fCurrentTime);
				bRespawn = false;
				print ("iZombie: " + iZombie);
				print ("iRespawn: " + iRespawn);
				Zombie[iZombie].transform.position = LocalRespawn[iRespawn].transform.position;
				Zombie[iZombie].SetActive(true);
				iTotalRespawn++;
				iRespawn++;
				iZombie++;
			}
			fCurrentTime = 0;
		} 
		if (bStart) 
		{
			// This runs on every frame it holds, so iZombie can drop by one per frame toward zero
			// and let earlier zombies in the array be placed again.
			if(iRespawn > 4 && EnemiesInScene <= ZombiesinScene && iZombie > 0)
			{
				iZombie--;
			}
			if (iRespawn >= LocalRespawn.Length) 
			{
				print ("ZombieNumber: " + EnemiesInScene);
				// Wraps to index 1, so LocalRespawn[0] is used only for the very first placement.
				iRespawn = 1;
				fCurrentTime = 0;			
			}

			if (bRespawn) 
			{
			}
			if(fCurrentTime == 0 && !bRespawn)
			{
				if (iZombie < ZombiesinScene) 
				{
					bRespawn = true;
				}
				if (EnemiesInScene >= ZombiesinScene) 
				{
					bRespawn = false;
				}									
			}
		}
	}
	public int CountRespawn()
	{
		return iTotalRespawn;
	}
}
