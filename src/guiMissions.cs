using UnityEngine;

public class guiMissions : MonoBehaviour
{
	/// <summary>
	/// The mission stored in PlayerPrefs, 0 before any is saved.
	/// </summary>
	public int GetMission()
	{
		return PlayerPrefs.GetInt("Mission");
	}
}
