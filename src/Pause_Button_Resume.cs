using UnityEngine;

	[System.Serializable]
public class Pause_Button_Resume : Button
	{
		public Game game;
		
		// Goes on with the paused round.
		public override void Action()
		{
			game.ResumeGame();
		}
	}
