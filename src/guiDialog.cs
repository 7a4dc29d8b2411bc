/*
 * Draws a centred, localized message box with immediate-mode GUI calls, so msgbox must be called
 * from OnGUI on every frame the box should show. Update caches the screen size, the centre and a
 * font size of 12 * width / 480, which msgbox uses for its layout. Once a button is clicked, the
 * box stops drawing until reset() is called.
 */
using UnityEngine;

public class guiDialog : MonoBehaviour
{
	public GUISkin SciSkin;

	private double DisplayW;

	private double DisplayH;

	private double Percentual;

	private double Reason;

	private double MarginTop;

	private double MarginLeft;

	private double dFontBase;

	private double DisplayBase = 480.0;

	private double dFontSize = 12.0;

	/// <summary>
	/// True while the box is showing; any button press clears it, and only reset() sets it again.
	/// </summary>
	private bool bButtonClick = true;

	private void Start()
	{
	}

	private void Update()
	{
		this.DisplayW = Screen.width;
		this.DisplayH = Screen.height;
		this.MarginTop = Screen.height / 2;
		this.MarginLeft = Screen.width / 2;
		this.Reason = this.DisplayW / this.DisplayBase;
		this.dFontBase = this.dFontSize * this.Reason;
	}

	/// <summary>
	/// Returns -1 on frames with no click, 0 for Ok when iTypeButton is 0, and 1 for Yes or 2 for
	/// No when it is 1. Any other type shows the box and text with no buttons.
	/// </summary>
	public int msgbox(string sMessage, int iTypeButton)
	{
		int result = -1;
		GUI.skin = this.SciSkin;
		GUIStyle style = new GUIStyle();
		style.richText = true;
		// For 800x480 the box is 320 by 384, with its top at 240 - 128 = 112 and its left at 400 -
		// 160 = 240.
		float boxWidth = (float)this.DisplayW - (float)(this.DisplayW * 60.0 / 100.0);
		float boxHeight = (float)this.DisplayH - (float)(this.DisplayH * 20.0 / 100.0);
		float boxTop = (float)this.MarginTop - boxHeight / 3f;
		float boxLeft = (float)this.MarginLeft - boxWidth / 2f;
		// Later positions scale from the box corner rather than its size: with the numbers above,
		// the label is at (288, 179.2), the button row at 268.8 plus the font size, Ok at x 384
		// and No at x 464.
		float labelTop = boxTop + boxTop * 60f / 100f;
		float labelLeft = boxLeft + boxLeft * 20f / 100f;
		float width = boxWidth - boxWidth * 20f / 100f;
		float buttonTop = labelTop + labelTop * 50f / 100f;
		float noButtonLeft = boxLeft + boxWidth - boxLeft * 40f / 100f;
		float okButtonLeft = boxLeft + boxLeft / 2f + boxLeft * 10f / 100f;
		string sYes = string.Empty;
		string sNo = string.Empty;
		string sTitle = string.Empty;
		if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			sYes = "<size=" + this.dFontBase + "><color=#26d6e3>Sim</color></size>";
			sNo = "<size=" + this.dFontBase + "><color=#26d6e3>Não</color></size>";
			sTitle = "<size=" + this.dFontBase + "><color=#26d6e3>Mensagem</color></size>";
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			sYes = "<size=" + this.dFontBase + "><color=#26d6e3>Sí</color></size>";
			sNo = "<size=" + this.dFontBase + "><color=#26d6e3>No</color></size>";
			sTitle = "<size=" + this.dFontBase + "><color=#26d6e3>Mensaje</color></size>";
		}
		else
		{
			sYes = "<size=" + this.dFontBase + "><color=#26d6e3>Yes</color></size>";
			sNo = "<size=" + this.dFontBase + "><color=#26d6e3>No</color></size>";
			sTitle = "<size=" + this.dFontBase + "><color=#26d6e3>Message</color></size>";
		}
		if (this.bButtonClick)
		{
			GUI.Box(new Rect(boxLeft, boxTop, boxWidth, boxHeight), sTitle);
			GUI.Label(new Rect(labelLeft, labelTop, width, boxWidth), "<size=" + this.dFontBase + ">" + sMessage + "</size>");
			if (iTypeButton == 0)
			{
				if (GUI.Button(new Rect(okButtonLeft, buttonTop + (float)this.dFontBase, (float)this.dFontBase * 3f, (float)this.dFontBase * 2f), "<size=" + this.dFontBase + "><color=#26d6e3>Ok</color></size>"))
				{
					this.bButtonClick = false;
					result = 0;
				}
			}
			else if (iTypeButton == 1)
			{
				// Yes sits under the label's left edge, and the else-if means one call reports at
				// most one of Yes and No.
				if (GUI.Button(new Rect(labelLeft, buttonTop + (float)this.dFontBase, (float)this.dFontBase * 3f, (float)this.dFontBase * 2f), "<size=" + this.dFontBase + ">" + sYes + "</size>"))
				{
					this.bButtonClick = false;
					result = 1;
				}
				else if (GUI.Button(new Rect(noButtonLeft, buttonTop + (float)this.dFontBase, (float)this.dFontBase * 3f, (float)this.dFontBase * 2f), "<size=" + this.dFontBase + ">" + sNo + "</size>"))
				{
					this.bButtonClick = false;
					result = 2;
				}
			}
		}
		return result;
	}

	public void reset()
	{
		this.bButtonClick = true;
	}
}
