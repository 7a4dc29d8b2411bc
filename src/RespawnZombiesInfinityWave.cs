/*
 * Keeps zombies coming after more than one kill. Each time fTimeRespawn seconds have passed, the
 * next zombie in Zombies, cycling, is moved to a random Respawn-tagged point, activated and given
 * RespawnActive. Placement pauses while at least iTotalNumberZombiesScene of the zombies are
 * active. Start primes every zombie once with RespawnActive and then hides it.
 */
using UnityEngine;

public class RespawnZombiesInfinityWave : MonoBehaviour 
{
	public GameObject[] Zombies;
	public float fTimeRespawn = 50;
	public int iTotalNumberZombiesScene = 4;	
	private bool bStart;
	float fStartTime;
	float fCurrentTime;
	int ZombiesinScene;
	GameObject[] PointRespawn;
	private int iRespaw;
	private int iZc = 1;
	private bool bStartZombies;
	int isz;
	int iZombieRes;
	bool bPausa;
	
	void Start () 
	{	
		fStartTime = Time.time;
		ZombiesinScene = Zombies.Length;

		// Points are cached here, but the point count is taken again every frame in Update, so the
		// number of Respawn-tagged objects has to stay the same.
		PointRespawn = GameObject.FindGameObjectsWithTag ("Respawn");	
		ActivateRespawn ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		OpenDoor openDoor = GameObject.Find ("DoorFront").GetComponent <OpenDoor> ();
		EnemyDown enemyDown = GameObject.Find ("GameMaster").GetComponent <EnemyDown> (); 
		int PointRespawnLength = GameObject.FindGameObjectsWithTag ("Respawn").Length;
		int totalZombiesDown = enemyDown.GetEnemyDown ();
		
		// With the default of 4, once four of Zombies are active, the next one is placed only
		// after one of them deactivates.
		if (ZombiesLives() >= iTotalNumberZombiesScene) 
		{
			bPausa = true;
		}
		if (ZombiesLives () < iTotalNumberZombiesScene) 
		{
			bPausa = false;
		}
		

		// The frame time is added every frame, so a zombie is placed once per fTimeRespawn.
		fCurrentTime = fCurrentTime + Time.deltaTime ;
		if (totalZombiesDown > 1 && !bPausa && fCurrentTime > fTimeRespawn ) 
		{				
			fStartTime = Time.time;
			fCurrentTime = 0;

			// Cycles through Zombies in order and wraps to 0, whether or not that zombie is still
			// active.
			if (iZombieRes >= Zombies.Length)
			{
				iZombieRes = 0;
			}
			// The integer Random.Range excludes its maximum, so with 5 points the index is 1 to 4
			// and point 0 is never chosen; at least two points are needed.
			iRespaw = Random.Range(1, PointRespawnLength);
			Zombies[iZombieRes].transform.position = PointRespawn[iRespaw].transform.position;
			Zombies[iZombieRes].SetActive(true);
			EnemyControl GetEnemyControl = Zombies[iZombieRes].GetComponent <EnemyControl> ();
			if (totalZombiesDown >= 12) 
			{
				GetEnemyControl.LevelDifficulty(1);
				GetEnemyControl.Turbo (2);
			}
			GetEnemyControl.RespawnActive();
			iZombieRes++;
		}
	}
	private void ActivateRespawn()
	{
		foreach (GameObject daZombie in Zombies) 
		{
			
			EnemyControl GetEnemyControl = daZombie.GetComponent <EnemyControl> ();
			
			// The zombie is activated around the RespawnActive call and then hidden until Update
			// places it.
			daZombie.SetActive (true);
			GetEnemyControl.RespawnActive();
			daZombie.SetActive (false);
		}
	}
	private int ZombiesLives()
	{
		int TotalZombies = 0;
		
		foreach (GameObject daZombie in Zombies) 
		{
			if(daZombie.activeSelf)
			{
				TotalZombies++;
			}
			
		}
		
		return	TotalZombies;
	}
	
}
