/*
 * Toggles the global sound-effects flag, showing buttonCover while effects are off and hiding it
 * while they are on; Enable brings the cover back in line with the flag.
 */
using UnityEngine;

	[System.Serializable]
public class Menu_Button_SFX : Button
	{
		
		public GameObject  buttonCover;
		
		public override void Enable()
		{
			this.enabled = true;
			
			if(AudioPlayer.sfx) Functions.Hide(buttonCover); else Functions.Show(buttonCover);
		}
				
		public override void Action()
		{
			if(AudioPlayer.sfx)
			{
				AudioPlayer.sfx = false;
				Functions.Show(buttonCover);
			}
			else
			{
				AudioPlayer.sfx = true;
				Functions.Hide(buttonCover);
			}
		}
	
	}
