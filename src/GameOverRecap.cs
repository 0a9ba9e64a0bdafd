/*
 * Runs the game-over screen as a coroutine that counts the shown score up from zero. If
 * Globals.score is a high score, it opens the on-screen keyboard for a name, submits the name to
 * HighScore and saves it in PlayerPrefs. The state field moves forward through the tween's
 * completion callback, State, or through NextState calls. While the component is enabled, Update
 * copies the keyboard text into the score label.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable]
public class GameOverRecap : MonoBehaviour
{
	public exSpriteFont text;
	public exSpriteFont score;
	public AudioClip newHighScoreSound;
	public GameObject scoreObject;
	private int fromValue;
	private int state;
	private TouchScreenKeyboard keyboard;
	private string userName = string.Empty;
	private bool done;
	private float timeOut = 10;


	// Use this for initialization
	public void Start () 
	{
		userName = PlayerPrefs.GetString ("userName", "Name");
	}
	
	public IEnumerator  Load ()
	{
		done = false;
		state = 0;
		fromValue = 0;
		timeOut = 10;
		
		if (HighScore.Instance().CheckScore(Globals.score))
		{
			text.text = "Game Over - New High Score!!!";
			AudioPlayer.PlayOnce(newHighScoreSound);
		}
		else text.text = "Game Over!!!";
		
		iTween.ValueTo(gameObject, iTween.Hash("from", fromValue, "to", Globals.score, "onupdatetarget", gameObject, "oncompletetarget", gameObject, "oncomplete", "State", "onupdate", "UpdateFromValue", "time", 2.5f));
		
		// State 1 means NextState cut the count-up short, so a half-second tween finishes it from
		// where it stopped. If the full tween completed, State has already jumped to 2.
		while (state == 0)
			yield return null;
		
		iTween.Stop(gameObject);
		
		if (state == 1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", fromValue, "to", Globals.score, "onupdatetarget", gameObject, "onupdate", "UpdateFromValue", "time", .5f));
			yield return new WaitForSeconds(.5f);
		}
		
		state = 2;
		
		if (HighScore.Instance().CheckScore(Globals.score))
		{
			keyboard = TouchScreenKeyboard.Open(userName, TouchScreenKeyboardType.URL, false, false, false, false, userName);
			TouchScreenKeyboard.hideInput = true;
		
			while (keyboard == null)
			{
				timeOut -= Time.deltaTime;
				
				// Gives up after timeOut seconds (ten) if no keyboard object appears.
				if (timeOut <= 0)
					break;
				
				yield return null;
			}
			
			yield return new WaitForSeconds(1f);
			
			if (timeOut > 0)
			{
				iTween.MoveBy(scoreObject, new Vector3(0f, 100f, 0f), 0.5f);
				yield return new WaitForSeconds(.5f);
				enabled = true;
			
				while (!keyboard.done)
					yield return null;
			
				iTween.MoveBy(scoreObject, new Vector3(0f, -100f, 0f), 0.5f);
				HighScore.Instance().StartCoroutine(HighScore.Instance().EnterScore(userName));
			
				enabled = false;
			}
			
		}
		
		// Waits for a NextState call in state 2 before saving the name.
		while (state == 2)
			yield return null;
		
		PlayerPrefs.SetString("userName", userName);
	}
	
	public void UpdateFromValue (int newvalue) 
	{
		fromValue = newvalue;
		score.text = "Your Score: " + fromValue;
	}
	
	public void NextState () 
	{
		if (state == 2)
			done = true;
			
		state++;
	}
	
	public void State ()
	{
		state = 2;
	}
	
	public void Update ()
	{
		if (timeOut < 0)
			score.text = "Name entry failed, keyboard timed out";
		else if (!keyboard.done)
		{
			score.text = "Enter your name: " + userName;
			userName = keyboard.text;
			// Cuts the name to at most ten characters.
			if (userName.Length > 10)
				userName = userName.Substring(0, 10);
		}
		else score.text = userName + "  -  " + Globals.score;
	}
}
