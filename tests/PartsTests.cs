/*
 * Builds single objects from components and checks the sensors, small scene helpers, touch buttons
 * and the controller demo apart from any stage. Make tags a bare object, Receiver collects the
 * button messages, and Press runs one full touch at the centre of a button's GUITexture inset.
 * Button tests depend on the InputManager settings and TouchManager state they change.
 */
using System.Collections.Generic;
using UnityEngine;
using UniversalMobileJoystick;
using Xunit;

/// <summary>
/// Records each button message it receives as its kind followed by the button name, in arrival
/// order, so a test can compare the exact sequence.
/// </summary>
public class Recorder : MonoBehaviour
{
	public readonly List<string> calls = new List<string>();

	void OnButtonDown(string name) { calls.Add("down " + name); }

	void OnButtonPress(string name) { calls.Add("press " + name); }

	void OnButtonUp(string name) { calls.Add("up " + name); }
}

public class PartsTests : GameTest
{
	/// <summary>
	/// Creates an object at x on the x axis with no parent and gives it the tag that sensors react
	/// to.
	/// </summary>
	static GameObject Make(string name, string tag, float x = 0)
	{
		return Scenes.Tagged(tag, Scenes.Make(name, new Vector3(x, 0, 0), null));
	}

	[Fact]
	public void SensorsReportWhatEntersAndLeavesThem()
	{
		// One object carries all three sensors so each can be checked against the same entries:
		// the trigger reacts to the Player tag, picking to Enemy and EnemyFight, and collision to
		// Door and TightSpot.
		GameObject sensor = Scenes.Make("Sensor", Vector3.zero, null, typeof(ReturnTrigger), typeof(SensorCollision), typeof(WhoarePicking));
		ReturnTrigger trigger = sensor.GetComponent<ReturnTrigger>();
		SensorCollision collision = sensor.GetComponent<SensorCollision>();
		WhoarePicking picking = sensor.GetComponent<WhoarePicking>();
		GameObject player = Make("Player", "Player"), zombie = Make("Zombie", "Enemy"), door = Make("Door", "Door");
		Host.Enter(sensor, player);
		Host.Enter(sensor, zombie);
		Host.Enter(sensor, Make("Fist", "EnemyFight"));
		Assert.True(trigger.isPlayer() && trigger.isDetect());
		Assert.Equal("Player", trigger.areWho());
		Assert.True(picking.isDetected());
		Assert.Equal("Zombie", picking.areWho());
		// The EnemyFight object is reported through isThis, separately from the Enemy name
		// reported by areWho.
		Assert.Equal("Fist", picking.isThis());
		Host.Enter(sensor, door);
		Host.Enter(sensor, Make("Gap", "TightSpot"));
		Assert.True(collision.isDoor() && collision.isDetect());
		// After the door, player and zombie leave, every flag clears and the stored names fall
		// back to the empty string; the Gap object never leaves.
		Host.Exit(sensor, door);
		Host.Exit(sensor, player);
		Host.Exit(sensor, zombie);
		Assert.False(collision.isDoor() || trigger.isPlayer() || picking.isDetected());
		Assert.Equal(string.Empty, trigger.areWho());
		Assert.Equal(string.Empty, picking.areWho());
	}

	[Fact]
	public void SceneHelpersReparentPushOnceSpinFaceThePlayerAndLogATap()
	{
		GameObject parent = Scenes.Make("Parent", new Vector3(5, 0, 0), null);
		GameObject child = Scenes.Make("Child", new Vector3(1, 2, 0), null);
		// The child sits at (1, 2, 0) and the parent at (5, 0, 0); the world position must survive
		// the reparenting, so the child's local position becomes (-4, 2, 0).
		child.AddComponent<AddParent>().gParent = parent;
		AddForce push = Scenes.Make("Box", Vector3.zero, null, typeof(Rigidbody)).AddComponent<AddForce>();
		push.forceX = 30;
		GameObject spinner = Scenes.Make("Spinner", Vector3.zero, null, typeof(RotacaoObjetoX));
		GameObject looker = Scenes.Make("Looker", Vector3.zero, null, typeof(LookObject));
		// The player is raised to y 5, but the looker is expected to face (1, 0, 1) normalized, so
		// height is ignored when facing.
		Make("Player", "Player", 3).transform.position = new Vector3(3, 5, 3);
		Host.Frame();
		Assert.Same(parent.transform, child.transform.parent);
		Assert.Equal(new Vector3(1, 2, 0), child.transform.position);
		Assert.Equal(1, push.rigidbody.velocity.x, 4);
		// One frame is expected to turn the spinner by 500/30, about 16.67 degrees, around y.
		Assert.Equal(500 / 30f, spinner.transform.localEulerAngles.y, 2);
		Assert.Equal(new Vector3(1, 0, 1).normalized, looker.transform.forward);
		Host.Frame();
		// The velocity is still 1 on the second frame, so the push is applied once and not every
		// frame.
		Assert.Equal(1, push.rigidbody.velocity.x, 4);
		Host.Tap(Scenes.Make("Key", Vector3.zero, null, typeof(keyOpenGate)));
		Assert.Contains("Touch", Host.log);
	}

	/// <summary>
	/// Creates the object whose Recorder collects the button messages.
	/// </summary>
	static Recorder Receiver() { return Scenes.Make("Receiver", Vector3.zero, null).AddComponent<Recorder>(); }

	[Fact]
	public void ATouchOnAButtonSendsDownOncePressWhileHeldAndUpOnReleaseWhichGetButtonUpReadsForAFrame()
	{
		Scenes.Make("Fire", Vector3.zero, null).AddComponent<Button>();
		Recorder receiver = Receiver();
		// A touch held for 0.1 s gives one down, two presses while held, then one up on release.
		Host.Touch(1, new Vector2(40, 24), TouchPhase.Began);
		Host.Wait(0.1f);
		Host.Touch(1, new Vector2(40, 24), TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(new[] { "down Fire", "press Fire", "press Fire", "up Fire" }, receiver.calls);
		// GetButtonUp is false on the frame that handles the release, true on the next frame only,
		// and false again after.
		Assert.False(InputManager.GetButtonUp("Fire"));
		Host.Frame();
		Assert.True(InputManager.GetButtonUp("Fire"));
		Host.Frame();
		Assert.False(InputManager.GetButtonUp("Fire"));
	}

	[Fact]
	public void AButtonTakesOnlyTouchesInItsZoneWhichFollowsItsSettingsAndNoneWhileControllersAreOff()
	{
		Scenes.Make("Shoot", Vector3.zero, null).AddComponent<Button>();
		Recorder receiver = Receiver();
		// (400, 240) lies outside the button's default zone, so nothing is recorded.
		Host.Touch(1, new Vector2(400, 240), TouchPhase.Began);
		Host.Frame();
		Assert.Empty(receiver.calls);
		// TopRight with an x offset of 5 moves the zone so that a touch at (700, 456) falls inside
		// it.
		InputManager.SetAlign("Shoot", ControllerAlign.TopRight);
		InputManager.SetOffsetX("Shoot", 5);
		Host.Touch(2, new Vector2(700, 456), TouchPhase.Began);
		Host.Frame();
		Assert.Equal(new[] { "down Shoot" }, receiver.calls);
		// With controllers off, neither the release of touch 2 nor the new touch 3 is delivered,
		// so only the first down remains.
		TouchManager.Instance.SetActive(false);
		Host.Touch(2, new Vector2(700, 456), TouchPhase.Ended);
		Host.Touch(3, new Vector2(700, 456), TouchPhase.Began);
		Host.Frame();
		Assert.Single(receiver.calls);
	}

	/// <summary>
	/// Touches the centre of the button's pixel inset for one frame, then releases and waits 0.1 s
	/// so the release is handled before the next press.
	/// </summary>
	static void Press(string button)
	{
		Rect zone = GameObject.Find(button).GetComponent<GUITexture>().pixelInset;
		Vector2 center = new Vector2(zone.x + zone.width / 2, zone.y + zone.height / 2);
		Host.Touch(1, center, TouchPhase.Began);
		Host.Frame();
		Host.Touch(1, center, TouchPhase.Ended);
		Host.Wait(0.1f);
	}

	[Fact]
	public void TheControllerDemoTogglesItsWindowAndZonesRecoloursAndSwitchesTheControllers()
	{
		Scenes.Tagged("MainCamera", Scenes.Make("Camera", Vector3.zero, null, typeof(Camera)));
		Light light = Scenes.Make("Demo", Vector3.zero, null, typeof(Light), typeof(API_Demo)).GetComponent<Light>();
		string[] names = { "WindBtn", "TzBtn", "Jump", "Touchpad" };
		for (int i = 0; i < names.Length; i++)
		{
			// The four buttons take ControllerAlign values 0 to 3 in order, which places their
			// zones.
			InputManager.SetAlign(names[i], (ControllerAlign)i);
			Scenes.Make(names[i], Vector3.zero, null).AddComponent<Button>();
		}
		InputManager.SetSensitivity("StaticJoy", 7);
		Host.Frame();
		Press("Jump");
		Assert.NotEqual(1, light.color.r);
		Assert.Equal(1, Camera.main.backgroundColor.a);
		// Jump changes the light's red channel and leaves the camera background opaque; the
		// settings window is still closed.
		Assert.False(Shows("Enable X Axis"));

		Press("WindBtn");
		// WindBtn opens the window, which shows the static joystick sensitivity set above as
		// "7.00".
		Assert.True(Shows("Enable X Axis") && Shows("7.00"));
		Assert.True(Host.Click("Dynamic"));
		Host.Frame();
		Assert.False(Shows("7.00"));
		Assert.Equal(7, InputManager.GetSensitivity("StaticJoy"));
		// Switching to Dynamic hides the static value but changes neither stored sensitivity.
		Assert.Equal(1, InputManager.GetSensitivity("DynamicJoy"));

		Press("TzBtn");
		Assert.True(GameObject.Find("Touchpad").GetComponent<GUITexture>().enabled);
		// TzBtn toggles the touchpad texture on its first press and off on its second.
		Press("TzBtn");
		Assert.False(GameObject.Find("Touchpad").GetComponent<GUITexture>().enabled);

		Assert.True(Host.Click("Enable / Disable Controllers"));
		Assert.False(TouchManager.Instance.enabled);
		// While controllers are off, the press is not taken, so the already open window stays
		// open.
		Press("WindBtn");
		Assert.True(Shows("Enable X Axis"));
		Assert.True(Host.Click("Enable / Disable Controllers"));
		Assert.True(TouchManager.Instance.enabled);
	}
}
