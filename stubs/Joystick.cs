// Stand-in for the mobile Joystick script of Unity's standard mobile assets, written from what
// CameraLook calls: its zone is its GUITexture's pixel inset.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
	/// <summary>From -1 to 1 on each axis by where the touch is in the zone; zero with no touch in it.</summary>
	public Vector2 position;
	public int tapCount;

	void Update()
	{
		Rect zone = GetComponent<GUITexture>().pixelInset;
		position = Vector2.zero;
		tapCount = 0;
		foreach (Touch touch in Input.touches)
			if (zone.Contains(touch.position))
			{
				position = new Vector2(Mathf.Clamp((touch.position.x - zone.x) / zone.width * 2 - 1, -1, 1), Mathf.Clamp((touch.position.y - zone.y) / zone.height * 2 - 1, -1, 1));
				tapCount = touch.tapCount;
			}
	}
}
