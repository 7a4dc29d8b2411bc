/*
 * A start button that reacts to a tap whose raycast hits an object with this object's name, or to
 * a mouse click. It hides itself and Text3d and shows a loading message. About two seconds later
 * it loads SceneGame if cd_Usuario is saved, or SceneRegistry if not. Start also sets a zero
 * timeScale back to 1 and deletes the user keys when the saved name has fewer than five
 * characters.
 */
using UnityEngine;

public class TouchStart : MonoBehaviour 
{	
	private	Transform studioBlock;
	
	private	RaycastHit hit;
	private	Ray ray;
	private	Touch touchpos;
	
	private	bool bTouch; 
	public string SceneGame;
	public string SceneRegistry;
	public GameObject Text3d;
	public GameObject gDialog;
	private	bool bVerify;
	private	bool bTime;
	private	float startTime;

	void Start () 
	{
		startTime = Time.time; // Set the start time
		if (Time.timeScale == 0) 
		{
			Time.timeScale = 1;
		}	
		if(PlayerPrefs.HasKey("nm_Usuario") && PlayerPrefs.GetString("nm_Usuario").Length < 5)
		{
			PlayerPrefs.DeleteKey("cd_Usuario");
			PlayerPrefs.DeleteKey("nm_Usuario");		
		}
	}

	void Update ()
	{
		float t	= Time.time - startTime; // How much time has passed
		int seconds = (int)(t % 60);
		eTouch ();
		if (bTime && !bVerify) 
		{
			renderer.enabled = false;
			Text3d.renderer.enabled = false;
			startTime = Time.time;
			bVerify = true;
		}
		// startTime is reset when the touch is handled, so seconds > 1 means two whole seconds
		// after the touch. VerifyRegistry is then called every frame until the level changes.
		if (seconds > 1 && bVerify) 
		{
			VerifyRegistry();
		}
	}
	void OnGUI()
	{
		if (bVerify) 
		{
			guiDialog dialog = gDialog.GetComponent <guiDialog> ();
			dialog.reset ();
			dialog.msgbox ("Wait for game loading...", -1);			
		}

	}
	void VerifyRegistry()
	{
		if(PlayerPrefs.HasKey("cd_Usuario"))
		{
			print ("Load = " + SceneGame);
			Application.LoadLevel(SceneGame);
		}
		else
		{
			print ("Load = " + SceneRegistry);
			Application.LoadLevel(SceneRegistry);
		}	
	}
	void eTouch()
	{
		
		foreach(Touch GetTouch in Input.touches)
		{
			ray = Camera.main.ScreenPointToRay (GetTouch.position);
			if (GetTouch.phase == TouchPhase.Began) 
			{
				if (Physics.Raycast (ray, out hit)) 
				{
					if(hit.transform.gameObject.name == name)
					{
						bTime = true;
					}
				}
			}
		}
		
	}
	void OnMouseDown ()
	{
		bTime = true;
	}
}
