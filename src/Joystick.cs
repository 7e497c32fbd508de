using UnityEngine;


/// <summary>
/// Screen-space rectangle that the joystick graphic may move within.
/// </summary>
public class Boundary
{
		public Vector2 min = Vector2.zero;
		public Vector2 max = Vector2.zero;
}


	/// <summary>
	/// Touch joystick or touch pad whose output position runs from -1 to 1 on each axis, after
	/// dead-zone handling.
	/// </summary>
	public class Joystick : MonoBehaviour
	{
		private static Joystick[] joysticks;					// A static collection of all joysticks
		private static bool enumeratedJoysticks = false;
		/// <summary>
		/// A new touch within 0.3 seconds of the previous one counts as another tap.
		/// </summary>
		private static float tapTimeDelta = 0.3f;				// Time allowed between taps
		
		public	bool		touchPad;							// Is this a TouchPad?
		public	Rect		touchZone;
		public	Vector2		deadZone = Vector2.zero;			// Control when position is output
		public	bool		normalize = false;					// Normalize output after the dead-zone?
		public	Vector2		position;							// [-1, 1] in x,y
		public	int			tapCount;							// Current tap count
		
		private int			lastFingerId = -1;					// Finger last used for this joystick
		private float		tapTimeWindow;						// How much time there is left for a tap to occur
		private Vector2		fingerDownPos;
		private float		fingerDownTime;
		private float		firstDeltaTime = 0.5f;
		
		private GUITexture	gui;								// Joystick graphic
		private Rect		defaultRect;						// Default position / extents of the joystick graphic
		private Boundary	guiBoundary = new Boundary();		// Boundary for joystick graphic
		private Vector2		guiTouchOffset;						// Offset to apply to touch input
		private Vector2		guiCenter;							// Center of joystick
		
		// Initialization
		public void  Start ()
		{
			// Needs a GUITexture on the same object; the inset read here is the rest position that
			// ResetJoystick goes back to.
			gui = (GUITexture)GetComponent(typeof(GUITexture));
			defaultRect = gui.pixelInset; 
			

			if (touchPad)	{																		// The joystick is a touch pad
				// A touch pad with no texture keeps the touchZone set in the inspector.
				if (gui.texture)																	// Pad is defined by texture
					touchZone = gui.pixelInset;														// ... set zone from texture
			}
			else {																					// The joystick is a UI element
				// Half the graphic size; for a 64x64 inset the offset is 32,32, so a finger
				// centres the graphic.
				guiTouchOffset.x = defaultRect.width * 0.5f;										// Center X
				guiTouchOffset.y = defaultRect.height * 0.5f;										// Center Y
				guiCenter.x = defaultRect.x + guiTouchOffset.x;
				guiCenter.y = defaultRect.y + guiTouchOffset.y;
				// The graphic may move by half its size each way from its rest corner; x=100,
				// width=64 gives 68 to 132.
				guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;								// Screen area - X min
				guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;								// Screen area - X max
				guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;								// Screen area - Y min
				guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;								// Screen area - Y max
			}
		}
		
		/// <summary>
		/// Clearing the flag makes every joystick look up the set of joysticks again on its next
		/// Update.
		/// </summary>
		public void  Disable ()
		{
			gameObject.active = false;
			enumeratedJoysticks = false;
		}
		
		public void  ResetJoystick ()
		{
			gui.pixelInset = defaultRect;															// Reset button/pad to default position
			lastFingerId = -1;																		// No finger is used for joystick input
			position = Vector2.zero;																// Return joystick data to rest
			fingerDownPos = Vector2.zero;
			if (touchPad)																			// This is a touch pad ...
				gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f); 		// ... slowly hide pad
		}
		
		public bool IsFingerDown ()
		{
			return (lastFingerId != -1);
		}
		
		public void  LatchedFinger ( int fingerId  )
		{
			// Another joystick has latched this finger.  If this joystick was using this finger, reset
			if (lastFingerId == fingerId)
				ResetJoystick();
		}
		
		// Main update
		public void Update ()
		{
			// Find a joysticks
			if (enumeratedJoysticks == false)
			{
				// The set of joysticks is static and shared, filled once by whichever joystick
				// updates first.
				joysticks = (Joystick[])FindObjectsOfType(typeof(Joystick));
				enumeratedJoysticks = true;
			}

			int iPhoneCount = iPhoneInput.touchCount;
			
			// Adjust tap timer
			if (tapTimeWindow > 0) 
				tapTimeWindow -= Time.deltaTime;
			else
				tapCount = 0;
			
			// With no touches at all, the joystick always returns to rest.
			if ( iPhoneCount == 0 )
				ResetJoystick();
			else
			{
				for(int i = 0; i < iPhoneCount; i++)
				{
					iPhoneTouch touch = iPhoneInput.GetTouch(i);
					Vector2 guiTouchPos = touch.position - guiTouchOffset;
					bool shouldLatchFinger = false;
					if (touchPad)
					{
						if (touchZone.Contains(touch.position))
							shouldLatchFinger = true;
					}
					else if (gui.HitTest(touch.position))
						shouldLatchFinger = true;
					
					// Latch the finger if this is a new touch
					if (shouldLatchFinger && (lastFingerId == -1 || lastFingerId != touch.fingerId))
					{
						
						if (touchPad)
						{
							gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f); 	// Make the pad visible when user is touching
							
							lastFingerId = touch.fingerId;
							fingerDownPos = touch.position;
							fingerDownTime = Time.time;
						}

						// Set for pads and sticks alike, so a stick also keeps following this
						// finger after it slides off the graphic.
						lastFingerId = touch.fingerId;
						
						// Accumulate taps if it is within the time window
						if (tapTimeWindow > 0)
							tapCount++;
						else
						{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}

						// Tell other joysticks we've latched this finger
						foreach( Joystick j in joysticks )
						{
							// Other joysticks drop this finger so one touch never drives two
							// controls.
							if (j != this)
								j.LatchedFinger(touch.fingerId);
						}

					}
					
					if (lastFingerId == touch.fingerId )
					{
						// Override the tap count with what the iPhone SDK reports if it is greater.
						// This is a workaround, since the iPhone SDK does not currently track taps
						// for multiple touches.
						if (touch.tapCount > tapCount)
							tapCount = touch.tapCount;
						
						if ( touchPad )
						{
							// For a touchpad, let's just set the position directly based on distance from initial touchdown
							position.x = Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZone.width / 2), -1, 1);
							position.y = Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1);
						} 
						else 
						{
							// Change the location of the joystick graphic to match the touch.
							// Joysticks use a GUI to set position. The GUI will be drawn in
							// the next OnGUI() and this will be the new locations of the joystick.
							Rect tmpRect = gui.pixelInset;
							tmpRect.x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x );		// Restrict joystick GUI to bounding box
							tmpRect.y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y );		// etc.
							gui.pixelInset = tmpRect;

						}

						// Resetting on end or cancel frees the finger at once, without waiting for
						// a frame with no touches.
						if(touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled)
							ResetJoystick();
					}
				}
			}

			if ( !touchPad )
			{
				// Compute the position
				position.x = (gui.pixelInset.x + guiTouchOffset.x - guiCenter.x ) / guiTouchOffset.x;
				position.y = (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y ) / guiTouchOffset.y;
			}
			
			// Dead-zone
			float absoluteX = Mathf.Abs( position.x );
			float absoluteY = Mathf.Abs( position.y );
			
			// Dead zone processing
			if (absoluteX < deadZone.x ) 
				position.x = 0;								// Report the joystick as being at the center if it is within the dead zone
			else if (normalize)
				position.x = Mathf.Sign(position.x) * (absoluteX - deadZone.x ) / (1 - deadZone.x );
			
			if (absoluteY < deadZone.y )
				position.y = 0;								// Report the joystick as being at the center if it is within the dead zone
			else if (normalize)
				position.y = Mathf.Sign( position.y ) * (absoluteY - deadZone.y ) / (1 - deadZone.y );
		}
	}
