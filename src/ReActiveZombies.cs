/*
 * Wakes a fixed pool of zombies once the GameMaster's EnemyDown count passes 1, then recycles them
 * at a timed interval. Each frame reads the down count and adds the frame time to a timer; after
 * the start, it activates the whole Zombies array until isz reaches iTotalNumberZombiesScene.
 * After that, every fTimeRespawn seconds a cursor walks the array. Each zombie whose EnemyControl
 * reports isRespawn is moved to a random Respawn-tagged point and reactivated, and made tougher
 * once six or more enemies are down.
 */
using UnityEngine;

public class ReActiveZombies : MonoBehaviour {

	public GameObject[] Zombies;
	private bool bStart=false;
	private float fStartTime;
	private float fCurrentTime;
	private int ZombiesinScene;
	private GameObject[] PointRespawn;
	private int iRespaw=0;
	private bool bStartZombies=false;
	private int isz=0;
	private int iZombieRes=0; //zombie respawn position
	public float fTimeRespawn=5.0f;
	private int iZc = 1;

	public int iTotalNumberZombiesScene = 4;


	// Use this for initialization
	void Start () {
	
		fStartTime = Time.time;
		ZombiesinScene = Zombies.Length;
		
		PointRespawn = GameObject.FindGameObjectsWithTag("Respawn");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		OpenDoor ODoor = GameObject.Find("DoorFront").GetComponent<OpenDoor>();
		EnemyDown ED = GameObject.Find ("GameMaster").GetComponent<EnemyDown>();

		int PointRespawnLength = GameObject.FindGameObjectsWithTag("Respawn").Length;

		int totalZombiesDown = ED.GetEnemyDown();

		// Adds the frame time, so fTimeRespawn is reached once per interval.
		fCurrentTime = fCurrentTime + Time.deltaTime;

		// Needs at least two kills; bStart is never cleared afterwards, so this start fires once.
		if(totalZombiesDown > 1){
			
			if(!bStart){

				bStart = true;
				fCurrentTime =0;

				if(iZc < iTotalNumberZombiesScene){
					
					iZc=0;
					bStart = true;

				}

			}

		}

		if(bStart){

			foreach(GameObject zs in Zombies){
				
				if(zs.activeSelf){

					iZc++;

				}
				

			}

		}

		if(bStart){
			

			if(!bStartZombies){

				foreach(GameObject zs in Zombies){
				
					
					// isz counts the zombies woken; once it reaches iTotalNumberZombiesScene the
					// wake-up ends after this pass.
					if( isz >= iTotalNumberZombiesScene ){
						
						bStartZombies = true;
						
						
					}
					
					EnemyControl ECSC = zs.GetComponent<EnemyControl>();
					
					zs.SetActive(true);
					ECSC.RespawnActive();
					
					isz++;
				
				}
				

			}

			if(fCurrentTime > fTimeRespawn){

				if(bStartZombies){

					// Starting at 1 gives iTotalNumberZombiesScene - 1 checks per interval: with
					// the default 4, three array slots are looked at, whatever their state.
					for(int iz=1;iz< iTotalNumberZombiesScene;iz++){


						EnemyControl ECSC = Zombies[iZombieRes].GetComponent<EnemyControl>();
						
						
						if(ECSC.isRespawn() ){
							
							
							if(iZombieRes >= iTotalNumberZombiesScene ){
								
								bStartZombies = true;
								iZombieRes =0;
								break;
								
								
							}
							
							// The lower bound is 1 and the upper bound is exclusive, so point 0 is
							// never chosen; with 5 points the index is 1 to 4.
							iRespaw = Random.Range(1, PointRespawnLength);
							
							Zombies[iZombieRes].transform.position = PointRespawn[iRespaw].transform.position;
							Zombies[iZombieRes].SetActive(true);
							
							if(totalZombiesDown >= 6){
								
								ECSC.LevelDifficulty(1);
								ECSC.Turbo(2.0f);
								
							}

							ECSC.RespawnActive();
							
						}
						
						// The cursor moves on past a living zombie too.
						iZombieRes++;
						
						if(iZombieRes >= Zombies.Length){
							
							iZombieRes =0;
							
						}

					}

				}
				
				fCurrentTime =0;
				

			}
			

		}
	
	}


}
