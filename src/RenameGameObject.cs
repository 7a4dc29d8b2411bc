/*
 * Gives its object a unique name once: each frame until it succeeds, it appends the
 * RespawnZombiePrefab count to the name and keeps the result only if no object already has that
 * name.
 */
using UnityEngine;

public class RenameGameObject : MonoBehaviour {

	private int ZombieNumber;
	private bool bChangeName = false;
	private string sName= string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!bChangeName){
			
			
			
			RespawnZombiePrefab RSZP = GameObject.Find("RespawnZombiePrefab").GetComponent<RespawnZombiePrefab>();
			
			int iZombies = RSZP.CountRespawn();
			
			
			sName = this.name + iZombies++;
			
			GameObject goZf = GameObject.Find( sName );
			
			if (goZf== null) {
				
				bChangeName = true;
				this.name = sName;
				
				
			}
			
			
			
			
		}
	
	}
}
