/*
 * Score label whose single instance is set in Awake. Each ScoreChange shows the points just added
 * and tweens the shown total over one second, from the last shown value to Globals.score, through
 * UpdateFromValue callbacks.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ScoreDisplay : MonoBehaviour
{
	public  exSpriteFont score;
	public exSpriteFont points;
	
	private int fromValue;
	
	private static ScoreDisplay instance;
	
	public void Awake ()
	{
		instance = this;
	}
	
	public static ScoreDisplay Instance ()
	{
		return instance;
	}

	// Use this for initialization
	public void OnNewGame () 
	{
		score.text = "0";
	}
	
	public void ScoreChange (int num) 
	{
		score.text = Globals.score.ToString();
		points.text = num.ToString();
		iTween.ValueTo(gameObject, iTween.Hash("from", fromValue, "to", Globals.score, "onupdatetarget", gameObject, "onupdate", "UpdateFromValue", "time", 1));
	}
	
	public void UpdateFromValue (int newvalue) 
	{
		fromValue = newvalue;
		score.text = fromValue.ToString();
	}
}
