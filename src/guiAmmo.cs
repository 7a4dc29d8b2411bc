/*
 * Draws the ammo counter for the player's current weapon as reload/ammo in cyan rich text. Update
 * recomputes the margins and font size from the screen each frame, and OnGUI reads them after
 * choosing the weapon from PlayerCommand.isTypeGame. A value of 2 shows the machine gun and, when
 * any remain, grenades; 3 shows the pistol; 5 shows the shotgun; other values draw nothing.
 */
using UnityEngine;
using UniversalMobileJoystick;

public class guiAmmo : MonoBehaviour
{
	public GUISkin SkinDefault;

	public Button MachineButton;

	public Texture tAmmo;

	private double DisplayW;

	private double DisplayH;

	private double Percentual;

	private double Reason;

	private double MarginTop;

	private double MarginBottom;

	private double MarginLeft;

	private double MarginRight;

	private double dFontBase;

	private double DisplayBase = 480.0;

	private double dFontSize = 16.0;

	private void Start()
	{
	}

	private void Update()
	{
		this.DisplayW = Screen.width;
		this.DisplayH = Screen.height;
		// A width of exactly 800 fails the first three tests, so only it reaches the final else,
		// with margins of 20% and 83.5%.
		if (Screen.width > 800 && Screen.width < 1024)
		{
			// Integer arithmetic comes before the float offset: a height of 1079 gives 1079 * 20 /
			// 100 = 215.
			this.MarginTop = Screen.height * 20 / 100 + this.MachineButton.OffsetY * 2f;
			this.MarginLeft = Screen.width * 87 / 100 - this.MachineButton.OffsetX;
		}
		else if (Screen.width < 800)
		{
			this.MarginTop = Screen.height * 20 / 100 + this.MachineButton.OffsetY * 2f;
			this.MarginLeft = Screen.width * 87 / 100 - this.MachineButton.OffsetX;
		}
		else if (Screen.width >= 1024)
		{
			this.MarginTop = Screen.height * 20 / 100 + this.MachineButton.OffsetY * 2f;
			// From 1024 pixels up, the button's x offset is subtracted six times rather than once.
			this.MarginLeft = Screen.width * 87 / 100 - this.MachineButton.OffsetX * 6f;
		}
		else
		{
			this.MarginTop = Screen.height * 20 / 100;
			this.MarginLeft = Screen.width * 83.5 / 100.0;
		}
		// Height minus 30% plus twice the button's y offset; the grenade label sits 20 pixels
		// above this.
		this.MarginBottom = this.DisplayH - Screen.height * 30 / 100 + this.MachineButton.OffsetY * 2f;
		this.Reason = this.DisplayW / this.DisplayBase;
		// The font scales with width against 480: a 960-wide screen gives 16 * 2 = 32.
		this.dFontBase = this.dFontSize * this.Reason;
	}

	private void OnGUI()
	{
		this.GUIAmmo();
	}

	private void GUIAmmo()
	{
		// The player and its components are looked up on every GUI call, so an object tagged
		// Player must exist whenever this draws.
		PlayerCommand command = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCommand>();
		GUI.skin = this.SkinDefault;
		GUIStyle style = new GUIStyle();
		style.richText = true;
		if (command.isTypeGame() == 2)
		{
			PlayerMachineAmmo machineAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMachineAmmo>();
			PlayerGrenadeAmmo grenadeAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerGrenadeAmmo>();
			int ammo = machineAmmo.GetAmmo();
			int reload = machineAmmo.GetReload();
			int grenades = grenadeAmmo.GetAmmo();
			int grenadeReload = grenadeAmmo.GetReload();
			string text = "<size=" + this.dFontBase + "><color=#26d6e3>" + reload + "/" + ammo + "</color></size>";
			GUI.Label(new Rect((float)this.MarginLeft, (float)this.MarginTop, 100f, 100f), text, style);
			if (grenades > 0)
			{
				string grenadeText = "<size=" + this.dFontBase + "><color=#26d6e3>" + grenadeReload + "/" + grenades + "</color></size>";
				// Placed at 95% of the screen width plus MarginRight, near the right edge.
				GUI.Label(new Rect((float)this.MarginRight + (float)(this.DisplayW * 95.0 / 100.0), (float)this.MarginBottom - 20f, 100f, 100f), grenadeText, style);
			}
		}
		if (command.isTypeGame() == 3)
		{
			PlayerPistolAmmo pistolAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerPistolAmmo>();
			int pistolAmmoCount = pistolAmmo.GetAmmo();
			int pistolReload = pistolAmmo.GetReload();
			string pistolText = "<size=" + this.dFontBase + "><color=#26d6e3>" + pistolReload + "/" + pistolAmmoCount + "</color></size>";
			GUI.Label(new Rect((float)this.MarginLeft, (float)this.MarginTop, 100f, 100f), pistolText, style);
		}
		if (command.isTypeGame() == 5)
		{
			PlayerShotGunAmmo shotgunAmmo = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerShotGunAmmo>();
			int shotgunAmmoCount = shotgunAmmo.GetAmmo();
			int shotgunReload = shotgunAmmo.GetReload();
			string shotgunText = "<size=" + this.dFontBase + "><color=#26d6e3>" + shotgunReload + "/" + shotgunAmmoCount + "</color></size>";
			GUI.Label(new Rect((float)this.MarginLeft, (float)this.MarginTop, 100f, 100f), shotgunText, style);
		}
	}
}
