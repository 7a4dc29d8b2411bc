using UnityEngine;

public class AddForce : MonoBehaviour {

	public float forceX;
	public float forceY;
	public float forceZ;
	private bool bAddForce = true;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The force is applied once, on the first Update, and never again.
		if (bAddForce) 
		{
			rigidbody.AddForce(forceX, forceY, forceZ);
			bAddForce = false;	
		}		
	}
}
