/*
 * On Start, when a saved mission exists, copies the saved machine and pistol ammo, life and score
 * into the player's components and into the GameMaster's EnemyDown.
 */
using UnityEngine;

public class LoadCheckin : MonoBehaviour
{
	private Vector3 vLivePos;

	public GameObject StartModuleMap;

	public GameObject gMissions;

	private void Start()
	{
		// The Mission key marks that Checkin.SetData has saved progress; without it nothing is
		// restored.
		if (PlayerPrefs.HasKey("Mission"))
		{
			PlayerMachineAmmo machineAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMachineAmmo>();
			PlayerPistolAmmo pistolAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerPistolAmmo>();
			PlayerHealth health = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
			EnemyDown enemyDown = GameObject.Find("GameMaster").GetComponent<EnemyDown>();
			machineAmmo.SetAmmo(this.GetAmmoMachine());
			pistolAmmo.SetAmmo(this.GetAmmoPistol());
			health.SetLife(this.GetLife());
			enemyDown.SetEnemyDown(this.GetScore());
			// Because Score is cleared after it is applied, a later load starts from 0 unless
			// progress is saved again.
			PlayerPrefs.SetInt("Score", 0);
		}
	}

	private void Update()
	{
	}

	public int GetAmmoPistol()
	{
		return PlayerPrefs.GetInt("AmmoPistol");
	}

	public int GetAmmoMachine()
	{
		return PlayerPrefs.GetInt("AmmoMachine");
	}

	public int GetMission()
	{
		return PlayerPrefs.GetInt("Mission");
	}

	public int GetLife()
	{
		return PlayerPrefs.GetInt("Life");
	}

	public int GetScore()
	{
		return PlayerPrefs.GetInt("Score");
	}
}
