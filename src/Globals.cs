/*
 * Holds game-wide static state that other scripts share. AddScore scales points by both
 * multipliers, keeps the score at zero or above and tells ScoreDisplay, while Reset restores the
 * new-game defaults.
 */
using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour
{
	public static int score;
	public static int multiplier = 1;
	public static int combo;
	public static float gameSpeed = 1f;
	public static bool gameOver;
	public static float multiplierSwap = 500;
	public static int comboMultiplier = 1;
	
	public static bool paused;

	public static void AddScore(int scoreToAdd)
	{
		scoreToAdd *= multiplier * comboMultiplier;
		score += scoreToAdd;
		if (score < 0) score = 0;
		ScoreDisplay.Instance().ScoreChange(scoreToAdd);
	}
	
	public static void Reset()
	{
		paused = false;
		score = 0;
		gameOver = false;
		multiplier = 1;
		comboMultiplier = 1;
		combo = 0;
		gameSpeed = 1;
	}
}
