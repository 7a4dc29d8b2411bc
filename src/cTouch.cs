/*
 * isTouch is true from a touch that begins over an object with this object's name, or from a mouse
 * press on it. It stays true until the touch is cancelled or the mouse is released, or, unless
 * auto mode is on, until any touch moves.
 */
using UnityEngine;


public class cTouch : MonoBehaviour 
{	
	private	Transform studioBlock;
	
	private	RaycastHit hit;
	private	Ray ray;
	private	Touch touchpos;
	
	private	bool bTouch; 
	public	bool	bAuto;

	void Start () 
	{
	}
	

	void Update ()
	{
		eTouch ();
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
					if(hit.transform.gameObject.name == gameObject.name)
					{
						bTouch = true;
						Debug.Log ("Tocou");
						
					}
				}
			}
			// With bAuto set, moving a finger keeps the button held.
			if (GetTouch.phase == TouchPhase.Moved && !bAuto) 
			{
				bTouch = false;					
			}
			if (GetTouch.phase == TouchPhase.Canceled )
			{
				bTouch = false;
			}
		}		
	}
	void OnMouseDown ()
	{
		bTouch = true;
		Debug.Log ("Tocou " + name);		
	}
	void OnMouseUp()
	{
		bTouch = false;		
	}	
	public bool isTouch()
	{
		return bTouch;
	}
	public void onAuto()
	{
		bAuto = true;
	}
	public void offAuto()
	{
		bAuto = false;
	}
	public bool	isAuto()
	{
		return bAuto;
	}	
}
