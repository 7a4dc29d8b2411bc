using UnityEngine;

namespace UniversalMobileJoystick
{
		/// <summary>
		/// This guarantees that GetComponent&lt;GUITexture&gt; in ControlAwake finds a component.
		/// </summary>
		[RequireComponent(typeof(GUITexture))]
		public class Button : ControllerBase
		{
				/// <summary>
				/// These names must match the receiver methods, for example OnButtonDown and
				/// OnButtonUp in API_Demo.
				/// </summary>
				const string nativeDownMethodName = "OnButtonDown";
				const string nativePressMethodName = "OnButtonPress";
				const string nativeUpMethodName = "OnButtonUp";
		
				/** 	The MobileButton texture when the button is not touched. */
				public Texture2D textureUP;
				
				/** 	The MobileButton texture when the button is pressed. */
				public Texture2D textureDOWN;
				
				/// <summary>
				/// -1 marks "no press recorded yet".
				/// </summary>
				int lastPressedFrame = -1;
				int releasedFrame = -1;

				#region  I N P U T

				/** When pressed on touchZone/ y == yes */
				internal bool ButtonDOWN { get { return lastPressedFrame == Time.frameCount - 1; } }
		
				/** Is currently pressed? */
				internal bool ButtonPRESSED { get { return touchDown; } }
		
				/** When released from pressesd? */
				internal bool ButtonUP { get { return releasedFrame == Time.frameCount - 1; } }
				
				#endregion

				void OnDestroy ()
				{
						TouchManager.Obsolete ();
				}
				
				#region Joystick's behaviour methods
		
				internal override void ControlAwake ()
				{
						base.ControlAwake ();

						// The size is computed once here. CalculationSizeAndPosition can be called
						// again later when the size needs refreshing.
						CalculationSizeAndPosition (); // this is done at the screen starting  only ONE time: joystick's size - CalculationSizeAndPosition(); 
						// The GUITexture is fetched only if the base did not set touchZoneTexture.
						// The up texture is assigned then.
						if (!touchZoneTexture) {
								touchZoneTexture = GetComponent<GUITexture> ();
								touchZoneTexture.texture = textureUP;
						}
						if (!touchZoneTexture.enabled)
								touchZoneTexture.enabled = true;
				}
				
				internal override void CalculationSizeAndPosition ()
				{ //Calculation can be done any number of times
						// RectCalculation must run before pixelInset is built from calcWidth and
						// calcHeight.
						RectCalculation (calcWidth, calcHeight);

						touchZoneTexture.pixelInset = UpdateRect (basePosition, calcWidth, calcHeight);
				}

				#region CheckTouchPosition
		
				/// <summary>
				/// MUST return the true/false is this button cotroller's touch zone.
				/// </summary>
				internal override bool CheckTouchPosition (Vector2 touchPos)
				{
						return CheckPosition (touchPos, calcWidth, calcHeight);
				}
				#endregion

				internal override void UpdatePosition (Vector2 touchPos)
				{						
						// The first call in a touch records the press and fires DownHandler once.
						// Later calls while held fire PressHandler every time.
						if (touchDown) {
								PressHandler (nativePressMethodName, myName); 
						} else {
								touchZoneTexture.texture = textureDOWN; 
								// ButtonDOWN reads true only during the frame after this one.
								lastPressedFrame = Time.frameCount;
								DownHandler (nativeDownMethodName, myName); // both functions called only  1 time
								touchDown = true;
						}						
				}

				internal override void ControlReset ()
				{
						//  n o t  change to : touchId = 0; "-1" means no touch
						touchId = -1; // helps to restart controller while it was no touchUP
					
						touchZoneTexture.texture = textureUP;
						
						// ButtonUP reads true only during the next frame. UpHandler fires on every
						// reset, whether or not a press was recorded.
						releasedFrame = Time.frameCount;
						touchDown = false;
						UpHandler (nativeUpMethodName, myName);
				}

				#endregion
		}
}
