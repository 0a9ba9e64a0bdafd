using UnityEngine;

	[System.Serializable]
public class Menu_Button_Play : Button
	{
		public Menu menu;
		
		// Starts a round from the menu.
		public override void Action()
		{
			menu.StartCoroutine(menu.StartGame());
		}
	}
