/*
 * On Start, activates only the soldier chosen in selPlayer: 1 activates Soldiers[0] and 2
 * activates Soldiers[1]. A missing key or any other value leaves both inactive.
 */
using UnityEngine;

public class LoadSoldier : MonoBehaviour
{
	private int iSoldier;

	public GameObject[] Soldiers;

	private void Start()
	{
		this.Soldiers[0].SetActive(false);
		this.Soldiers[1].SetActive(false);
		if (PlayerPrefs.HasKey("selPlayer"))
		{
			this.iSoldier = PlayerPrefs.GetInt("selPlayer");
			if (this.iSoldier == 1)
			{
				this.Soldiers[0].SetActive(true);
			}
			if (this.iSoldier == 2)
			{
				this.Soldiers[1].SetActive(true);
			}
		}
	}

	private void Update()
	{
	}
}
