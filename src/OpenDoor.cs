using UnityEngine;

/// <summary>
/// The front door: open once the Player has entered its trigger.
/// </summary>
public class OpenDoor : MonoBehaviour
{
	private bool bOpen;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.bOpen = true;
		}
	}

	public bool isOpen()
	{
		return this.bOpen;
	}
}
