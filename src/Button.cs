using UnityEngine;

	[System.Serializable]
public class Button : Touchable
	{
		// This is the sound played when the button is touched
		public AudioClip		clickSound;
		
		// Determines if button has a sounds or not
		public bool 			enableSound=true;
		
		/// bool determining if the button is being touched
		bool pressed;
		
		/// bool determing is the button is being touched once
		bool released;
		
		// bool determininf that the button is being touched and it should grow bigger.
		bool scaled;
		
		public virtual void Update() 
		{
			if(pressed)
			{	
				// While held, the button is enlarged only while the finger stays over it; sliding
				// off restores normal size.
				if(this.IsTouching(this.touchLocation))	myTransform.localScale = new Vector3(1.2f, 1.2f, 1);
				else myTransform.localScale = new Vector3(1, 1, 1);			
			}
		}
		
		// When the button is touched, this is called once
		public override void OnTouchDown() 
		{	
			pressed = true;	
		}
		
		// When the button is unpressed, this is called once
		public override void OnTouchUp()
		{
			myTransform.localScale = new Vector3(1, 1, 1);
			// A click counts only if the release point is still inside the button.
			if(this.IsTouching(this.touchLocation))	released = true;
			
			// Both flags are cleared on every release, so a drag-off cancels the press and the
			// next touch starts fresh.
			if(pressed && released) 
			{
				pressed = false;
				released = false;
				if(enableSound) AudioPlayer.PlayOnce(clickSound);
				// Sound plays before Action, which for the effects toggle means the click uses the
				// old setting.
				this.Action();				
			}
			else 	
			{
				pressed = false;
				released = false;
			}		
		}
		
		public virtual bool Pressed() { return pressed; }
		
		public virtual void Action() {}
	}
