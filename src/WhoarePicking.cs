/*
 * A trigger sensor that keeps the name of the last Enemy-tagged collider inside with a detected
 * flag, and separately the last EnemyFight-tagged collider. Reset empties only the Enemy name and
 * leaves bDetect and the EnemyFight name unchanged.
 */
using UnityEngine;

public class WhoarePicking : MonoBehaviour 
{

	private string Who;
	private string Wthis;
	private bool bDetect;
	void OnTriggerEnter (Collider other) 
	{
		if(other.tag == "Enemy")
		{
			Who = other.name;
			bDetect = true;
		}
		if(other.tag == "EnemyFight")
		{
			Wthis = other.name;
		}
	
	}	
	void OnTriggerExit (Collider other) 
	{
		if(other.tag == "Enemy")
		{
			Who = string.Empty;
			bDetect = false;
		}
		if(other.tag == "EnemyFight")
		{
			Wthis = string.Empty;
		}
		
	}
	public bool isDetected()
	{
		return bDetect;
	}
	public string	areWho()
	{
		return Who;
	}
	public string	isThis()
	{
		return Wthis;
	}
	public void Reset()
	{
		Who = string.Empty;
	}
}
