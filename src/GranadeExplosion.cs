/*
 * Explodes enemies touched by this trigger. The trigger callbacks record the name of the last
 * Enemy-tagged collider, and Update passes it to BloodEnemy every frame. BloodEnemy finds the
 * object by name and calls Explode on its EnemyControl if it is not dead. NameEnemyOld skips a
 * repeated name until a different one is handled.
 */
using UnityEngine;

public class GranadeExplosion : MonoBehaviour
{

    string EnemyName = string.Empty;
    string BodyName = string.Empty;
    string NameEnemyOld = string.Empty;

    void Start()
    {

    }

    void Update()
    {

        if (EnemyName != null && EnemyName != string.Empty)
        {
            BloodEnemy(EnemyName, BodyName);
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Enemy")
        {
            EnemyName = other.name;
        }
        else
        {
            // A non-enemy collider clears the name, so Update does nothing until an enemy is
            // recorded again.
            EnemyName = string.Empty;
        }

    }

    void OnTriggerExit(Collider other)
    {

        if (other.tag == "Enemy")
        {
            EnemyName = other.name;
        }
        else
        {
            EnemyName = string.Empty;
        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.tag == "Enemy")
        {
            EnemyName = other.name;
        }
    }

    private void BloodEnemy(string sName, string sBodyPart)
    {

        if(sName != null && sName != string.Empty)
        {
            if (NameEnemyOld != sName)
            {          
                // Finding by name resolves to a single object, and the name is remembered before
                // the null and death checks.
                EnemyControl enemyControl = GameObject.Find(sName).GetComponent<EnemyControl>();

                NameEnemyOld = sName;

                if (enemyControl != null && !enemyControl.isDead())
                {

                    enemyControl.Explode();
                    Debug.Log("Kill " + sName);
                }
            }
        }
    }
}
