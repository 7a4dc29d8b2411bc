using UnityEngine;

public class MoveGameObjectGoto : MonoBehaviour
{

    private bool bOn;

    public GameObject gTarget;
    public GameObject gTargetpPrevious;

    private bool bGiro;

    private int iDamp = 1;
    private int iSpeed = 2;
    private bool bWalk;
    private int iKey;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
    }


    void Anda()
    {
    }

}
