/*
 * Keeps this object facing its target, which defaults to the Player-tagged object, at its own
 * height, so it only turns horizontally.
 */
using UnityEngine;

public class LookObject : MonoBehaviour
{

    public Transform target;

    void Start()
    {

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    void Update()
    {
        Vector3 lookposition = new Vector3(target.position.x, transform.position.y, target.position.z);
        transform.LookAt(lookposition);
    }
}
