/*
 * Shatters an enemy's head on demand. setHeadShot raises a flag, and the next Update spawns
 * HeadPieces at the neck bone, hides the Head child's renderer if found, and clears the flag.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour
{

    public GameObject HeadPieces;

    private GameObject gHead;
    private Transform tNeck;

    private bool bHeadShot;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (bHeadShot)
        {

            // Both lookups use this object's name as the root of a path, so the name and bone
            // hierarchy must match exactly.
            tNeck = GameObject.Find(gameObject.name + "/master/Reference/Hips/Spine/Spine1/Spine2/Neck").transform;
            gHead = GameObject.Find(gameObject.name + "/Head");
            Instantiate(HeadPieces, tNeck.transform.position, tNeck.transform.rotation);

            if (gHead != null)
            {
                gHead.renderer.enabled = false;
            }


            bHeadShot = false;
        }
    }

    public void setHeadShot()
    {

        bHeadShot = true;
    }
}
