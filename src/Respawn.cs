/*
 * Spawns waves of zombies from a trigger zone after the player first enters it. A wave begins
 * while fewer Enemy-tagged objects exist than civil zombies and none of the tracked zombies is
 * active. In a wave, one special zombie may go to the first point, chosen by the player's state,
 * and civil zombies picked at random fill the remaining points. Each spawned zombie is made harder
 * through EnemyControl as the GameMaster's down count grows. ngo counts placements within a wave
 * and is cleared when the wave ends, and isDanger reports whether the player has triggered the
 * zone.
 */
using UnityEngine;


public class Respawn : MonoBehaviour {
	
	public GameObject ZombieSoldier;
	public GameObject ZombiePoliceman;
	public GameObject ZombieNurce;
	public GameObject[] ZombiesCivil;
	
	public GameObject[] PointRespawn;

	private int ngo=0;
	private int iZombiesCivil;

	private int iLastRespawn=0; //last respawn point

	private bool bDetect = false;
	private float StartTime;
	private int TimeRespawn=0;
	private int seconds;


	public GUIText gText;

	// Use this for initialization
	void Start () {
		
		iZombiesCivil= ZombiesCivil.Length;
		StartTime = Time.time;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		EnemyDown AED = GameObject.Find ("GameMaster").GetComponent<EnemyDown>();

		int iedown = AED.GetEnemyDown();


		// Any index of ZombiesCivil can be picked; the upper bound is exclusive.
		int aux = Random.Range( 0, ZombiesCivil.Length); //aux to respawn zombie civil



		 //count time

		int TotalZombies = 0;

		float t = Time.time - StartTime;
		
		// seconds only advances while TimeRespawn is 1, which the trigger sets along with a fresh
		// StartTime.
		if(TimeRespawn == 1){
			seconds = (int)(t % 60); //Use the euclidean division for the seconds.
		}

		if(gText != null){
		}


			if (seconds > 60) {

				ngo=0;
				iLastRespawn=0;
				TimeRespawn=0;
			}
		
			if(bDetect){
				
				// Counts every active Enemy-tagged object in the scene, so a wave can begin only
				// while that count is below the number of civil zombies; for example, 3 civils
				// allow a wave only with 2 or fewer.
				int ZombiesInScene =  GameObject.FindGameObjectsWithTag("Enemy").Length;
				

			if ( ZombiesInScene  < iZombiesCivil ){
				
	
					

					if( ngo == 0){
						foreach(GameObject item in ZombiesCivil){
							
							if(item.activeSelf){

								TotalZombies++;	
							}
							
							
						}
					}

					if(ZombieSoldier.activeSelf){
						
						TotalZombies++;	
					}
					
					if(ZombiePoliceman.activeSelf){
						
						TotalZombies++;	
					}
					
					if(ZombieNurce.activeSelf){
						
						TotalZombies++;	
					}
					

					// A new wave needs every tracked zombie inactive, so a single active one holds
					// the next wave back.
					if (TotalZombies == 0){


						if ( ngo < PointRespawn.Length){
						

							PlayerMachineAmmo PMA = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMachineAmmo>();
							PlayerPistolAmmo PPA = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerPistolAmmo>();
							PlayerHealth PHCS = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
							
							// Only one special spawns per wave, in this priority: the soldier when
							// the machine-gun reload returns 0, else the policeman when the pistol
							// reload returns 0, else the nurse when life is at most 50. Each of
							// them uses point 0.
							if( PMA.GetReload()==0 && ngo==0){ //valird player ammo machine gun

								ZombieSoldier.transform.position = PointRespawn[ ngo ].transform.position;
								ZombieSoldier.SetActive(true);
								
								// The thresholds are cumulative: at 40 down, the 10 and 30 blocks
								// both run, calling LevelDifficulty(1) twice and Turbo with 2.0
								// then 3.0.
								if ( iedown >= 10){
									
									ZombieSoldier.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieSoldier.GetComponent<EnemyControl>().Turbo (2.0f); 
									
								}
								
								if ( iedown >= 30){
									
									ZombieSoldier.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieSoldier.GetComponent<EnemyControl>().Turbo (3.0f); 
								}
								
								if ( iedown >= 50){
									
									ZombieSoldier.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieSoldier.GetComponent<EnemyControl>().Turbo (4.0f); 
								}
								
								if ( iedown >= 100){

									ZombieSoldier.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieSoldier.GetComponent<EnemyControl>().Turbo (5.0f); 
								}

							

								// Setting aux to the last civil index makes the loop below reroll
								// before the first civil placement.
								aux = iLastRespawn;
								

								ngo++; //Cuenta el numero de zombies que ha spawnreado

								
							}else if( PPA.GetReload()==0 && ngo==0){
								
								ZombiePoliceman.transform.position = PointRespawn[ ngo ].transform.position;
								ZombiePoliceman.SetActive(true);

								if ( iedown >= 10){
									
									ZombiePoliceman.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombiePoliceman.GetComponent<EnemyControl>().Turbo (2.0f); 
									
								}
								
								if ( iedown >= 30){
									
									ZombiePoliceman.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombiePoliceman.GetComponent<EnemyControl>().Turbo (3.0f); 
								}
								
								if ( iedown >= 50){
									
									ZombiePoliceman.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombiePoliceman.GetComponent<EnemyControl>().Turbo (4.0f); 
								}
								
								if ( iedown >= 100){
									
									ZombiePoliceman.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombiePoliceman.GetComponent<EnemyControl>().Turbo (5.0f); 
								}
								
								

								aux = iLastRespawn;

								ngo++; //spawn Zombie
								
							}else if ( PHCS.GetLife() <= 50 && ngo==0){ // spawn Doctor for healing pack

								ZombieNurce.transform.position = PointRespawn[ ngo ].transform.position;
								ZombieNurce.SetActive(true);

								if ( iedown >= 10){
									
									ZombieNurce.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieNurce.GetComponent<EnemyControl>().Turbo (2.0f); 
									
								}
								
								if ( iedown >= 30){
									
									ZombieNurce.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieNurce.GetComponent<EnemyControl>().Turbo (3.0f); 
								}
								
								if ( iedown >= 50){
									
									ZombieNurce.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieNurce.GetComponent<EnemyControl>().Turbo (4.0f); 
								}
								
								if ( iedown >= 100){
									
									ZombieNurce.GetComponent<EnemyControl>().LevelDifficulty (1); 
									ZombieNurce.GetComponent<EnemyControl>().Turbo (5.0f); 
								}

								

								aux=iLastRespawn;

								ngo++; //spawn Zombie
								
							}
							
							

							
							// Civil placement starts after any special: with 4 points and a
							// soldier placed, civils go to points 1 to 3; with no special, they go
							// to points 0 to 3.
							for(int i=ngo; i< PointRespawn.Length; i++){


								
								// Rerolls until it differs from the last civil used; a single
								// civil zombie cannot differ, so it is not rerolled.
								while ( aux == iLastRespawn && ZombiesCivil.Length > 1){
									
									aux = Random.Range( 0, ZombiesCivil.Length);
									
								}
								
								if(aux != iLastRespawn){
									
										EnemyControl ECS = ZombiesCivil[aux].GetComponent<EnemyControl>();
										
										// Dead civil zombies are skipped, leaving that point empty
										// this wave, and the next point rerolls.
										if(!ECS.isDead()){
											
											ZombiesCivil[aux].transform.position = PointRespawn[ i ].transform.position;
											ZombiesCivil[aux].SetActive(true);
											
											// Civil thresholds differ from the specials'
											// thresholds: they are 10, 50 and 100, and only at 100
											// is Force(20) applied as well.
											if ( iedown >= 10){
												
												ZombiesCivil[aux].GetComponent<EnemyControl>().LevelDifficulty (1); 
												ZombiesCivil[aux].GetComponent<EnemyControl>().Turbo (2.0f); 
												
											}

											
											if ( iedown >= 50){
												
												ZombiesCivil[aux].GetComponent<EnemyControl>().LevelDifficulty (1); 
												ZombiesCivil[aux].GetComponent<EnemyControl>().Turbo (3.0f); 
											}
											
											if ( iedown >= 100){
												
												ZombiesCivil[aux].GetComponent<EnemyControl>().LevelDifficulty (1); 
												ZombiesCivil[aux].GetComponent<EnemyControl>().Turbo (3.5f); 
												ZombiesCivil[aux].GetComponent<EnemyControl>().Force(20);
											}

										
											
											
											// Only the previous pick is excluded, so with three
											// civils a wave can pick 0, 2, 0 and move civil 0 to a
											// second point.
											iLastRespawn = aux;
											
											ngo++; //Cuenta el numero de zombies que ha spawnreado
										}else{
											aux = iLastRespawn;
										}
									}
									
									
								}
								

							}
						

						if(bDetect){
							// Resets after every wave, even one with a skipped point, so the
							// next wave counts the civil zombies again and may place a special.
							if( ngo > 0){
								
								ngo = 0;
							}
						}
						
					}
						
				}
				

		}
		
		
	}

	/// <summary>
	/// Only the player arms the zone; bDetect is set once and stays true, since nothing in this
	/// class clears it.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			
			if(!bDetect){
				
				
				bDetect = true;
				TimeRespawn = 1;
				StartTime = Time.time;
				

			}

			// A later entry restarts the timer only once TimeRespawn has gone back to 0.
			if(TimeRespawn == 0){

				TimeRespawn = 1;
				StartTime = Time.time;
				
			}
			
			
			
		}
	}

	/// <summary>
	/// Lets other scripts ask whether the player has entered this zone.
	/// </summary>
	public bool isDanger(){
		
		return bDetect;
		
	}
	
}
