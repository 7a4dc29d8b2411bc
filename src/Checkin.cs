/*
 * Saves the player's ammo, reloads, life, money, score, grenades, shotgun state, mission and
 * achievement to PlayerPrefs, then logs each stored value as read back. Mission and achievement
 * only move upward, while the other values are overwritten on each call.
 */
using UnityEngine;

public class Checkin : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetData(int iAmmoPistol, int iAmmoMachine, int iMission, int iLife, int iMoney, int iScore, int iGranade, int iShotgun, int iAmmoMachineReload, int iAmmoPistolReload, int iShotgunReload, int iAchievement)
	{
		// PlayerPrefs.GetInt gives 0 for a missing key, so a first save writes Mission only when
		// iMission is above 0, and LoadCheckin tests for that key.
		int iSavedMission = PlayerPrefs.GetInt("Mission");
		int iSavedAchievement = PlayerPrefs.GetInt("Achievement");
		PlayerPrefs.SetInt("AmmoPistol", iAmmoPistol);
		PlayerPrefs.SetInt("AmmoPistolReload", iAmmoPistolReload);
		PlayerPrefs.SetInt("AmmoMachine", iAmmoMachine);
		PlayerPrefs.SetInt("AmmoMachineReload", iAmmoMachineReload);
		// Keeps the highest mission reached: saving mission 3 while 5 is stored leaves 5.
		if (iMission > iSavedMission)
		{
			PlayerPrefs.SetInt("Mission", iMission);
		}
		PlayerPrefs.SetInt("Life", iLife);
		PlayerPrefs.SetInt("Money", iMoney);
		PlayerPrefs.SetInt("Score", iScore);
		PlayerPrefs.SetInt("Granade", iGranade);
		PlayerPrefs.SetInt("Shotgun", iShotgun);
		// AmmoShotgun is written with the same iShotgun value as Shotgun.
		PlayerPrefs.SetInt("AmmoShotgun", iShotgun);
		PlayerPrefs.SetInt("ShotgunReload", iShotgunReload);
		// Achievement, like Mission, is only raised and never lowered.
		if (iAchievement > iSavedAchievement)
		{
			PlayerPrefs.SetInt("Achievement", iAchievement);
		}
		UnityEngine.Debug.Log("AmmoPistol:" + PlayerPrefs.GetInt("AmmoPistol"));
		UnityEngine.Debug.Log("AmmoPistolReload:" + PlayerPrefs.GetInt("AmmoPistolReload"));
		UnityEngine.Debug.Log("AmmoMachine:" + PlayerPrefs.GetInt("AmmoMachine"));
		UnityEngine.Debug.Log("AmmoMachineReload:" + PlayerPrefs.GetInt("AmmoMachineReload"));
		UnityEngine.Debug.Log("Mission:" + PlayerPrefs.GetInt("Mission"));
		UnityEngine.Debug.Log("Life:" + PlayerPrefs.GetInt("Life"));
		UnityEngine.Debug.Log("Money:" + PlayerPrefs.GetInt("Money"));
		UnityEngine.Debug.Log("Score:" + PlayerPrefs.GetInt("Score"));
		UnityEngine.Debug.Log("Granade:" + PlayerPrefs.GetInt("Granade"));
		UnityEngine.Debug.Log("Shotgun:" + PlayerPrefs.GetInt("Shotgun"));
		UnityEngine.Debug.Log("Shotgun:" + PlayerPrefs.GetInt("AmmoShotgun"));
		UnityEngine.Debug.Log("ShotgunReload:" + PlayerPrefs.GetInt("ShotgunReload"));
		UnityEngine.Debug.Log("Achievement:" + PlayerPrefs.GetInt("Achievement"));
	}
}
