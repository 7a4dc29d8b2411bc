/*
 * On Start, puts this object under gParent's transform as its child.
 */
using UnityEngine;

public class AddParent : MonoBehaviour
{
	public GameObject gParent;

	private void Start()
	{
		base.transform.parent = this.gParent.transform;
	}
}
