// Stand-in for the OnScreenKeyboard package (OnScreenKeyboard, KeyClass), written from what
// cGetData calls: letter keys and Return drawn with the GUI, writing into a TextMesh.
using UnityEngine;

public class KeyClass
{
	public const int Letter = 0;
	public const int Return = 1;

	public int type;
	public string text;

	public KeyClass(int type, string text)
	{
		this.type = type;
		this.text = text;
	}
}

public class OnScreenKeyboard : MonoBehaviour
{
	/// <summary>The TextMesh the pressed keys are written to.</summary>
	public TextMesh Output;

	static readonly KeyClass none = new KeyClass(KeyClass.Letter, string.Empty);
	static readonly KeyClass[] keys = Keys();
	KeyClass pressed = none;
	int pressedFrame = -1;

	/// <summary>The key pressed in the frame before this one, whether or not the keyboard still shows.</summary>
	public KeyClass ActiveKey
	{
		get { return pressedFrame == Time.frameCount - 1 ? pressed : none; }
	}

	/// <summary>The letters A to Z, then Return.</summary>
	static KeyClass[] Keys()
	{
		KeyClass[] all = new KeyClass[27];
		for (int i = 0; i < 26; i++)
			all[i] = new KeyClass(KeyClass.Letter, ((char)('A' + i)).ToString());
		all[26] = new KeyClass(KeyClass.Return, "\n");
		return all;
	}

	void OnGUI()
	{
		float size = Screen.width / 13f;
		for (int i = 0; i < keys.Length; i++)
		{
			KeyClass key = keys[i];
			Rect rect = new Rect(i % 13 * size, Screen.height - (3 - i / 13) * size, i < 26 ? size : size * 2, size);
			if (GUI.Button(rect, i < 26 ? key.text : "Return"))
			{
				Output.text += key.text;
				pressed = key;
				pressedFrame = Time.frameCount;
			}
		}
	}
}
