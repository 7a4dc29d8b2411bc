/*
 * A player-name entry screen driven by the on-screen keyboard's Return key. With fewer than five
 * characters the keyboard hides and an OK box asks for more. With five or more, a yes/no box asks
 * for confirmation. Yes saves the name, cut to ten characters, as nm_Usuario and passes it to
 * WebFunctions.criaCodigoUsuario; No reopens the keyboard. When cd_Usuario exists, a loading
 * message shows and SelectSoldier is loaded.
 */
using UnityEngine;

public class cGetData : MonoBehaviour 
{
	public OnScreenKeyboard Keyboard;
    public TextMesh InputText;
	public string Scene;
	public GameObject gDialog;
	private	bool bVerify;
	private	bool bMsgBoxOk;
	private	bool bMsgBoxYesNo;
	private bool bActiveKey;
	private bool bSave;
	private	float startTime;

	void Start () 
	{
		startTime = Time.time; // Set the start time
	}
	
	// Update is called once per frame
	void Update () 
	{
		float t	= Time.time - startTime; // How much time has passed
		int seconds = (int)(t % 60);
        if (Keyboard.ActiveKey.type == KeyClass.Return)
        {
            if (InputText.text.Length > 0)
            {
                // The last character of InputText is dropped before the length checks, so they
                // count what remains; for example, a six-character "Alicex" becomes "Alice" and
                // goes to confirmation.
                InputText.text = InputText.text.Remove( InputText.text.Length-1, 1 );
            }
			if(InputText.text.Length < 5 && !bMsgBoxOk)
			{
				Keyboard.gameObject.SetActive(false);
				bMsgBoxOk = true;
			}
            if(InputText.text.Length >= 5 && !bMsgBoxYesNo)
			{
				Keyboard.gameObject.SetActive(false);
				bMsgBoxYesNo = true;
			} 
        }
		// Once cd_Usuario exists, the loading message shows and the load is tried each frame until
		// more than one second (of the current minute) has passed since this scene started.
		if (bMsgBoxYesNo && PlayerPrefs.HasKey ("cd_Usuario")) 
		{
			// Clearing bMsgBoxYesNo ends the confirm box in OnGUI, and bSave switches OnGUI to the
			// loading message.
			bMsgBoxYesNo = false;
			bSave = true;
            Keyboard.gameObject.SetActive(false);
		}
		if(bSave && seconds > 1)
		{
			Application.LoadLevel("SelectSoldier");			
		}
	}

    void OnGUI()
    {
		guiDialog dialog = gDialog.GetComponent <guiDialog> ();
		if (bSave == true) 
		{
			string sMsg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Portuguese) 
			{
				sMsg = "Aguarde o jogo carregar...";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				sMsg = "Espere a que el juego cargue...";
			}
			else
			{
				sMsg = "Wait for game loading...";
			}
			dialog.reset ();
			dialog.msgbox (sMsg, -1);			
		}
		if (bMsgBoxOk == true) 
		{
			string sMsg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Portuguese) 
			{
				sMsg = "É necessario digitar no minimo 5 letras para continuar.";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				sMsg = "Debe introducir al menos 5 letras para continuar.";
			}
			else
			{
				sMsg = "You must enter at least 5 letters to continue.";
			}	
			dialog.reset ();
			int iMsgReturn = dialog.msgbox (sMsg, 0);


			// A return of 0 from the one-button box closes it by reopening the keyboard for more
			// input.
			if (iMsgReturn == 0) 
			{

				Keyboard.gameObject.SetActive (true);
				bMsgBoxOk = false;
			}
		} 
		else if ((bMsgBoxYesNo == true)) 
		{
			string sMsg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Portuguese) 
			{
				sMsg = "Confirma nome do jogador?";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				sMsg = "Confirma el nombre del jugador?";
			}
			else
			{
                sMsg = "Confirms player name?";
			}
			dialog.reset ();
			int iMsgReturn = dialog.msgbox (sMsg, 1);
			if(iMsgReturn == 1)
			{
				string sPlayerName = string.Empty; 
				// Names longer than ten characters are cut; for example, "PlayerNumberOne" is
				// saved as "PlayerNumb".
				if(InputText.text.Length > 10)
				{
					sPlayerName = InputText.text.Substring(0,10);
				}
				if(InputText.text.Length <= 10)
				{
					sPlayerName = InputText.text;
				}
				print ("iMsgReturn = " + iMsgReturn);
				PlayerPrefs.SetString ("nm_Usuario", sPlayerName);
				PlayerPrefs.Save ();
				print (PlayerPrefs.GetString("nm_Usuario"));
				WebFunctions web = GetComponent <WebFunctions> ();
				web.criaCodigoUsuario (sPlayerName);			
			}
			else if(iMsgReturn == 2)
			{
				print ("iMsgReturn = " + iMsgReturn);
				Keyboard.gameObject.SetActive (true);
				bMsgBoxYesNo = false;
			}
		}
    }  
}
