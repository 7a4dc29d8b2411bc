/*
 * Throws a grenade and spawns its explosion. On the first Update it pushes the rigidbody with
 * fForce along the forward axis of the scene object named GranadeTarget, and upward. From two
 * whole seconds after Start, or on touching a ZombieContactFight trigger, it instantiates the
 * explosion object, sound and particle prefabs at its position. It destroys itself only when the
 * pExplosion reference reports stopped.
 */
using UnityEngine;

public class GranadeForce : MonoBehaviour
{

    public ParticleSystem pExplosion;
    public AudioSource aExplosion;
    public GameObject gExplosion;

    private float startTime;

    public float fForce = 300f;
    private bool bAddForce = true;

    void Start()
    {
        startTime = Time.time;
    }

    void Update()
    {

        float time = Time.time - startTime;
        // Whole seconds modulo 60, so sec > 1 first holds at 2 seconds; for example, time 2.3
        // gives sec 2.
        int sec = (int)(time % 60);

        if (sec > 1)
        {
            Instantiate(gExplosion, transform.position, gExplosion.transform.rotation);
            Instantiate(aExplosion, transform.position, pExplosion.transform.rotation);
            Instantiate(pExplosion, transform.position, pExplosion.transform.rotation);

            if (pExplosion.isStopped)
            {
                Destroy(gameObject);
            }
        }

        if (bAddForce)
        {
            GameObject target = GameObject.Find("GranadeTarget");

            // Applying force at the target's position can also spin the grenade; the separate
            // AddForce lifts it by fForce, 300 by default.
            rigidbody.AddForceAtPosition(target.transform.forward * fForce, target.transform.position);
            
            rigidbody.AddForce(0, fForce, 0);
            bAddForce = false;
        }
    }


    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collider: " + other.name);
        if (other.tag == "ZombieContactFight")
        {
            Instantiate(gExplosion, transform.position, gExplosion.transform.rotation);
            Instantiate(aExplosion, transform.position, pExplosion.transform.rotation);
            Instantiate(pExplosion, transform.position, pExplosion.transform.rotation);

            if (pExplosion.isStopped)
            {
                Destroy(gameObject);
            }
        }
    }
}
