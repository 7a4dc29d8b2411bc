/*
 * Holds a respawn flag that callers read with isRespawn and clear with setRespawn. This object's
 * next Update sets the flag true again and resets fCurrentTime, so a cleared flag stays false only
 * until then.
 */
using UnityEngine;

public class TimeRespawn : MonoBehaviour {

	float fStartTime;
	float fCurrentTime;
	bool bRespawn;
	float fTimeRespawn = 5;

	void Start () 
	{
		fStartTime = Time.time;
	}	
	void Update () 
	{
		int NumeroEnemy = GameObject.FindGameObjectsWithTag ("Enemy").Length;
		int TotalRespawn = GameObject.FindGameObjectsWithTag ("RespawnPrefab").Length;
		GameObject[] AllRespawn = GameObject.FindGameObjectsWithTag ("RespawnPrefab");
		OpenDoor openDoor = GameObject.Find ("DoorFront").GetComponent <OpenDoor> ();

		fCurrentTime = fCurrentTime + Time.time ;
		if (bRespawn == false) 
		{
			bRespawn = true;
			fCurrentTime = 0;
		}
	}
	
	public bool isRespawn()
	{
		return bRespawn;
	}
	public void setRespawn()
	{
		bRespawn = false;
	}
}
