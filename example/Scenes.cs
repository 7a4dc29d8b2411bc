/*
 * Builds each scene in code. Register gives Host one builder for each of Title, Registry,
 * SelectSoldier and Stage0. Each builder creates GameObjects with Make, tags some with Tagged and
 * fills the public fields of the game's scripts. Registry reads serviceAddress only when it is
 * built, so the address must be set before that scene opens, as Program does before registering.
 */
using System;
using UnityEngine;
using UniversalMobileJoystick;

/// <summary>
/// The game's scenes, built in code from the real scripts and wired as a level designer would in the
/// editor (the engine's scene files are not here).
/// </summary>
public static class Scenes
{
	/// <summary>Where the Registry scene's WebFunctions finds the game's web service.</summary>
	public static string serviceAddress = "http://127.0.0.1/";

	public static void Register()
	{
		Host.Register("Title", Title);
		Host.Register("Registry", Registry);
		Host.Register("SelectSoldier", SelectSoldier);
		Host.Register("Stage0", Stage0);
	}

	/// <summary>
	/// The object is parented first and then given localPosition, so position is an offset from the
	/// parent, or a world position when parent is null. For example, Sensor at (0, 1, 0.5) under
	/// Player sits at Player's position plus that offset.
	/// </summary>
	public static GameObject Make(string name, Vector3 position, GameObject parent, params Type[] types)
	{
		GameObject g = new GameObject(name, types);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		return g;
	}

	/// <summary>
	/// Returns the same object so the call can wrap Make inline.
	/// </summary>
	public static GameObject Tagged(string tag, GameObject g)
	{
		g.tag = tag;
		return g;
	}

	static GameObject Camera()
	{
		// The MainCamera tag is what Camera.main looks up.
		return Tagged("MainCamera", Make("Main Camera", new Vector3(0, 1.6f, -3), null, typeof(Camera)));
	}

	static GameObject Dialog()
	{
		return Make("Dialog", Vector3.zero, null, typeof(guiDialog));
	}

	public static void Title()
	{
		Camera();
		GameObject text = Make("Text3d", new Vector3(0, 1, 2), null, typeof(Renderer), typeof(TextMesh));
		text.GetComponent<TextMesh>().text = "Touch to start";
		// The Collider gives Physics.Raycast a box to hit. Text3d and the dialog are handed to
		// TouchStart along with the two scene names.
		TouchStart start = Make("StartButton", new Vector3(0, 1.6f, 2), null, typeof(Renderer), typeof(Collider)).AddComponent<TouchStart>();
		start.SceneGame = "SelectSoldier";
		start.SceneRegistry = "Registry";
		start.Text3d = text;
		start.gDialog = Dialog();
	}

	public static void Registry()
	{
		Camera();
		TextMesh input = Make("InputText", new Vector3(0, 2, 2), null).AddComponent<TextMesh>();
		OnScreenKeyboard keyboard = Make("Keyboard", Vector3.zero, null).AddComponent<OnScreenKeyboard>();
		// The keyboard writes the pressed keys into input, and cGetData below is given both the
		// keyboard and that same TextMesh.
		keyboard.Output = input;
		GameObject registry = Make("Registry", Vector3.zero, null, typeof(WebFunctions));
		registry.GetComponent<WebFunctions>().enderecoServico = serviceAddress;
		cGetData data = registry.AddComponent<cGetData>();
		data.Keyboard = keyboard;
		data.InputText = input;
		data.Scene = "SelectSoldier";
		data.gDialog = Dialog();
	}

	public static void SelectSoldier()
	{
		Camera();
		SelectSoldier select = Make("SelectSoldier", Vector3.zero, null).AddComponent<SelectSoldier>();
		select.Soldier1 = Make("Soldier1", new Vector3(-1, 1.6f, 2), null, typeof(Collider), typeof(cTouch));
		select.Soldier2 = Make("Soldier2", new Vector3(1, 1.6f, 2), null, typeof(Collider), typeof(cTouch));
		select.gDialog = Dialog();
	}

	public static void Stage0()
	{
		// The Player tag is what OpenDoor checks in its trigger.
		GameObject player = Tagged("Player", Make("Player", Vector3.zero, null, typeof(PlayerCommand), typeof(PlayerHealth),
			typeof(PlayerMachineAmmo), typeof(PlayerPistolAmmo), typeof(PlayerGrenadeAmmo), typeof(PlayerShotGunAmmo), typeof(Animator)));
		CharacterController body = player.AddComponent<CharacterController>();
		body.radius = 0.9f;
		body.center = new Vector3(0.08f, 1, -0.02f);
		player.AddComponent<IdleRunJump>();
		player.AddComponent<PlayerColliderSize>().sCollider = Make("Sensor", new Vector3(0, 1, 0.5f), player, typeof(SensorCollision));
		// Both soldiers are children of the player at its origin, handed to LoadSoldier below.
		GameObject[] soldiers = { Make("Soldier1", Vector3.zero, player), Make("Soldier2", Vector3.zero, player) };

		GameObject camera = Camera();
		camera.AddComponent<PlayerController>().bShooter = true;
		Joystick stick = Make("RotateJoystick", Vector3.zero, null).AddComponent<Joystick>();
		// The stub Joystick takes this inset as its touch zone. With a screen width of 800 the
		// zone spans x 560 to 800 and y 0 to 240, so a touch at (680, 120) reads (0, 0).
		stick.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width - 240, 0, 240, 240);
		camera.AddComponent<CameraLook>().rotateJoystick = stick;

		InputManager.SetAlign("MachineButton", ControllerAlign.BottomRight);
		Button machineButton = Make("MachineButton", Vector3.zero, null).AddComponent<Button>();
		// One object carries the kill count, soldier loading, check-in and ammo GUI; guiAmmo is
		// given the machine-gun button made just above.
		GameObject master = Make("GameMaster", Vector3.zero, null, typeof(EnemyDown), typeof(LoadSoldier), typeof(LoadCheckin), typeof(guiAmmo));
		master.GetComponent<LoadSoldier>().Soldiers = soldiers;
		master.GetComponent<guiAmmo>().MachineButton = machineButton;
		Make("GuiMissions", Vector3.zero, null, typeof(guiMissions));
		// Stands 10 units ahead on z, and OpenDoor marks it open once a Player-tagged collider
		// enters.
		Tagged("Door", Make("DoorFront", new Vector3(0, 0, 10), null, typeof(Collider), typeof(OpenDoor)));

		GameObject[] points = new GameObject[4];
		for (int i = 0; i < points.Length; i++)
			points[i] = Tagged("Respawn", Make("RespawnPoint" + i, new Vector3(i * 3 - 4.5f, 0, 20), null));
		GameObject explosion = Make("ZombieExplode", Vector3.zero, null, typeof(ParticleSystem));
		// A single inactive explosion object is shared by every zombie.
		explosion.SetActive(false);
		RespawnBegin respawn = Make("RespawnBegin", Vector3.zero, null).AddComponent<RespawnBegin>();
		respawn.PointRespawn = points;
		respawn.ZombieSoldier = Zombie("ZombieSoldier", 2, explosion);
		respawn.ZombiePoliceman = Zombie("ZombiePoliceman", 1, explosion);
		respawn.ZombieNurce = Zombie("ZombieNurce", 3, explosion);
		// Four civilians of type 0, plus one each of types 2, 1 and 3.
		respawn.ZombiesCivil = new GameObject[4];
		for (int i = 0; i < respawn.ZombiesCivil.Length; i++)
			respawn.ZombiesCivil[i] = Zombie("ZombieCivil" + i, 0, explosion);
	}

	/// <summary>A zombie as EnemyControl expects it, inactive until a spawner places it; its loot
	/// is by type: 0 a coin, 1 pistol ammo, 2 machine-gun ammo, 3 a life pack.</summary>
	public static GameObject Zombie(string name, int type, GameObject explosion)
	{
		// Starts at z 30, beyond the respawn points, and is tagged Enemy.
		GameObject zombie = Tagged("Enemy", Make(name, new Vector3(0, 0, 30), null, typeof(EnemyHealth)));
		CharacterController body = zombie.AddComponent<CharacterController>();
		body.center = new Vector3(0, 0.8f, 0);
		body.size = new Vector3(0.8f, 1.6f, 0.8f);
		Animator animator = zombie.AddComponent<Animator>();
		// Life is set and walk is played here, so state checks see a living, walking zombie from
		// the first frame.
		animator.SetBool("Life", true);
		animator.Play("walk");
		EnemyControl control = zombie.AddComponent<EnemyControl>();
		control.iZombieType = type;
		control.ZombieExplode = explosion;
		control.Blood = Make("Blood", new Vector3(0, 1.2f, 0), zombie).AddComponent<ParticleSystem>();
		control.BloodDeath = Make("BloodDeath", new Vector3(0, 1.2f, 0), zombie).AddComponent<ParticleSystem>();
		control.HeadCollider = Make("HeadCollider", new Vector3(0, 1.75f, 0), zombie);
		control.HeadCollider.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		control.BodyCollider = Make("BodyCollider", new Vector3(0, 1, 0), zombie, typeof(ReturnTrigger));
		control.VisionField = Make("VisionField", new Vector3(0, 1, 3), zombie, typeof(ReturnTrigger));
		// The ContactFight tag is set on this child only; the other triggers stay untagged.
		control.ContactFight = Tagged("ZombieContactFight", Make("ContactFight", new Vector3(0, 1, 0.6f), zombie, typeof(ReturnTrigger)));
		control.HandLeft = Make("HandLeft", new Vector3(-0.3f, 1.2f, 0.4f), zombie, typeof(ReturnTrigger));
		control.HandRight = Make("HandRight", new Vector3(0.3f, 1.2f, 0.4f), zombie, typeof(ReturnTrigger));
		control.LookTarget = Make("LookTarget", Vector3.zero, zombie).transform;
		Make("Head", new Vector3(0, 1.75f, 0), zombie, typeof(Renderer));
		// The loot is a root object of its own, not a child of the zombie, and starts inactive.
		GameObject loot = Make(name + "Loot", Vector3.zero, null);
		loot.SetActive(false);
		// Any type other than 0, 1 or 2, including a negative one, falls to the last branch and
		// sets Alife.
		if (type == 0)
			control.Currency = loot;
		else if (type == 1)
			control.AmmoPistol = loot;
		else if (type == 2)
			control.AmmoMachineGun = loot;
		else
			control.Alife = loot;
		// Deactivated only after every child and field is set up.
		zombie.SetActive(false);
		return zombie;
	}
}
