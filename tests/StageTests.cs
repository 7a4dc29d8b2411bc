/*
 * Checks stage behaviour on Stage0 and a few HUD helpers: restoring and saving games through
 * Checkin's prefs keys, axis movement, the door collider shrink, mobile camera look, ammo texts
 * and screen-edge alignment. Some tests change Host.platform or Host.screenWidth before opening
 * the stage; the screen width is put back to 800 in a finally block.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	static void Save(int mission, int life, int achievement)
	{
		// Only some arguments are read back here: pistol ammo 20 first, machine ammo 50 second,
		// then mission and life, the kill count 9, the AmmoShotgun value 6 and achievement last.
		new GameObject("Checkin").AddComponent<Checkin>().SetData(20, 50, mission, life, 3, 9, 2, 6, 10, 5, 4, achievement);
	}

	[Fact]
	public void ASavedGameIsRestoredOnThePlayerAndTheScoreIsCleared()
	{
		Save(1, 70, 0);
		Stage();
		Assert.Equal(50, Player.GetComponent<PlayerMachineAmmo>().GetAmmo());
		Assert.Equal(20, Player.GetComponent<PlayerPistolAmmo>().GetAmmo());
		Assert.Equal(70, Player.GetComponent<PlayerHealth>().GetLife());
		Assert.Equal(9, Kills);
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));

		// Without a Mission key nothing is restored, and life starts at 100.
		PlayerPrefs.DeleteKey("Mission");
		Stage();
		Assert.Equal(100, Player.GetComponent<PlayerHealth>().GetLife());
	}

	[Fact]
	public void MissionAndAchievementNeverGoDownWhileTheOtherKeysAreOverwritten()
	{
		Save(3, 70, 5);
		// A lower mission and achievement are ignored, so 3 and 5 stay, while life is overwritten
		// with 0.
		Save(1, 0, 2);
		Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
		Assert.Equal(5, PlayerPrefs.GetInt("Achievement"));
		Assert.Equal(0, PlayerPrefs.GetInt("Life"));
		Assert.Equal(6, PlayerPrefs.GetInt("AmmoShotgun"));
		// Higher values, 4 and 6, replace the stored ones.
		Save(4, 0, 6);
		Assert.Equal(4, PlayerPrefs.GetInt("Mission"));
		Assert.Equal(6, PlayerPrefs.GetInt("Achievement"));
	}

	[Fact]
	public void AxesDriveTheAnimatorAndMoveThePlayer()
	{
		Stage();
		Host.SetAxis("Horizontal", 0.6f);
		Host.SetAxis("Vertical", 0.8f);
		Host.Wait(1);
		Animator animator = Player.GetComponent<Animator>();
		// Axes 0.6 and 0.8 give a speed of sqrt(0.36 + 0.64) = 1, and one second moves the player
		// about 0.75 along z and 0.55 along x.
		Assert.Equal(1, animator.GetFloat("Speed"), 3);
		Assert.InRange(animator.GetFloat("Direction"), 0.55f, 0.6f);
		Assert.InRange(Player.transform.position.z, 0.7f, 0.8f);
		Assert.InRange(Player.transform.position.x, 0.5f, 0.6f);

		Player.transform.position = Vector3.zero;
		Player.transform.Rotate(0, 90, 0);
		// Horizontal stays at 0.6 while the turned player backs up, ending near x 0.8 and z -0.6.
		Host.SetAxis("Vertical", -1);
		Host.Wait(1);
		Assert.InRange(Player.transform.position.x, 0.75f, 0.85f);
		Assert.InRange(Player.transform.position.z, -0.65f, -0.55f);
	}

	[Fact]
	public void TheColliderShrinksInADoorAndIsRestoredOnceAfter()
	{
		Stage();
		CharacterController body = Player.GetComponent<CharacterController>();
		Host.Enter(GameObject.Find("Player/Sensor"), GameObject.Find("DoorFront"));
		Host.Frame();
		Assert.Equal(0.55f, body.radius);
		Host.Exit(GameObject.Find("Player/Sensor"), GameObject.Find("DoorFront"));
		Host.Frame();
		Assert.Equal(0.9f, body.radius);
		// The radius is restored once; a radius set afterwards is not overwritten.
		body.radius = 0.7f;
		Host.Frame();
		Assert.Equal(0.7f, body.radius);
	}

	[Fact]
	public void OnAMobileInShooterModeTheJoystickTurnsTheCameraWithPitchClamped()
	{
		Host.platform = RuntimePlatform.Android;
		Stage();
		// A touch at (680, 240) held for 0.3 s tilts the camera to a pitch of 300 degrees, the
		// clamped value.
		Host.Touch(0, new Vector2(680, 240), TouchPhase.Began);
		Host.Wait(0.3f);
		Transform camera = GameObject.Find("Main Camera").transform;
		Assert.Equal(300, camera.localEulerAngles.x, 2);
		Host.Touch(0, new Vector2(800, 120), TouchPhase.Began);
		Host.Frame();
		Assert.Equal(15, camera.localEulerAngles.y, 1);
		// The yaw of 15 degrees is stored as the last angle as well as on the camera.
		Assert.Equal(15, camera.GetComponent<CameraLook>().LastAngle().eulerAngles.y, 1);
	}

	[Fact]
	public void OnTheDesktopOrOutOfShooterModeTheCameraStays()
	{
		Stage();
		Host.Touch(0, new Vector2(680, 240), TouchPhase.Began);
		Host.Wait(0.3f);
		Assert.Equal(0, GameObject.Find("Main Camera").transform.localEulerAngles.x, 2);

		Host.platform = RuntimePlatform.IPhonePlayer;
		// The touch is ended before the stage is reopened on iPhone, where turning off bShooter
		// keeps the camera still.
		Host.Touch(0, new Vector2(680, 240), TouchPhase.Ended);
		Host.Frame();
		Stage();
		GameObject.Find("Main Camera").GetComponent<PlayerController>().bShooter = false;
		Host.Touch(0, new Vector2(680, 240), TouchPhase.Began);
		Host.Wait(0.3f);
		Assert.Equal(0, GameObject.Find("Main Camera").transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void TheAmmoOfTheWeaponInHandIsDrawn()
	{
		Stage();
		PlayerCommand command = Player.GetComponent<PlayerCommand>();
		Host.Frame();
		// The default weapon shows "30/120" with "1/3" for grenades; iTypeGame 3 shows "12/48" and
		// 5 shows "8/24".
		Assert.True(Shows("30/120") && Shows("1/3"));
		command.iTypeGame = 3;
		Host.Frame();
		Assert.True(Shows("12/48") && !Shows("30/120"));
		command.iTypeGame = 5;
		Host.Frame();
		Assert.True(Shows("8/24"));
	}

	[Fact]
	public void TheGrenadeCountIsHiddenWithoutGrenades()
	{
		Stage();
		// With no grenades, the grenade text is not drawn at all.
		Player.GetComponent<PlayerGrenadeAmmo>().iAmmo = 0;
		Host.Frame();
		Assert.True(Shows("30/120") && !Shows("1/0"));
	}

	[Fact]
	public void HudObjectsMoveTowardTheirScreenEdge()
	{
		Scenes.Tagged("MainCamera", Scenes.Make("Camera", Vector3.zero, null, typeof(Camera)));
		GameObject left = Scenes.Make("Left", new Vector3(1, 0, 0), null, typeof(AlignGameObjectLeft));
		GameObject right = Scenes.Make("Right", new Vector3(1, 0, 0), null, typeof(AlignGameObjectRight));
		Host.Frame();
		// An 800 by 480 screen gives a ratio of (800/480 - 1) * 100, about 66.67.
		float ratio = (800f / 480 - 1) * 100;
		float leftEdge = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0.3f)).x;
		// Each object moves by the world x of the left screen edge at depth 0.3, over 60, times
		// the ratio, the left one toward that edge and the right one away from it; z is set to 10.
		Assert.Equal(1 + leftEdge / 60 * ratio, left.transform.position.x, 3);
		Assert.Equal(1 - leftEdge / 60 * ratio, right.transform.position.x, 3);
		Assert.Equal(10, left.transform.position.z);
	}

	[Fact]
	public void OnANarrowScreenHudObjectsStay()
	{
		// A width of 480 makes the ratio zero, so the object keeps its position.
		Host.screenWidth = 480;
		try
		{
			Scenes.Tagged("MainCamera", Scenes.Make("Camera", Vector3.zero, null, typeof(Camera)));
			GameObject left = Scenes.Make("Left", new Vector3(1, 0, 0), null, typeof(AlignGameObjectLeft));
			Host.Frame();
			Assert.Equal(new Vector3(1, 0, 0), left.transform.position);
		}
		finally { Host.screenWidth = 800; }
	}
}
