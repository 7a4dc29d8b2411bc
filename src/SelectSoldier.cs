/*
 * Shows a localized prompt to choose a soldier, then waits for a touch on either soldier object,
 * stores the pick as selPlayer and loads Stage0. OnGUI sets iIniSelect from the dialog, and Update
 * ignores touches until that has happened. Once a pick is made, OnGUI shows a loading message with
 * no buttons.
 */
using UnityEngine;

public class SelectSoldier : MonoBehaviour
{
	public GameObject Soldier1;

	public GameObject Soldier2;

	public GameObject gDialog;

	private float startTime;

	private int seconds;

	private int iIniSelect = -1;

	private bool bVerify;

	private float nowTime;

	private void Start()
	{
		this.startTime = Time.time;
		// Time.time does not advance at time scale 0, so without this seconds would stay 0 and
		// Stage0 would never load.
		if (Time.timeScale == 0f)
		{
			Time.timeScale = 1f;
		}
	}

	private void Update()
	{
		this.nowTime = Time.time - this.startTime;
		// Whole seconds modulo 60: at 61.5 seconds elapsed this is 1, so the load waits until the
		// count passes 1 again.
		this.seconds = (int)(this.nowTime % 60f);
		cTouch touch1 = this.Soldier1.GetComponent<cTouch>();
		cTouch touch2 = this.Soldier2.GetComponent<cTouch>();
		if (this.iIniSelect != -1)
		{
			if (touch1.isTouch())
			{
				UnityEngine.Debug.Log("Soldier Touch 1");
				PlayerPrefs.SetInt("selPlayer", 1);
				this.bVerify = true;
			}
			if (touch2.isTouch())
			{
				UnityEngine.Debug.Log("Soldier Touch 2");
				PlayerPrefs.SetInt("selPlayer", 2);
				this.bVerify = true;
			}
			if (this.seconds > 1 && this.bVerify)
			{
				Application.LoadLevel("Stage0");
			}
		}
	}

	private void OnGUI()
	{
		if (this.iIniSelect == -1)
		{
			string sChoose = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				sChoose = "Escolha seu soldado...";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				sChoose = "Elija su soldado...";
			}
			else
			{
				sChoose = "Choose your soldier...";
			}
			guiDialog chooseDialog = this.gDialog.GetComponent<guiDialog>();
			chooseDialog.reset();
			// Calling reset() just before means the dialog draws on every frame until msgbox
			// returns 0 for Ok.
			this.iIniSelect = chooseDialog.msgbox(sChoose, 0);
		}
		if (this.bVerify)
		{
			string sWait = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				sWait = "Aguarde o jogo carregar...";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				sWait = "Espere a que el juego cargue...";
			}
			else
			{
				sWait = "Wait for game loading...";
			}
			guiDialog waitDialog = this.gDialog.GetComponent<guiDialog>();
			waitDialog.reset();
			waitDialog.msgbox(sWait, -1);
		}
	}
}
