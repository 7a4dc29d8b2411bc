using UnityEngine;

/// <summary>
/// Appends 1, 2, 3... to the names of all objects with the given tag, in the order they are found.
/// </summary>
public class RenameObjects : MonoBehaviour {

	public string tag;
	
	// Use this for initialization
	void Start () {
	
		GameObject[] goQ = GameObject.FindGameObjectsWithTag(tag);
		
		int i=1;
		
		foreach (GameObject item in goQ){
			
			item.name += i;
			
			i++;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
	
	}
}
