// Stand-in for the missing part of the UniversalMobileJoystick package (ControllerBase, TouchManager,
// InputManager, ControllerAlign), written from what Button.cs and API_Demo.cs call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UniversalMobileJoystick
{
	public enum ControllerAlign { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

	/// <summary>A touch control: its zone is laid out from its InputManager settings, in screen percent.</summary>
	public abstract class ControllerBase : MonoBehaviour
	{
		internal GUITexture touchZoneTexture;
		internal Vector2 basePosition;
		internal float calcWidth, calcHeight;
		internal bool touchDown;
		internal int touchId = -1;
		internal string myName;

		public float OffsetX { get { return InputManager.Of(myName).offsetX; } }

		public float OffsetY { get { return InputManager.Of(myName).offsetY; } }

		void Awake() { ControlAwake(); }

		internal virtual void ControlAwake()
		{
			myName = name;
			touchId = -1;
			touchZoneTexture = GetComponent<GUITexture>();
			// Instance makes the manager if the scene has none yet; Obsolete has it gather this control.
			if (TouchManager.Instance)
				TouchManager.Obsolete();
		}

		internal abstract void CalculationSizeAndPosition();
		internal abstract bool CheckTouchPosition(Vector2 touchPos);
		internal abstract void UpdatePosition(Vector2 touchPos);
		internal abstract void ControlReset();

		/// <summary>Sizes the zone from the settings' width and height and places it by align and offsets.</summary>
		internal void RectCalculation(float width, float height)
		{
			InputManager.Settings s = InputManager.Of(myName);
			calcWidth = Screen.width * s.width / 100f;
			calcHeight = Screen.height * s.height / 100f;
			int column = (int)s.align % 3, row = (int)s.align / 3;
			float offX = Screen.width * s.offsetX / 100f, offY = Screen.height * s.offsetY / 100f;
			float x = column == 0 ? offX : column == 1 ? (Screen.width - calcWidth) / 2 + offX : Screen.width - calcWidth - offX;
			float y = row == 2 ? offY : row == 1 ? (Screen.height - calcHeight) / 2 + offY : Screen.height - calcHeight - offY;
			basePosition = new Vector2(x, y);
		}

		internal Rect UpdateRect(Vector2 position, float width, float height) { return new Rect(position.x, position.y, width, height); }

		internal bool CheckPosition(Vector2 touchPos, float width, float height)
		{
			return UpdateRect(basePosition, width, height).Contains(touchPos);
		}

		static void Send(string methodName, string controlName)
		{
			foreach (GameObject g in GameObject.FindObjectsOfType(typeof(MonoBehaviour)).Select(b => ((MonoBehaviour)b).gameObject).Distinct().ToList())
				g.SendMessage(methodName, controlName);
		}

		internal void DownHandler(string methodName, string controlName) { Send(methodName, controlName); }

		internal void PressHandler(string methodName, string controlName) { Send(methodName, controlName); }

		internal void UpHandler(string methodName, string controlName) { Send(methodName, controlName); }
	}

	/// <summary>Hands each touch to the controls whose zone holds it, and resets a control when its touch ends.</summary>
	public class TouchManager : MonoBehaviour
	{
		static TouchManager instance;
		List<ControllerBase> controls;

		public static TouchManager Instance
		{
			get
			{
				if (!instance)
					instance = new GameObject("TouchManager").AddComponent<TouchManager>();
				return instance;
			}
		}

		/// <summary>The controls are gathered again on the next frame.</summary>
		public static void Obsolete()
		{
			if (instance)
				instance.controls = null;
		}

		public void SetActive(bool value) { enabled = value; }

		void Update()
		{
			if (controls == null)
				controls = FindObjectsOfType(typeof(ControllerBase)).Cast<ControllerBase>().ToList();
			foreach (Touch touch in Input.touches)
				foreach (ControllerBase control in controls.Where(c => c && c.gameObject.activeInHierarchy))
				{
					if (control.touchId == touch.fingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
						control.ControlReset();
					else if (control.touchId == touch.fingerId || (control.touchId == -1 && touch.phase == TouchPhase.Began && control.CheckTouchPosition(touch.position)))
					{
						control.touchId = touch.fingerId;
						control.UpdatePosition(touch.position);
					}
				}
		}
	}

	/// <summary>The settings of each control by name, and the state of its buttons.</summary>
	public static class InputManager
	{
		internal class Settings
		{
			public bool axisX = true, axisY = true, inverseX, inverseY, smoothReturn;
			public ControllerAlign align = ControllerAlign.BottomLeft;
			public float sensitivity = 1, offsetX, offsetY, joystickSize = 5, borderSize = 1, smoothFactor = 1, width = 10, height = 10;
		}

		static readonly Dictionary<string, Settings> settings = new Dictionary<string, Settings>();

		internal static Settings Of(string controlName)
		{
			Settings s;
			if (controlName == null)
				return new Settings();
			if (!settings.TryGetValue(controlName, out s))
				settings[controlName] = s = new Settings();
			return s;
		}

		static ControllerBase Control(string controlName)
		{
			return Object.FindObjectsOfType(typeof(ControllerBase)).Cast<ControllerBase>().FirstOrDefault(c => c.myName == controlName);
		}

		/// <summary>A control of that name lays its zone out again.</summary>
		static void Relayout(string controlName)
		{
			ControllerBase c = Control(controlName);
			if (c != null && c.touchZoneTexture)
				c.CalculationSizeAndPosition();
		}

		public static bool GetButtonUp(string buttonName)
		{
			Button b = Control(buttonName) as Button;
			return b != null && b.ButtonUP;
		}

		public static void ShowingTouchZone(string controlName, bool show)
		{
			ControllerBase c = Control(controlName);
			if (c != null && c.touchZoneTexture)
				c.touchZoneTexture.enabled = show;
		}

		public static bool GetAxisEnable(string controlName, string axis) { return axis == "Horizontal" ? Of(controlName).axisX : Of(controlName).axisY; }

		public static void SetAxisEnable(string controlName, string axis, bool value)
		{
			if (axis == "Horizontal")
				Of(controlName).axisX = value;
			else
				Of(controlName).axisY = value;
		}

		public static bool GetAxisInverse(string controlName, string axis) { return axis == "Horizontal" ? Of(controlName).inverseX : Of(controlName).inverseY; }

		public static void SetAxisInverse(string controlName, string axis, bool value)
		{
			if (axis == "Horizontal")
				Of(controlName).inverseX = value;
			else
				Of(controlName).inverseY = value;
		}

		public static ControllerAlign GetAlign(string controlName) { return Of(controlName).align; }

		public static void SetAlign(string controlName, ControllerAlign value) { Of(controlName).align = value; Relayout(controlName); }

		public static float GetSensitivity(string controlName) { return Of(controlName).sensitivity; }

		public static void SetSensitivity(string controlName, float value) { Of(controlName).sensitivity = value; }

		public static float GetOffsetX(string controlName) { return Of(controlName).offsetX; }

		public static void SetOffsetX(string controlName, float value) { Of(controlName).offsetX = value; Relayout(controlName); }

		public static float GetOffsetY(string controlName) { return Of(controlName).offsetY; }

		public static void SetOffsetY(string controlName, float value) { Of(controlName).offsetY = value; Relayout(controlName); }

		public static float GetJoystickSize(string controlName) { return Of(controlName).joystickSize; }

		public static void SetJoystickSize(string controlName, float value) { Of(controlName).joystickSize = value; }

		public static float GetJoystickBorderSize(string controlName) { return Of(controlName).borderSize; }

		public static void SetJoystickBorderSize(string controlName, float value) { Of(controlName).borderSize = value; }

		public static bool GetJoystickSmoothReturn(string controlName) { return Of(controlName).smoothReturn; }

		public static void SetJoystickSmoothReturn(string controlName, bool value) { Of(controlName).smoothReturn = value; }

		public static float GetJoystickSmoothFactor(string controlName) { return Of(controlName).smoothFactor; }

		public static void SetJoystickSmoothFactor(string controlName, float value) { Of(controlName).smoothFactor = value; }

		public static float GetWidth(string controlName) { return Of(controlName).width; }

		public static void SetWidth(string controlName, float value) { Of(controlName).width = value; Relayout(controlName); }

		public static float GetHeight(string controlName) { return Of(controlName).height; }

		public static void SetHeight(string controlName, float value) { Of(controlName).height = value; Relayout(controlName); }
	}
}
