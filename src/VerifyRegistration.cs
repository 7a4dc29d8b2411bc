/*
 * Each frame until cd_Usuario exists in PlayerPrefs, logs its absence; once the key exists, loads
 * Scene a single time.
 */
using UnityEngine;

public class VerifyRegistration : MonoBehaviour
{
	private bool bVerify;

	public string Scene;

	private void Start()
	{
	}

	private void Update()
	{
		if (!this.bVerify)
		{
			if (PlayerPrefs.HasKey("cd_Usuario"))
			{
				this.bVerify = true;
				Application.LoadLevel(this.Scene);
			}
			else
			{
				UnityEngine.Debug.Log("PlayerPrefs.HasKey(cd_Usuario) == false");
			}
		}
	}
}
