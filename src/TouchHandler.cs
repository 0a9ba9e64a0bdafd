/*
 * Routes touch and mouse input to Touchable components every frame. Each screen position is turned
 * into a world point with the main camera, and the matching Touchable gets touchActive, fingerId
 * and touchLocation set before OnTouchDown or OnTouchUp is called. The Touchable list is captured
 * in Start and refreshed only by Set, so a Touchable created later gets no input until Set is
 * called.
 */
using UnityEngine;

	[System.Serializable]
public class TouchHandler : MonoBehaviour
	{
	
		/// An array holding all the Touchables in the scene
		Touchable[] 			touchables;
	
		/// A Touchable object
		/// Because it is iterated over, we cache the search
		Touchable				touchable;
	
		/// A touch object that is recived from the device
		Touch					touch;
	
		/// Temp variables used in the loops
		int 					i; 
		int 					k;
	
		/// Location of a touch
		Vector2					location;
	
		/// static pointer to itself.
		[System.NonSerialized]
	static public	TouchHandler			instance;
		
		public virtual void Awake() { instance = this; }
	
		/// On application start, all touchables are searched for
		public virtual void Start()
		{
			touchables = FindObjectsOfType(typeof(Touchable)) as Touchable[];
		}
	
		public virtual void Set()
		{
			touchables = FindObjectsOfType(typeof(Touchable)) as Touchable[];
		}
	
		public virtual void Update() 
		{
		
			i=0;
		
			while(i < Input.touchCount)
			{
				touch = Input.GetTouch(i);
			
				location = Camera.main.ScreenToWorldPoint(touch.position);
			
				switch(touch.phase)
				{
					case TouchPhase.Began:
						// When a touch begins, only the first enabled Touchable in array order
						// that contains the point receives it, because of the break; the
						// mouse-down path below has no break and delivers to every Touchable under
						// the pointer.
						k=0;
						while(k < touchables.Length)
						{
							touchable = touchables[k];
					
							if(touchable.enabled && touchable.IsTouching(location))
							{
								touchable.fingerId = touch.fingerId;
								touchable.touchActive = true;
								touchable.touchLocation = location;
								touchable.OnTouchDown();
								break;
							}
							k++;
						}
					break;
				
					case TouchPhase.Ended:
						k=0;
						while(k <touchables.Length)
						{
							touchable = touchables[k];
					
							// Ended and Moved match on fingerId, so a finger releases or drags
							// only the Touchable it pressed. OnTouchUp receives the release point,
							// so the Touchable can check whether the finger ended inside it.
							if(touchable.enabled && touchable.touchActive && touchable.fingerId == touch.fingerId)
							{
								touchable.touchActive = false;
								touchable.touchLocation = location;
								touchable.OnTouchUp();
							}
							k++;
						}
					break;
				
					case TouchPhase.Moved:
						k=0;
						while(k <touchables.Length)
						{
							touchable = touchables[k];
							
							if(touchable.enabled && touchable.touchActive && touchable.fingerId == touch.fingerId)
							{
								touchable.touchLocation = location;
							}
							k++;
						}
					break;
				}
			
				i++;
			}
		
		
			// The mouse is read only when there are no touches, and it follows the same down and
			// up flow; this path never sets fingerId.
			if(Input.touchCount == 0)
			{
				location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
				if ( Input.GetMouseButtonDown(0))
				{
					k=0;
					while(k < touchables.Length)
					{
						touchable = touchables[k];
			
						if(touchable.enabled && touchable.IsTouching(location))
						{
							touchable.touchLocation = location;
							touchable.touchActive = true;
							touchable.OnTouchDown();
						}
						k++;
					}
				
				}
				else if(Input.GetMouseButtonUp(0))
				{
					k=0;
					while(k <touchables.Length)
					{
						touchable = touchables[k];
			
						// On mouse release, every enabled Touchable that is still active is
						// released, whichever one was pressed.
						if(touchable.enabled && touchable.touchActive)
						{
							touchable.touchActive = false;
							touchable.touchLocation = location;
							touchable.OnTouchUp();
						}
						k++;
					}
				}
				else if(Input.GetMouseButton(0))
				{
					k=0;
					while(k <touchables.Length)
					{
						touchable = touchables[k];
			
						if(touchable.enabled && touchable.touchActive && touchable.fingerId == touch.fingerId)
						{
							touchable.touchLocation = location;
						}
						k++;
					}
				}
			}
		}
	}
