/*
 * Records a mouse click on this object in bTouch and logs it.
 */
using UnityEngine;

public class keyOpenGate : MonoBehaviour 
{	
	public GameObject Gate;
	private bool bOpenGate;
	private	bool bTouch;
	void Start ()
	{	
	}
	void OnMouseDown ()
	{
		bTouch = true;
		Debug.Log ("Touch");
	}	
}
