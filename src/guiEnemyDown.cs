/*
 * Component whose Start and Update are both empty, doing no work.
 */
using UnityEngine;

public class guiEnemyDown : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
