using UnityEngine;

	[System.Serializable]
public class Pause_Button_Quit : Button
	{
		public Game game;
		
		// Leaves the paused round for the menu, with no recap.
		public override void Action()
		{
			game.StartCoroutine(game.QuickQuitGame());
		}
	}
