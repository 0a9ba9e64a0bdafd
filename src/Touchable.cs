using UnityEngine;

	[System.Serializable]
public class Touchable : MonoBehaviour
	{
		/// How close to the middle of the touchable, does one have to touch in order to register.
		public int sensitivity;	
	
		/// Since the Transform is used often, it is cached in the Touchable for faster performance
		[HideInInspector]
		public Transform myTransform;
	
		// Determines if a touch is active this object
		[HideInInspector]
		public bool	touchActive;	
		
		/// Current touch location
		[HideInInspector]
		public Vector2 touchLocation;
		
		// fingerId is used to determine if a specific finger is responcable for touching this object		
		[HideInInspector]
		public int fingerId;
		
		
	/* 
	*
	*	INITIALIZATION METHODS
	*
	*/
	
		/// Gets the transform and sets the sensitivity
		public virtual void Awake()
		{
			myTransform = transform;
			// Squared once here so IsTouching can compare against a squared distance; a value of 5
			// becomes 25. Awake must run only once, or it squares again.
			sensitivity *= sensitivity;
		}
	
	/* 
	*
	*	EVENT METHODS
	*
	*/
	
		/// When the object is first touched
		public virtual void OnTouchDown() {}
	
		/// When the object is released
		public virtual void OnTouchUp() {}
	
	/* 
	*
	*	CONDITIONAL METHODS
	*
	*/
	
		
/// Returns the touch location
public virtual Vector2 TouchLocation() { return touchLocation; }

/// Indicates if a specific point is within the Touchable Object, By default the point furthest away will also be within the object.
public virtual bool IsTouching(Vector2 t)
	{	
		// If a sensitivity is given, then simple formula is used. Else a box Collider object is fitted to the box of the touchble object.
		if (sensitivity > 0)
			return Vector2.SqrMagnitude(new Vector2(myTransform.position.x - t.x, myTransform.position.y - t.y)) < sensitivity; // Simple sensitivity formula

		// Without a sensitivity, a trigger BoxCollider is added the first time and reused
		// afterwards.
		if (collider == null)
		{
			// If no collider is available attach a standard boxcollider.
			BoxCollider box = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
			// These adjustments are used to make smaller objects easier to touch.
			Vector3 extents = box.extents;
			// A deep z extent ensures the test point, placed at the object's own z, always falls
			// inside the depth.
			extents.z = 4;
			// Widen by 20% and double the height so small sprites are easier to hit.
			extents.x = extents.x * 1.2f;
			extents.y = extents.y * 2.0f;
			box.extents = extents;
			box.collider.isTrigger = true;
		}

		return collider.bounds.Contains(new Vector3(t.x, t.y, myTransform.position.z));
	}
	

	/* 
	*
	*	DISABLE / ENABLE METHODS
	*
	*/
	
		/// Turns off the sript
		public virtual void Disable()
		{
			this.enabled = false;
		}

		/// Turns on the script
		public virtual void Enable()
		{
			this.enabled = true;
		}	
	
}
