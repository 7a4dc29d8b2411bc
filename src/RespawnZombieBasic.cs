/*
 * Each frame it reads the kill count from GameMaster's EnemyDown. While this object's EnemyControl
 * reports isRespawn and at least six zombies are down, it raises the difficulty by one and sets
 * Turbo(2).
 */
using UnityEngine;

public class RespawnZombieBasic : MonoBehaviour {

	GameObject[] Point;
	int iRespaw = 1;
	// Use this for initialization
	void Start () {	
	}      
	// Update is called once per frame
	void Update () 
	{    
		EnemyDown enemyDown = GameObject.Find ("GameMaster").GetComponent <EnemyDown> (); 
		int totalZombiesDown = enemyDown.GetEnemyDown ();
		
		EnemyControl GetEnemyControl = GetComponent <EnemyControl> ();
		int iRespaw = GameObject.FindGameObjectsWithTag ("Respawn").Length;

		if(GetEnemyControl.isRespawn() && totalZombiesDown >= 6)	
		{
			GetEnemyControl.LevelDifficulty(1);
			GetEnemyControl.Turbo(2);
		}	
	}  
	
}
