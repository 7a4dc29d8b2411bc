/*
 * Each frame it scans Zombies and logs any active one whose EnemyControl reports dead. Only the
 * last logged name is remembered, so one dead zombie is logged again only after another has been
 * logged.
 */
using UnityEngine;

public class WaveRespawnZombie : MonoBehaviour 
{
	
	public GameObject[]	Zombies;
	int[] iZombiesDead ;
	int izIndex = 1;
	string sZombieName = string.Empty;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach (GameObject daZombie in Zombies) 
		{			
			EnemyControl GetEnemyControl = daZombie.GetComponent <EnemyControl> ();
			if(GetEnemyControl.isDead () && GetEnemyControl.name != sZombieName && daZombie.activeSelf)
			{
				print (GetEnemyControl.name + " is dead " + daZombie.GetInstanceID());	
				sZombieName = GetEnemyControl.name;
			}
		}		
	}
}
