using UnityEngine;
using System.Collections;

/// <summary>
/// The offline high-score table, best first and kept in PlayerPrefs, and the online board with the
/// player's rank, read over HTTP from url.
/// </summary>
[System.Serializable]
public class HighScore : MonoBehaviour
{
	public string url;
	public int rows = 5;
	
	private string[] onlineNames;
	private string[] onlineScores;
	private string rank = string.Empty;
	private int i;
	
	private static HighScore instance;
	
	public void Awake ()
	{
		instance = this;
		onlineNames = new string[rows];
		onlineScores = new string[rows];
		
		for (i = 0; i < rows; i++)
		{
			onlineNames[i] = string.Empty;
			onlineScores[i] = string.Empty;
		}
	}
	
	public static HighScore Instance ()
	{
		return instance;
	}
	
	public IEnumerator Start ()
	{
		WWW www = new WWW(url);
		yield return www;
		ReadBoard(www);
	}
	
	/// <summary>
	/// A score enters the table only when it beats the last row, so a tie with it does not.
	/// </summary>
	public bool CheckScore (int score)
	{
		return score > PlayerPrefs.GetInt("HighScore" + (rows - 1), 0);
	}
	
	/// <summary>
	/// Puts the name and Globals.score in their place, moving the lower rows down and dropping the
	/// last, then sends them to the online board and reads it back.
	/// </summary>
	public IEnumerator EnterScore (string name)
	{
		int row = rows - 1;
		
		if (CheckScore(Globals.score))
		{
			while (row > 0 && Globals.score > PlayerPrefs.GetInt("HighScore" + (row - 1), 0))
			{
				PlayerPrefs.SetString("HighScoreName" + row, GetOfflineName(row - 1));
				PlayerPrefs.SetInt("HighScore" + row, PlayerPrefs.GetInt("HighScore" + (row - 1), 0));
				row--;
			}
			
			PlayerPrefs.SetString("HighScoreName" + row, name);
			PlayerPrefs.SetInt("HighScore" + row, Globals.score);
		}
		
		WWW www = new WWW(url + "?name=" + WWW.EscapeURL(name) + "&score=" + Globals.score);
		yield return www;
		ReadBoard(www);
	}
	
	/// <summary>
	/// The answer is the player's place (0 when no score was sent), then a name and score a line,
	/// best first. When the board does not answer, the online rows and the rank stay as they were.
	/// </summary>
	private void ReadBoard (WWW www)
	{
		if (www.error != null)
			return;
		
		string[] lines = www.text.Split('\n');
		
		if (lines[0] != "0")
			rank = "Rank: " + lines[0];
		
		for (i = 0; i < rows; i++)
		{
			string[] row = i + 1 < lines.Length ? lines[i + 1].Split('\t') : new string[0];
			onlineNames[i] = row.Length == 2 ? row[0] : string.Empty;
			onlineScores[i] = row.Length == 2 ? row[1] : string.Empty;
		}
	}
	
	public string GetOfflineName (int position)
	{
		return PlayerPrefs.GetString("HighScoreName" + position, string.Empty);
	}
	
	/// <summary>
	/// An empty row holds 0, which never enters the table, and shows as empty text.
	/// </summary>
	public string GetOfflineScore (int position)
	{
		int score = PlayerPrefs.GetInt("HighScore" + position, 0);
		return score > 0 ? score.ToString() : string.Empty;
	}
	
	public string GetOnlineName (int position)
	{
		return onlineNames[position];
	}
	
	public string GetOnlineScore (int position)
	{
		return onlineScores[position];
	}
	
	public string Rank ()
	{
		return rank;
	}
}
