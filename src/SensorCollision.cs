/*
 * Tracks whether this object is inside a TightSpot-tagged or a Door-tagged collider, and keeps the
 * name of the last such collider entered or left.
 */
using UnityEngine;

public class SensorCollision : MonoBehaviour {

	// sensor ---> lugares apertados
	string Who;	
	bool bDetect;
	bool bPlayerDetect;
	bool bDoor;

	void OnTriggerEnter (Collider other) 
	{
		if(other.tag == "TightSpot")
		{
			Who = other.name;
			bDetect = true;
		}
		if(other.tag == "Door")
		{
			Who = other.name;
			bDoor = true;
		}
	}	
	void OnTriggerExit (Collider other) 
	{
		// Leaving sets Who to the exited collider's name instead of clearing it; only ResetWho
		// empties it.
		if(other.tag == "TightSpot")
		{
			Who = other.name;
			bDetect = false;
		}
		
		if(other.tag == "Door")
		{
			Who = other.name;
			bDoor = false;
		}
	}
	public string areWho()
	{
		return Who;
	}
	public void ResetWho()
	{
		Who = string.Empty;
	}
	public bool isDetect()
	{
		return bDetect;
	}
	public bool isDoor()
	{
		return bDoor;
	}
}
