using UnityEngine;
using System.Collections;

/// <summary>
/// The main menu: it comes up through Load when the level starts and after each round, and
/// StartGame leaves it for a new round.
/// </summary>
[System.Serializable]
public class Menu : MonoBehaviour
{
	public Game game;
	public GameObject fadeObject;
	public AudioClip menuMusic;
	public float fadeTime = 1;

	public void Start ()
	{
		StartCoroutine(Load());
	}
	
	/// <summary>
	/// Shows the menu and lets its buttons and the high-score labels refresh through Enable, then
	/// fades the screen in.
	/// </summary>
	public IEnumerator Load ()
	{
		Functions.Show(gameObject);
		BroadcastMessage("Enable");
		AudioPlayer.Play(menuMusic);
		iTween.FadeTo(fadeObject, 0, fadeTime);
		yield return new WaitForSeconds(fadeTime);
		Functions.Hide(fadeObject);
	}
	
	/// <summary>
	/// Disables the buttons, fades the screen and the music out, hides the menu and loads the game,
	/// which unmutes the music.
	/// </summary>
	public IEnumerator StartGame ()
	{
		BroadcastMessage("Disable");
		Functions.Show(fadeObject);
		iTween.FadeTo(fadeObject, 1, fadeTime);
		AudioPlayer.Mute(fadeTime);
		yield return new WaitForSeconds(fadeTime);
		Functions.Hide(gameObject);
		game.StartCoroutine(game.Load());
	}
}
