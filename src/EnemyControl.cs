/*
 * Drives one enemy each frame through an Animator: it walks or runs toward the object tagged
 * Player, attacks when the ContactFight trigger reports the player, and plays hit, fall, death and
 * respawn reactions. Other scripts request a reaction through the Hit methods, ActiveBlood or
 * Explode, which only set iHit, bBlood or bExplode, and Update acts on them when it next runs.
 * Timers count seconds since startTime: actionTime clears short hit reactions after half a second,
 * and TimeDeath lets a fallen enemy stand, or a dead one respawn, after five seconds. A kill
 * raises the EnemyDown count on GameMaster and drops a pickup chosen by iZombieType.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {
	
	/// <summary>
	/// Picks the pickup a kill releases: 0 coin, 1 pistol ammo, 2 machine-gun ammo, 3 life; other
	/// values release nothing.
	/// </summary>
	public int iZombieType = 0;
	
	protected Animator animator;
	CharacterController character;
	float startTime;
	float actionTime;
	public int iForce = 10;
	/// <summary>
	/// False while fallen; copied into bWalk at the end of Update, so a fallen enemy stops walking.
	/// </summary>
	bool bLife = true;
	public float speed = 0.5f;
	public GameObject HeadCollider;
	public GameObject BodyCollider;
	public GameObject VisionField;
	public GameObject ContactFight;
	public GameObject HandLeft;
	public GameObject HandRight;
	public GameObject AmmoPistol;
	public GameObject AmmoMachineGun;
	public GameObject Alife;
	public GameObject Currency;
	public ParticleSystem Blood;
	public ParticleSystem BloodDeath;
	Vector3 movement;
	Transform thisTransform;
	bool bHit = false;
	/// <summary>
	/// Pending reaction set by Hit1 to Hit8 and pushed to the animator by Update; 0 means none.
	/// </summary>
	int iHit = 0;
	GameObject Player;
	bool Dead = false;
	bool bBlood = false;
	/// <summary>
	/// Time of the last fall or stand-up, in seconds since startTime; tLife counts from it.
	/// </summary>
	float TimeDeath;
	bool bWalk = false;
	bool bAttack = false;
	bool bPlayerHit = false;
	public Transform LookTarget;
	int iLastRespawn;
	bool  bRespawn = false;
	float fTurbo = 0.0f;
	bool bDown = false;
	bool bDead = false;
	int iLevelDifficulty = 0;
	
	
	GameObject Comunicator;
	bool bgetCom = false;
	GameObject gHead;
	
	public GameObject ZombieExplode;
	bool bExplode = false;
	
	// Use this for initialization
	void Start () {
		
		startTime = Time.time; // Record the current time
		character = (CharacterController)GetComponent(typeof(CharacterController));
		animator = GetComponent<Animator>(); // Pegar referencia do Animator
		Player = GameObject.FindGameObjectWithTag("Player");		
	}
	
	public void Turbo(float fturbo){
		fTurbo = fturbo;
	}

	public void LevelDifficulty(int ilevel){
		iLevelDifficulty = ilevel;
	}

	public void Force(int iforce){
		iForce = iforce;
	}
	
	public bool isHitPlayer()
	{
		return bPlayerHit;
	}

	public bool isDown()
	{
		return bDown;
	}
	
	public bool isDead()
	{
		return Dead;
	}
	public void Death()
	{
		Hit5();
		bBlood = false;
		Dead = true;
	}
	
	public void moveEnemy(float moveV, float moveH){
		movement	= new Vector3(moveH,0,moveV);
	}
	// Update is called once per frame
	void Update () {
		

		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

		if (bWalk)
		{
			if (this.audio != null && !this.audio.isPlaying)
			{
				this.audio.Play();
			}

			// A SquatDoorGarage contact on the body trigger makes the enemy crouch, and
			// SquatOutGarage stands it back up.
			if (BodyCollider.GetComponent<ReturnTrigger>().areWho() == "SquatDoorGarage" ){
				animator.SetBool("bSquat" , true);
			}
			if (BodyCollider.GetComponent<ReturnTrigger>().areWho() == "SquatOutGarage" ){
				animator.SetBool("bSquat" , false);
			}

			// Difficulty 0 walks at the inspector speed; difficulty 1 forces speed to 5 and runs;
			// any other value sets no movement, so the previous one is kept.
			if (iLevelDifficulty == 0){
				animator.SetBool("Walk" , bWalk);
				moveEnemy (this.speed,0);
			}
			else if (iLevelDifficulty == 1){
				speed = 5.0f;
				animator.SetBool("Run" , true);
				moveEnemy (this.speed,0);
			}

			// Flattening the target to the enemy's height keeps LookTarget turning only around the
			// vertical axis.
			Vector3 targetPosition = Player.transform.position;
			targetPosition.y = transform.position.y;
			LookTarget.LookAt(targetPosition);
			Direction(LookTarget);
				
				// Motion happens only in the squat, walk and run states: the input is normalized,
				// turned into world space and scaled by fTurbo, which falls back to 0.5 for
				// walking or 1 for running while it is still 0.
				if (stateInfo.IsName("Base.Squat"))
				{
					movement.Normalize();
					movement = transform.TransformDirection(movement);
					movement *= fTurbo;
					character.SimpleMove(movement);
				}
				if (stateInfo.IsName("Base.walk"))
				{
					movement.Normalize();
					movement = transform.TransformDirection(movement);
					if (fTurbo == 0) fTurbo = 0.5f;
					movement *= fTurbo;
					character.SimpleMove(movement);
				}
				if (stateInfo.IsName("Base.run"))
				{
					movement.Normalize();
					movement = transform.TransformDirection(movement);
					if (fTurbo == 0) fTurbo = 1;
					movement *= fTurbo;
					character.SimpleMove(movement);
				}
		}
		else {
			// SimpleMove is still called with zero movement so gravity keeps acting.
			moveEnemy (0,0);
			movement.Normalize();
			character.SimpleMove(movement);
		
		}
		// time and tLife are the seconds elapsed since actionTime and since TimeDeath.
		float t = Time.time - startTime;
		int seconds = (int) (t % 60);
		float time = t - actionTime;
		float tLife = t - TimeDeath;
		float tBlood = t - TimeDeath;
		ReturnTrigger VFS = VisionField.GetComponent<ReturnTrigger>();
		ReturnTrigger CFs = ContactFight.GetComponent<ReturnTrigger>();
		ReturnTrigger HLs = HandLeft.GetComponent<ReturnTrigger>();
		ReturnTrigger HRs = HandRight.GetComponent<ReturnTrigger>();
		PlayerCommand pc = Player.GetComponent<PlayerCommand>();
		PlayerHealth ph = Player.GetComponent<PlayerHealth>(); 
		
		
		// Damage lands once per swing: bAttack is armed in the first tenth of the attack cycle,
		// further down, and consumed here once the swing passes 20% while the right hand touches a
		// player who is not rolling; iForce 10 takes a life of 100 to 90.
		if (stateInfo.IsName("Base.attack"))
		{
			float s = stateInfo.normalizedTime % 1;
			if (s > 0.2 && HRs.isPlayer() && bAttack && !pc.isRoll())
			{
				pc.Hit1();
				bPlayerHit = true;
				int life = ph.GetLife();
				ph.SetLife(life - iForce);
				
				bAttack = false;
				Debug.Log(this.name + " - " + "ph.GetLife() -  " + ph.GetLife());
			}
		}
		
		// From 5% into Hit5 a dead enemy turns off its CharacterController, so it stops colliding
		// and moving; any living frame turns it back on.
		if (isDead() && stateInfo.IsName("Base.Hit5"))
		{
			float blood = stateInfo.normalizedTime % 1;
			if (blood >= 0.05f)
			{
				character.enabled = false ;
			}
		}

		if (!isDead() )
		{
			character.enabled = true;
		}
		
		if (HRs.isPlayer() == false)
		{
			
			bPlayerHit = false;
		}
		
		// For a living enemy, isDown becomes true once Hit4 or Hit5 passes 10% of its cycle; every
		// other case clears it.
		if (stateInfo.IsName("Base.Hit4") && !Dead)
		{	
			float tDown = stateInfo.normalizedTime % 1;
			if (tDown > 0.1f)
			{
				bDown = true;
			}
			
			
		} else if (stateInfo.IsName("Base.Hit5") && !Dead)
		{	
			float tDown = stateInfo.normalizedTime % 1;
			if (tDown > 0.1f)
			{
				bDown = true;
			}
			
		}
		
		else
			bDown = false;
		
		if (stateInfo.IsName("Base.attack"))
		{
			float tAttack = stateInfo.normalizedTime % 1;
			if (tAttack <0.1f)
			{
				bAttack = true;
			}
		}
		
		// The squat flag is cleared first so the attack can play.
		if (CFs.isPlayer() && !pc.isDie())
		{
			if (animator.GetBool("bSquat") ) {
				animator.SetBool("bSquat" , false);
			}
			animator.SetBool("Attack", true);
		}
		else
		{
			
			animator.SetBool("Attack", false);
		}
		
		// Hit values 1 to 3 return to 0 once half a second has passed since actionTime, which then
		// restarts: actionTime 10.0 and t 10.6 give time 0.6, so Hit resets and actionTime becomes
		// 10.6.
		if (animator.GetInteger("Hit") > 0 && animator.GetInteger("Hit") <= 3 && time >= 0.5f)
		{
			animator.SetInteger("Hit", 0);
			iHit = 0;
			actionTime = t;
		}
		
		if (animator.GetInteger("Hit") == 3 && time >= 0.500f)
		{
			animator.SetInteger("Hit", 0);
			iHit = 0;
			actionTime = t;
		}
		
		if (animator.GetInteger("Hit") == 1 && time < 0)
		{
			time = 0;
			actionTime = 0;
		}
		
		if (animator.GetInteger("Hit") == 6 && time >= 0.500f)
		{
			animator.SetInteger("Hit", 0);
			iHit = 0;
			actionTime = t;
		}
		
		// A fallen living enemy stands up 5 seconds after TimeDeath, and TimeDeath moves to now.
		if (animator.GetBool("Life") == false && !Dead && tLife >= 5)
		{
			iHit = 0;
			animator.SetBool("Life", true);
			bLife = true;
			bHit = true;
			TimeDeath = t;
			tLife = 0;
		}
		
		if(animator.GetBool("Life") == true && !Dead && TimeDeath < 0)
		{
			TimeDeath = 0;
			tLife = 0;
			tBlood = 0;
			bDown = false;
		}
		
		// A dead enemy respawns instead: Dead is cleared and Respawn deactivates the object.
		if (animator.GetBool("Life") == false && Dead && tLife >= 5)
		{
			iHit = 0;
			animator.SetBool("Life", true);
			bLife = true;
			bHit = true;
			TimeDeath = t;
			Dead = false;
			tLife = 0;
			Respawn();
		}
		
		// bBlood, set by ActiveBlood on a head hit, is a kill; Dead is set only at the end, so the
		// count and the coin drop are skipped for an enemy that was already dead.
		if(bBlood )
		{
			int _iEnemyDown = 0 ;
			if (!isDead() )
			{
				EnemyDown _EnemyDown =  GameObject.Find("GameMaster").GetComponent<EnemyDown>();
				_iEnemyDown = _EnemyDown.GetEnemyDown() + 1;
				_EnemyDown.SetEnemyDown(_iEnemyDown);
			}
			
			BloodDead();
			Hit5();
			if (iZombieType == 1)
			{
				ReleasesAmmoPistol();
			}
			if (iZombieType == 2)
			{
				ReleasesAmmoMachineGun();
			}
			if (iZombieType == 3)
			{
				ReleasesLife();
			}
			if (iZombieType == 0)
			{
				int k = Random.Range(1,4);
				if (!Dead)
				{
					ReleasesCoin();
				}
			}
			
			
			Dead = true;
			bBlood = false;
		}
		
		// An explosion spawns ZombieExplode at the head, counts the kill, drops the pickup and
		// calls Respawn at once, without the five-second wait.
		if (bExplode)
		{
			Instantiate(ZombieExplode,HeadCollider.transform.position,HeadCollider.transform.rotation);
			EnemyDown _EnemyDown =  GameObject.Find("GameMaster").GetComponent<EnemyDown>();
			int _iEnemyDown = _EnemyDown.GetEnemyDown() + 1;
			_EnemyDown.SetEnemyDown(_iEnemyDown);
			if (iZombieType == 0)
			{
				ReleasesCoin();
			}
			if (iZombieType == 1)
			{
				ReleasesAmmoPistol();
			}
			if (iZombieType == 2)
			{
				ReleasesAmmoMachineGun();
			}
			if (iZombieType == 3)
			{
				ReleasesLife();
			}
			
			bBlood = true;
			bExplode = false;
			Respawn();
		}
		// Every iHit branch clears bBlood, so a head hit is acted on only in the kill block above.
		if (iHit == 0)
		{
			bHit = false;
			animator.SetInteger("Hit",0);
			bBlood = false;
		}
		
		if(iHit == 1)
		{
			Blood.Play();			
			bHit = false;
			animator.SetInteger("Hit",1);
			bBlood = false;
			
		}
		if(iHit == 2)
		{
			Blood.Play();			
			bHit = false;
			animator.SetInteger("Hit",2);
			bBlood = false;
		}
		if(iHit == 3)
		{
			Blood.Play();			
			bHit = false;
			animator.SetInteger("Hit",3);
			bBlood = false;
			
		}
		// A fall clears Life and stamps TimeDeath, which starts the stand-up or respawn timer
		// above.
		if(iHit == 4)
		{
			
			BloodSplash1();
			bHit= false;
			bLife = false;
			animator.SetInteger("Hit",4);
			animator.SetBool("Life", bLife);
			
			bBlood = false;
			TimeDeath = t;
			iHit = 0;
		}
		
		// Reactions 4, 5 and 7 reset iHit to 0 so the fall plays once and the stand-up timer runs;
		// 8 keeps iHit until the half-second reset of animator Hit 6.
		if(iHit == 5)
		{
			
			BloodSplash1();
			animator.SetBool("Walk", false);
			bHit= true;
			bLife = false;
			animator.SetInteger("Hit",5);
			animator.SetBool("Life", bLife);
			
			bBlood = false;
			TimeDeath = t;
			iHit = 0;
		}
		
		if(iHit == 6)
		{
			Blood.Play();
			bHit = false;
			animator.SetInteger("Hit",6);
			bBlood = false;
		}
		
		if(iHit == 7)
		{
			BloodSplash1();
			bHit = true;
			bLife = false;
			animator.SetBool("Walk", false);
			// Reaction 7 uses the same animator value as 5.
			animator.SetInteger("Hit",5);
			animator.SetBool("Life", bLife);
			TimeDeath = t;
			bBlood = false;
			iHit = 0;
		}
		
		if(iHit == 8)
		{
			BloodSplash1();
			bHit = false;
			animator.SetInteger("Hit", 6);
			bBlood = false;
			// Moving TimeDeath on each frame that iHit stays 8 also postpones a pending stand-up.
			TimeDeath = t;
		}
		
		
		if (bLife == true)
		{
			bWalk = true;
		}
		else {
			bWalk = false;
		}
		
		// This runs last, so a dead player overrides the bWalk set just above and halts every
		// enemy.
		if (pc.isDie())
		{
			animator.SetBool("Walk", false);
			moveEnemy (0f,0f);
			bWalk = false;
		}
	}
	
	/// <summary>
	/// The particle starts only when idle, so hits on consecutive frames do not restart it.
	/// </summary>
	void BloodSplash1()
	{
		if (!Blood.isPlaying)
		{
			Blood.Play();
		}
	}
	
	void BloodDead()
	{
		if (!BloodDeath.isPlaying)
		{
			BloodDeath.Play();
		}
	}
	
	/// <summary>
	/// Readies the enemy for reuse: it clears the contact trigger, stops an attack, restores
	/// EnemyHealth to 100, shows the Head child again, then deactivates the object; isRespawn stays
	/// true until RespawnActive is called.
	/// </summary>
	void Respawn()
	{
		ReturnTrigger CFrs = ContactFight.GetComponent<ReturnTrigger>();
		CFrs.ResetWho();
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		if (stateInfo.IsName("Base.attack"))
		{
			animator.SetBool("Attack", false);
		}
		
		EnemyHealth ehealth = GetComponent<EnemyHealth>();
		
		ehealth.SetLife(100);
		gHead = GameObject.Find(this.name + "/Head");
		if (gHead != null)
		{
			gHead.renderer.enabled = true;
		}
		
		bAttack = false;
		bRespawn = true;
		this.gameObject.SetActive(false);
	}
	
	public bool isRespawn()
	{
		return bRespawn;
	} 
	
	public void RespawnActive()
	{
		bRespawn = false;
	} 
	/// <summary>
	/// Each drop moves one shared pickup object to 1 unit above the enemy and enables it; an unset
	/// reference drops nothing.
	/// </summary>
	void ReleasesAmmoPistol()
	{
		if(AmmoPistol)
		{
			AmmoPistol.SetActive(true);
			Vector3 _Ap = new Vector3 (this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
			AmmoPistol.transform.position = _Ap ;
		}
	} 
	
	void ReleasesAmmoMachineGun()
	{
		if(AmmoMachineGun)
		{
			AmmoMachineGun.SetActive(true);
			Vector3 _Ap = new Vector3 (this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
			AmmoMachineGun.transform.position = _Ap ;
		}
	} 
	
	void ReleasesComunicator(GameObject Com) {
		Debug.Log("Entrou no if do comunicador");
		Vector3 _Com = new Vector3 (this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
		Com.transform.position = _Com;
		bgetCom = true; 
	}
	
	void ReleasesLife()
	{
		if(Alife)
		{
			Alife.SetActive(true);
			Vector3 _Ap = new Vector3 (this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
			Alife.transform.position = _Ap ;
		}
	} 
	void ReleasesCoin(){
		if(Currency)
		{			
			Currency.SetActive(true);
			Vector3 _Ap = new Vector3 (this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
			Currency.transform.position = _Ap;
		}
	}
	
	/// <summary>
	/// speed is the Lerp factor, clamped to 0 to 1: 0.5 closes half the remaining angle each frame,
	/// while difficulty 1's speed of 5 snaps straight to the target rotation.
	/// </summary>
	public void Direction(Transform target) {
		Vector3 cover = target.position;
		
		cover.y = transform.position.y;
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, speed);
	}
	
	#region  Hit
	
	/// <summary>
	/// Cancels any pending reaction at once and zeroes the movement input.
	/// </summary>
	public void Hit0()
	{
		bHit = false;
		iHit = 0;
		animator.SetInteger("Hit", 0); 
		moveEnemy (0f,0f);
	}
	
	public void Hit1()
	{	
		iHit = 1;	
	}
	public void Hit2()
	{
		iHit = 2;
	}
	
	public void Hit3()
	{
		iHit = 3;
	} 
	
	public void Hit4()
	{
		iHit = 4;
	}
	
	/// <summary>
	/// Ignored while crouching, as ActiveBlood is.
	/// </summary>
	public void Hit5()
	{
		
		if (!animator.GetBool("bSquat") ){
			iHit = 5;
		}	
	}
	
	public void Hit6()
	{
		iHit = 6;
	}
	
	public void Hit7()
	{
		iHit = 7;
	}
	
	public void Hit8()
	{
		iHit = 8;
	}
	
	public bool isHit()
	{
		return bHit;
	}
	
	public void ActiveBlood()
	{
		if (!animator.GetBool("bSquat") ){
		bBlood = true;
		}
	}
	#endregion
	
	/// <summary>
	/// Only raises the flag; Update does the work once and then clears it.
	/// </summary>
	public void Explode()
	{
		if (!bExplode)
		{
			bExplode = true;
		}
	}
}
