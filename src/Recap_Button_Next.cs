using UnityEngine;

	[System.Serializable]
public class Recap_Button_Next : Button
	{
		public GameOverRecap recap;
		
		// Moves the game-over recap on: skips the count-up, then closes it.
		public override void Action()
		{
			recap.NextState();
		}
	}
