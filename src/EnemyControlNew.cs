/*
 * Drives one zombie from a single Update loop. It reads trigger components for vision, contact and
 * hand reach, moves the zombie toward the player, lands at most one blow per attack cycle, and
 * turns hit codes into Animator parameters. Callers pick a reaction through Hit0 to Hit8, Death or
 * ActiveBlood. Apart from Hit0, these only set fields (iHit, Dead, bBlood) that the next Update
 * reads and keeps applying. Knockdown, stand-up and deactivation are timed against TimeDeath and
 * actionTime, and the bBlood path also counts the kill and may place a pickup.
 */
using UnityEngine;


public class EnemyControlNew : MonoBehaviour
{
	protected Animator animator;
    private CharacterController character;
    /// <summary>
    /// Time.time at Start; Update measures every timer from here, so its local time is seconds
    /// since this component started.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Time of the last Hit reset. RespawnSec counts from here, not from when a hit arrived, so a
    /// hit landing more than half a second after the previous reset is cleared on the frame after
    /// it first shows.
    /// </summary>
    private float actionTime;
    /// <summary>
    /// Values 1, 2 and 3 pick pistol ammo, machine-gun ammo or a life pickup on a counted kill;
    /// other values drop nothing.
    /// </summary>
    public int iZombieType;
    public GameObject HeadCollider;
    public GameObject BodyCollider;
    public GameObject VisionField;
    public GameObject ContactFight;
    public GameObject HandLeft;
    public GameObject HandRight;
    public GameObject AmmoPistol;
    public GameObject AmmoMachineGun;
    public GameObject Alife;

    public ParticleSystem Blood;
    public ParticleSystem BloodDeath;

    private Vector3 movement;
    private Transform thisTransform;

    private bool bHit;
    /// <summary>
    /// Pending reaction code read by Update. It stays set, so its block reruns every frame until a
    /// reset returns it to 0.
    /// </summary>
    private int iHit;

    private GameObject Player;

    private bool Dead;
    /// <summary>
    /// False while knocked down or dead; it drives bWalk and the Animator's Life flag, while Dead
    /// alone marks a kill.
    /// </summary>
    private bool bLife = true;
    private bool bBlood;

    /// <summary>
    /// Refreshed on every frame a knockdown or ground code is applied; the five-second stand-up and
    /// deactivate checks count from its last value.
    /// </summary>
    private float TimeDeath;

    private bool bWalk;
    private bool bAttack;
    /// <summary>
    /// True from the frame a blow lands until the right-hand trigger stops reporting the player;
    /// read through isHitPlayer.
    /// </summary>
    private bool bPlayerHit;

    public Transform LookTarget;

    /// <summary>
    /// Life taken from the player per landed blow.
    /// </summary>
    public int iForce = 10;

    private int iLastRespawn;

    /// <summary>
    /// Speed given to SimpleMove after the direction is normalised; zero means unset and is
    /// replaced by a default the first time the walk or run branch runs.
    /// </summary>
    private float fTurbo;

    private bool bDown;
    private bool bDead;
    private int iLevelDifficulty;

    private GameObject Comunicator;
    /// <summary>
    /// Set once this instance has moved the communicator, so it does so at most once; each enemy
    /// keeps its own flag.
    /// </summary>
    private bool bgetCom;

    void Start()
    {

        startTime = Time.time;
        character = (CharacterController)GetComponent(typeof(CharacterController));
        animator = GetComponent<Animator>();
        // Looked up once; Update reads components from Player every frame, so a Player-tagged
        // object must exist.
        Player = GameObject.FindGameObjectWithTag("Player");      

    }

    /// <summary>
    /// Passing 0 lets the walk or run branch put its default back.
    /// </summary>
    public void Turbo(float fturbo)
    {
        fTurbo = fturbo;
    }

    /// <summary>
    /// 0 walks, 1 runs and raises speed to 5; any other value sets neither Walk nor Run and leaves
    /// movement as it was.
    /// </summary>
    public void LevelDifficulty(int ilevel)
    {
        iLevelDifficulty = ilevel;
    }

    public void Force(int iforce)
    {        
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
	
	/// <summary>
	/// Used both as moveEnemy's forward input, whose size normalisation removes, and as the Lerp
	/// factor in Direction: 0.5 turns halfway to the target each frame, and 5 is clamped to 1 and
	/// turns at once.
	/// </summary>
	public float speed = 0.5f;

	/// <summary>
	/// Queues ground code 5 and marks the enemy dead without the kill count, effects and drops of
	/// the bBlood path.
	/// </summary>
	public void Death(){

        Hit5();

        bBlood = false;
		Dead = true;
	}

	public void moveEnemy(float moveV, float moveH){

		// Local-space input: moveV on the forward z axis, moveH on x; Update normalises and
		// rotates it before moving.
		movement = new Vector3(moveH, 0.0f, moveV);
		
	}

    void Update()
	{
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        float time = Time.time - startTime;
        int sec = (int)(time % 60);
        // Seconds since the last Hit reset, compared with 0.5 below.
        float RespawnSec = (time - actionTime);
        float DeathRespawnSec = (time - TimeDeath);
        // Seconds since TimeDeath, used by the five-second checks; DeathRespawnSec holds the same
        // value.
        float ReanimadSec = (time - TimeDeath);
        // Components are fetched every frame, so each referenced object must carry them.
        ReturnTrigger rtvf = VisionField.GetComponent<ReturnTrigger>();
        ReturnTrigger rtcf = ContactFight.GetComponent<ReturnTrigger>();
        ReturnTrigger rhl = HandLeft.GetComponent<ReturnTrigger>();
        ReturnTrigger rhr = HandRight.GetComponent<ReturnTrigger>();
        PlayerCommand pcommand = Player.GetComponent<PlayerCommand>();
        PlayerHealth ph = Player.GetComponent<PlayerHealth>();

        // Flinch codes 1 to 3 are cleared after half a second so the hit animation does not keep
        // replaying. Codes 4 and above get the same half-second reset below.
        if (animator.GetInteger("Hit") > 0 && (animator.GetInteger("Hit") <= 3))
        {
            if (RespawnSec >= 0.5f)
            {
                animator.SetInteger("Hit", 0);
                iHit = 0;
                actionTime = time;
            }
        }

        if (animator.GetInteger("Hit") == 3)
        {

            if (RespawnSec >= 0.5f)
            {
                animator.SetInteger("Hit", 0);
                iHit = 0;
                actionTime = time;
            }
        }

        if (animator.GetInteger("Hit") == 1)
        {
            // If actionTime is ahead of the clock it is zeroed, so the next frame's RespawnSec is
            // the full elapsed time and the reset can fire.
            if (RespawnSec < 0)
            {
                RespawnSec = 0.0f;
                actionTime = 0;
            }
        }

        if (animator.GetInteger("Hit") >= 4)
        {
            if (RespawnSec >= 0.5f)
            {
                animator.SetInteger("Hit", 0);
                iHit = 0;
                actionTime = time;
            }
        }

        // bDown is set once the knockdown or ground animation is past 10% of its current loop
        // (normalizedTime % 1 > 0.1), and cleared in any other state.
        if (stateInfo.IsName("Base.Hit4") && !Dead)
        {
            float time1 = stateInfo.normalizedTime % 1;
            if (time1 > 0.1f)
            {
                bDown = true;
            }
        }
        else if (stateInfo.IsName("Base.Hit5") && !Dead)
        {
            float time1 = stateInfo.normalizedTime % 1;
            if (time1 > 0.1f)
            {
                bDown = true;
            }
        }
        else
        {
            bDown = false;
        }

        // After 5% of the ground animation a dead body's controller is switched off, so it stops
        // colliding and moving; every frame while not dead switches it back on.
        if (isDead() && stateInfo.IsName("Base.Hit5"))
        {
            float time1 = stateInfo.normalizedTime % 1;
            if (time1 >= 0.05f)
            {
                this.character.enabled = false;
            }
        }

        if (!isDead())
        {
            this.character.enabled = true;
        }

        if (!rhr.isPlayer())
        {
            bPlayerHit = false;
        }

        if (bWalk)
        {
            // The attached AudioSource, if any, is restarted whenever it stops, so it loops while
            // bWalk is true.
            if (audio != null && !audio.isPlaying)
            {
                audio.Play();
            }

            if (iLevelDifficulty == 0)
            {
                animator.SetBool("Walk", true);
                moveEnemy(speed, 0);
            }else if (iLevelDifficulty == 1)
            {

                speed = 5.0f;
                
                animator.SetBool("Run", true);
                moveEnemy(speed, 0);
            }
            

            // LookTarget is aimed at the player and Direction eases this enemy's rotation toward
            // LookTarget's, pitch included.
            LookTarget.LookAt(Player.transform);
			Direction(LookTarget);

            // Example: input (0,0,0.5) normalises to (0,0,1), is rotated to world space and scaled
            // by fTurbo 0.5, so SimpleMove gets 0.5 units per second forward, with gravity.
            if (stateInfo.IsName("Base.walk"))
            {
                movement.Normalize();
                movement = transform.TransformDirection(movement);
                if (fTurbo == 0)
                {
                    fTurbo = 0.5f;
                }
                movement *= fTurbo;
                character.SimpleMove(movement);
            }

            if (stateInfo.IsName("Base.run"))
            {
                movement.Normalize();
                movement = transform.TransformDirection(movement);
                if (fTurbo == 0)
                {
                    fTurbo = 1.0f;
                }
                movement *= fTurbo;
                character.SimpleMove(movement);
            }
        }
        else
        {
            // Zero input still goes through SimpleMove, so gravity keeps acting while the enemy
            // stands.
            moveEnemy(0,0);
            movement.Normalize();
            character.SimpleMove(movement);

        }



        if (!Dead)
        {

            if (stateInfo.IsName("Base.attack"))
            { // Hit Attack

                // The blow lands on the first frame past 20% of the loop with the right hand
                // touching the player and bAttack armed. Example: iForce 10 takes life 100 to 90.
                float time1 = stateInfo.normalizedTime % 1;

                if (time1 > 0.2f && (rhr.isPlayer() && bAttack))
                {

                    pcommand.Hit1();
                    bPlayerHit = true;
                    int life = ph.GetLife();
                    ph.SetLife(life - iForce);
                    bAttack = false;

                    Debug.Log(name + " - ph.GetLife() -  " + ph.GetLife());
                }
            }

            if (stateInfo.IsName("Base.attack"))
            { // Hit Attack

                float time1 = stateInfo.normalizedTime % 1;

                // Re-armed in the first 10% of each loop, so each attack loop deals at most one
                // blow.
                if (time1 < 0.1f)
                {
                    bAttack = true;
                }
            }



            // Attack is started on contact but not cleared here; only the knockdown and death
            // branches and Respawn set it false.
            if (bLife && rtcf.isPlayer() && !pcommand.isDie())
            {
                animator.SetBool("Attack", true);
            }


            if (!bLife)
            {
                // While knocked down, Life and Attack are dropped and Hit is forced to the ground
                // code 5 every frame.
                animator.SetBool("Life", false);
                animator.SetBool("Attack", false);
                animator.SetBool("Run", false);
                animator.SetInteger("Hit", 5);
            }
        }
        else
        {
            animator.SetInteger("Hit", 5);
            animator.SetBool("Life", false);
            animator.SetBool("Attack", false);
            animator.SetBool("Run", false);
        }

        // Ressureicao
        if (!animator.GetBool("Life") && Dead && ReanimadSec >= 5)
        {
            // Five seconds after TimeDeath, a dead enemy has its flags reset and Respawn
            // deactivates the object.
            iHit = 5;
            animator.SetBool("Life", true);
            bLife = true;
            bHit = true;
            TimeDeath = time;
            Dead = false;
            ReanimadSec = 0;
            Respawn();

        }

        // Ressureicao
        if (!animator.GetBool("Life") && !Dead && ReanimadSec >= 5)
        {
            // Knocked down but not dead for five seconds: the enemy stands up with code 0.
            iHit = 0;
            animator.SetBool("Life", true);
            bLife = true;
            bHit = true;
            TimeDeath = time;
            ReanimadSec = 0;

        }

        if (animator.GetBool("Life") && !Dead && TimeDeath < 0)
        {
            TimeDeath = 0;
            ReanimadSec = 0;
            DeathRespawnSec = 0;
            bDown = false;
        }

        if (bBlood)
        {

            // incrementa enemigos down
            EnemyDown ed = GameObject.Find("GameMaster").GetComponent<EnemyDown>();

            // The GameMaster count is read, raised and written back; incrementa is this kill's
            // number.
            int incrementa = ed.GetEnemyDown() + 1;
            ed.SetEnemyDown(incrementa);

            BloodDead();
            Hit5();

            // Cleared at once, so the kill is counted only on this frame.
            bBlood = false;
            Dead = true;

            guiMissions g = GameObject.Find("GuiMissions").GetComponent<guiMissions>();

            // Only the tenth kill can move the communicator, and only while the mission number is
            // below 2.
            if (incrementa == 10 && g.GetMission() < 2 && !bgetCom)
            {
                Comunicator = GameObject.Find("Acomunicator");
                ReleasesComunicator(Comunicator);

            }


            // Type drops are skipped on the tenth kill whether or not the communicator moved.
            if (iZombieType == 1 && incrementa != 10)
            {
                ReleasesAmmoPistol();
            }

            if (iZombieType == 2 && incrementa != 10)
            {
                ReleasesAmmoMachineGun();
            }

            if (iZombieType == 3 && incrementa != 10)
            {
                ReleasesLife();
                
            }

        }


        if (iHit == 0)
        {

            bHit = false;
            animator.SetInteger("Hit", 0);
            bBlood = false;

        }

        // Codes 1 to 3 are flinches: Blood.Play is called each frame the code stands, and Hit
        // takes the same number.
        if (iHit == 1)
        {
            Blood.Play();
            bHit = false;
            animator.SetInteger("Hit", 1);
            bBlood = false;
        }

        if (iHit == 2)
        {
            Blood.Play();
            bHit = false;
            animator.SetInteger("Hit", 2);
            bBlood = false;
        }

        if (iHit == 3)
        {
            Blood.Play();
            bHit = false;
            animator.SetInteger("Hit", 3);
            bBlood = false;
        }


        // Code 4 knocks down: walking stops through bLife, the Animator's Life goes false and
        // TimeDeath starts the stand-up count.
        if (iHit == 4)
        {
            BloodSplash1();

            bHit = false;
            bLife = false;

            animator.SetInteger("Hit", 4);
            animator.SetBool("Life", bLife);
            bBlood = false;
            TimeDeath = time;
        }

        if (iHit == 5)
        {
            // Codes 5, 6 and 7 have the same effect: the ground animation with Hit 5, bHit true,
            // walking stopped and TimeDeath refreshed.
            BloodSplash1();

            //No chao
            animator.SetBool("Walk", false);
            bHit = true;
            bLife = false;
            animator.SetInteger("Hit", 5);


            animator.SetBool("Life", bLife);
            bBlood = false;
            TimeDeath = time;
        }

        if (iHit == 6)
        {
            BloodSplash1();

            bHit = true;
            bLife = false;
            animator.SetBool("Walk", false);
            animator.SetInteger("Hit", 5);
            TimeDeath = time;

            animator.SetBool("Life", bLife);
            bBlood = false;
        }

        if (iHit == 7)
        {
            BloodSplash1();

            bHit = true;
            bLife = false;
            animator.SetBool("Walk", false);
            animator.SetInteger("Hit", 5);

            animator.SetBool("Life", bLife);
            TimeDeath = time;
            bBlood = false;
        }


        if (iHit == 8)
        {
            // Code 8 plays blood and sets Hit 6 but leaves bLife alone, so the enemy keeps
            // walking.
            BloodSplash1();

            bHit = false;
            animator.SetInteger("Hit", 6);
            bBlood = false;
            TimeDeath = time;

        }

        // bWalk follows bLife, then is forced off once the player is dead.
        if (bLife)
        {
            bWalk = true;
        }

        if (!bLife)
        {
            bWalk = false;
        }

        if (pcommand.isDie())
        {
            animator.SetBool("Walk", false);
            moveEnemy(0, 0);
            bWalk = false;
        }
    }


    private void BloodSplash1()
    {

        // Play is only called when the particles are idle, so being called every frame does not
        // call it again.
        if (!Blood.isPlaying)
        {
            Blood.Play();
        }
    }

    private void BloodDead()
    {

        if (!BloodDeath.isPlaying)
        {
            BloodDeath.Play();
        }
    }

    void Respawn()
    {
        // Clears the contact trigger through ResetWho, drops Attack if the attack animation is
        // playing and disarms bAttack, then deactivates the object, which stops its Update.
        ReturnTrigger rcf = ContactFight.GetComponent<ReturnTrigger>();

        rcf.ResetWho();

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base.attack"))
        {
            animator.SetBool("Attack", false);
        }

        bAttack = false;

        gameObject.SetActive(false);

    }


    void ReleasesAmmoPistol()
    {
        // Each release moves one pre-placed object to one unit above the enemy and activates it,
        // and does nothing if the field is unassigned; a later kill moves the same object again.
        if ((AmmoPistol))
        {
            AmmoPistol.SetActive(true);

            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

            AmmoPistol.transform.position = pos;
        }
    }

    void ReleasesAmmoMachineGun()
    {
        if ((AmmoMachineGun))
        {
            AmmoMachineGun.SetActive(true);

            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

            AmmoMachineGun.transform.position = pos;
        }
    }

    void ReleasesComunicator(GameObject Com)
    {
        Debug.Log("Entrou no if do comunicador");
        
        // The communicator is moved but its active state is not changed; Com must be non-null.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

        Com.transform.position = pos;

        bgetCom = true;
    }


    void ReleasesLife()
    {
        if ((Alife))
        {
            Alife.SetActive(true);

            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

            Alife.transform.position = pos;
        }
    }


	public void Direction(Transform target){
		Vector3 targetPosition = target.position;
		targetPosition.y = transform.position.y;
		// Quaternion.Lerp clamps speed to 0..1, so values of 1 or more copy target.rotation
		// outright.
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, speed);
	}

	public void Hit0(){

        // Unlike the other Hit methods this acts at once; Update may set movement again next frame
        // if bWalk is true.
        bHit = false;
        iHit = 0;
		animator.SetInteger("Hit",0);

		moveEnemy(0, 0);
    }
	
	public void Hit1(){
		
		// Hit1 to Hit8 only record a code for Update to apply.
		iHit = 1;
	}
	
	public void Hit2(){
		
		iHit = 2;
	}
	
	public void Hit3(){
		 
		iHit = 3;
	}

    public void Hit4()
    {

        iHit = 4;
    }

    public void Hit5()
    {
        iHit = 5;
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

        // True while a ground code 5 to 7 is applied; codes 0 to 4 and 8 clear it.
        return bHit;
    }

    public void ActiveBlood()
    {

        // Requests the counted kill in the next Update: counter, death blood, code 5 and drops.
        bBlood = true;
    }

}
