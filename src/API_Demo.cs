using UnityEngine;
using UniversalMobileJoystick;

///////////////////////////////////////////////////////////////////////////////////////////
//       Access all release methods and properties of the InputManager class - v1.2      //
///////////////////////////////////////////////////////////////////////////////////////////

public class API_Demo : MonoBehaviour
{
		// - You can  change the name of the controls only in this place.
		// - At any other place in the script please  use ONLY the string property value NOT the property name!
		
		public string StaticJoyName = "StaticJoy";
		public string DynamicJoyName = "DynamicJoy";
		public string TouchpadName = "Touchpad";
		//	
		public string WindBtnName = "WindBtn";
		public string TzBtnName = "TzBtn";
		public string OtherBtnName = "Jump"; // registered buttons in the Inspector
		//-----------------------------------------------------------------------------//
		
		private enum ControllerModes {
				Static,
				Dynamic,
				Touchpad,
				Button,
		};
		private ControllerModes ctrlMode;
		private Rect disBtnSize = new Rect (0, 0, 0, 0);
		private int screenWidth, screenHeight;
		private bool windowEnable;
		private bool showTZ;
		
		// Button testing
		public void OnButtonDown (string name)
		{
				// Random.Range with int arguments excludes the maximum, so each channel lands in
				// 0–254. The name argument is ignored, so every registered button recolours the
				// light.
				this.GetComponent<Light>().color = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
		}
		public void OnButtonUp (string name)
		{
				// This runs on release of any button, because the name is not checked.
				Camera.main.backgroundColor = new Color32 ((byte)Random.Range (0, 255), (byte)Random.Range (0, 255), (byte)Random.Range (0, 255), 255);
		}
		
		// Toggle the settings window and the touch zones, and follow screen size changes.
		private void Update ()
		{
				// Enable/disable GUI
				if (UniversalMobileJoystick.InputManager.GetButtonUp (WindBtnName)) {
						// Toggling on GetButtonUp flips the window once per tap. Testing pressed
						// state instead would flip it every frame while the button is held.
						windowEnable = !windowEnable;
				}
				
				if (UniversalMobileJoystick.InputManager.GetButtonUp (TzBtnName)) {
						showTZ = !showTZ;
						// Only the dynamic joystick and the touchpad get their zones shown. The
						// static joystick has no touch zone.
						UniversalMobileJoystick.InputManager.ShowingTouchZone (DynamicJoyName, showTZ);
						UniversalMobileJoystick.InputManager.ShowingTouchZone (TouchpadName, showTZ);
				}
		
		// #8 - Get the screen resolution (screenWidth/screenHeight)
		if (screenWidth != Screen.width || screenHeight != Screen.height) {
						screenWidth = Screen.width; // catching screen's width changes (works with Rotation)
						screenHeight = Screen.height;
						// The button sits at 39% of the width and 20% of the height. At 1920x1080
						// the rect is x 748.8, y 216, width 292.8 and height 97.6.
						disBtnSize.x = screenWidth - (screenWidth / 100f) * 61f;
						disBtnSize.y = screenHeight - (screenHeight / 100f) * 80f;
						disBtnSize.width = (screenWidth / 100f) * 15.25f;
						disBtnSize.height = (disBtnSize.width / 3);
				}
		}
		
		private void OnGUI ()
		{
				// Enable/disable ThouchManger
				if (GUI.Button (disBtnSize, "Enable / Disable \nControllers")) {
						// This flips the current enabled state, so the same button both disables
						// and re-enables every controller.
						TouchManager.Instance.SetActive (!TouchManager.Instance.enabled); // Enable/Disable TouchManger
				}

				if (windowEnable) {
						// At 1920x1080 the area is x 1056, y 10.8, width about 853.3 and height
						// 540.
						GUILayout.BeginArea (new Rect (screenWidth - (screenWidth / 100f) * 45, screenHeight - (screenHeight / 100f) * 99, screenWidth / 2.25f, screenHeight / 2f));
						GUILayout.BeginVertical ("Box");
						
						// The toolbar index is cast straight to the enum, so tab order and labels
						// follow the declaration order of ControllerModes.
						ctrlMode = (ControllerModes)GUILayout.Toolbar ((int)ctrlMode, System.Enum.GetNames (typeof(ControllerModes)));
						
						GUILayout.Space (10);

						// *** StaticJoyName (Static) , DynamicJoyName (Dynamic) , TouchpadName (Touchpad) , OtherBtnName(Button) are strings variable - please to take a look at the definition of them in top of script

						// #9- InputManager's property (manage) that controlled by class functions (and not by Inspector)
						GUILayout.BeginVertical ("Box"); // distinctive box for each control
						{
								GUILayout.Space (15);
				
								// Each mode shows only the settings that apply to it. Buttons get
								// no axes, sensitivity or joystick sizes.
								switch (ctrlMode) {
								case ControllerModes.Static:
										
					Axes(StaticJoyName);
					Align(StaticJoyName);
					Sens(StaticJoyName);
										Offset (StaticJoyName);
					JoystickAndBorder(StaticJoyName);
					// Only the static joystick passes joyStatic = true, which shows smooth-return
					// settings instead of touch-zone size.
					TouchZoneAndSmooth(StaticJoyName, true,false);
										break;
				
				case ControllerModes.Dynamic:
										
					Axes(DynamicJoyName);
					Align(DynamicJoyName);
					Sens(DynamicJoyName);
					Offset(DynamicJoyName);
					JoystickAndBorder(DynamicJoyName);
					TouchZoneAndSmooth(DynamicJoyName,false,false);
										break;
				
				case ControllerModes.Touchpad:
										
					Axes(TouchpadName);
					Align(TouchpadName);
					Sens(TouchpadName);
					Offset(TouchpadName);
					TouchZoneAndSmooth(TouchpadName,false,false);
										break;
				
				case ControllerModes.Button:
					
					Align(OtherBtnName);
					Offset(OtherBtnName);
					TouchZoneAndSmooth(OtherBtnName,false,true);
										break;
				
								}
				
						}
						// Every End call must match a Begin above it, or IMGUI throws layout
						// errors.
						GUILayout.EndVertical ();
						
						GUILayout.EndVertical ();
						
						GUILayout.EndArea ();
				}
		}

		//--------------------------INPUT MANAGER PROPERTIES----------------------------------//	
		
void Axes(string ctrlName)
                {
	// Axes - switch (bool ON/OFF). Useful for turning axes ON and OFF from other scripts. Approach is like Input.GetAxis(name instead of the Inspector) in Unity!
			GUILayout.BeginHorizontal ();
			// The value is read, edited and written back on every OnGUI pass, even when the toggle
			// is unchanged.
			bool axeHor = InputManager.GetAxisEnable (ctrlName, "Horizontal");
		GUILayout.BeginHorizontal ();
			GUILayout.Label ("Enable X Axis", GUILayout.Width (115));
			axeHor = GUILayout.Toggle (axeHor, string.Empty);
			GUILayout.EndHorizontal ();
		InputManager.SetAxisEnable (ctrlName, "Horizontal", axeHor);

		// The inverse toggle is drawn only while its axis is enabled. Disabling the axis leaves
		// the stored inverse value as it was.
		if (axeHor) {
		    //  INVERT - switch (bool ON/OFF). Inverse axes to oppisite from the view. Means MIN will be MAX. MAX will be MIN. Approach is like Input.GetAxis(name instead of the Inspector) in Unity!
		    bool invHor = InputManager.GetAxisInverse (ctrlName, "Horizontal");
			GUILayout.BeginHorizontal ();
				GUILayout.Label ("Inverse X", GUILayout.Width (60));
				invHor = GUILayout.Toggle (invHor, string.Empty);
				GUILayout.EndHorizontal ();
			InputManager.SetAxisInverse (ctrlName, "Horizontal", invHor);
		}
		GUILayout.EndHorizontal ();
			
		GUILayout.BeginHorizontal ();
		// Axes		
			bool axeVer = InputManager.GetAxisEnable (ctrlName, "Vertical");
		GUILayout.BeginHorizontal ();
			GUILayout.Label ("Enable Y Axis", GUILayout.Width (115));
			axeVer = GUILayout.Toggle (axeVer, string.Empty);
			GUILayout.EndHorizontal ();
		InputManager.SetAxisEnable (ctrlName, "Vertical", axeVer);

		if (axeVer) {
		    //  INVERT - switch (bool ON/OFF). Inverse axes to oppisite from the view. Means MIN will be MAX. MAX will be MIN. Approach is like Input.GetAxis(name instead of the Inspector) in Unity!
		    bool invVer = InputManager.GetAxisInverse (ctrlName, "Vertical");
			GUILayout.BeginHorizontal ();
				GUILayout.Label ("Inverse Y", GUILayout.Width (60));
				invVer = GUILayout.Toggle (invVer, string.Empty);
				GUILayout.EndHorizontal ();
		    InputManager.SetAxisInverse (ctrlName, "Vertical", invVer);
		}
		GUILayout.EndHorizontal ();
	}

	void Align (string ctrlName)
        {
		// Align - enum switch. Aligning the controller and Touch Zone on the screen
		 ControllerAlign align = InputManager.GetAlign (ctrlName);
		GUILayout.BeginHorizontal ();
				GUILayout.Label ("Align: " + align.ToString (), GUILayout.Width (120));
				// The float slider is truncated to int, so the last enum value is reached only at
				// the far right. This assumes ControllerAlign values run from 0 with no gaps.
				align = (ControllerAlign)(int)GUILayout.HorizontalSlider (((int)align), 0, System.Enum.GetNames (typeof(ControllerAlign)).Length - 1);

				GUILayout.EndHorizontal ();
		InputManager.SetAlign (ctrlName, align);
	}

	void Sens (string ctrlName)
        {
		// Sensitivity - slider. Speed (increase or decrese the shown value) of the controller. 
		float sens = InputManager.GetSensitivity (ctrlName);
		sens = customSlider("Sensitivity",sens,1, 10);

		InputManager.SetSensitivity (ctrlName, sens);
	}
	
	void Offset (string ctrlName)
        {
		// Offset - sliders. Moving the controller by X Y axes on the screen.
			ControllerAlign align = InputManager.GetAlign (ctrlName);
	  float minX = 0;
	  float minY = 0;
	 
	  // Centred alignments allow negative offset on the centred axis. Edge alignments start at 0.
	  if (align == ControllerAlign.BottomCenter || align == ControllerAlign.TopCenter)
			minX = -35; 
	  else if (align == ControllerAlign.MiddleCenter) {
			minX = -35;
			minY = -35;
	  }

	  float offX = InputManager.GetOffsetX (ctrlName);
	  offX = customSlider("Offset X",offX,minX, 35);
	  InputManager.SetOffsetX (ctrlName, offX);
	 
	  
	  float offY = InputManager.GetOffsetY (ctrlName);
	  offY = customSlider("Offset Y",offY, minY, 35);
	  InputManager.SetOffsetY (ctrlName, offY);
	}

	void JoystickAndBorder(string joyName)
        {
		// JoystickSize - slider. Increase or decrese the joystick image in Pixels.
		float size = InputManager.GetJoystickSize (joyName);
		size = customSlider("Joystick Size",size, 1, 10);
		InputManager.SetJoystickSize (joyName, size);

		// JoystickBorderSize - slider. Increase or decrese the border of a joystick image in Pixels.
		float bSize = InputManager.GetJoystickBorderSize (joyName);
		bSize = customSlider("Border Size",bSize, 1, 10);
		InputManager.SetJoystickBorderSize (joyName, bSize);

	}

	void TouchZoneAndSmooth(string ctrlName, bool joyStatic, bool isBtn)
        {
		// Static joysticks have no TouchZones, so they get the JoystickSmoothReturn settings instead
		if(joyStatic){
			// JoystickSmoothReturn - switch (bool ON/OFF). 
			bool smooth = InputManager.GetJoystickSmoothReturn (ctrlName);
			GUILayout.BeginHorizontal ();
				GUILayout.Label ("Smooth Return", GUILayout.Width (115));
				smooth = GUILayout.Toggle (smooth, string.Empty);
				GUILayout.EndHorizontal ();
		    InputManager.SetJoystickSmoothReturn (ctrlName, smooth);
		
				if (smooth) {
						float fact = InputManager.GetJoystickSmoothFactor (ctrlName);
						// The smooth factor is edited only while smooth return is on.
						fact = customSlider("Smooth Factor",fact, 1, 25);
						InputManager.SetJoystickSmoothFactor (ctrlName, fact);
				}
		}
		// Width - slider. Increase or decrese the TouchZone's width pixels.
		else{
			float width = InputManager.GetWidth (ctrlName);
			// Buttons allow sizes from 1 to 25. Touch zones allow from 1 to 50.
			if(isBtn)
				width = customSlider("Button Width",width, 1, 25);
			else
				width = customSlider("TouchZone Width",width, 1, 50);
		InputManager.SetWidth (ctrlName, width);
		
		// Height - slider. Increase or decrese the TouchZone's height pixels.
			float height = InputManager.GetHeight (ctrlName);
			if(isBtn)
				height = customSlider("Button Heigh",height, 1, 25);
			else
				height = customSlider("TouchZone Heigh",height,1, 50);
		InputManager.SetHeight (ctrlName, height);
		}
	}
	
//--------------------------INPUT MANAGER PROPERTIES----------------------------------//	
	// custom slider GUI with a label - not important - just a code tidy
	float customSlider ( string label, float currentValue, float minValue, float maxValue){
		GUILayout.BeginHorizontal ();
		GUILayout.Label (label, GUILayout.Width (115));
		currentValue = GUILayout.HorizontalSlider (currentValue, minValue, maxValue);
		GUILayout.Space (10);
		// The slider value is shown with two decimals, for example 3.14159 appears as 3.14.
		GUILayout.Label (string.Format("{0:F2}", currentValue), GUILayout.MaxWidth (50));
		GUILayout.EndHorizontal ();
		
		return currentValue;
	}
}
