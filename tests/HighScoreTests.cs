/*
 * Enters scores through the HighScore coroutine and reads back the offline table, the online board
 * and the rank line. Enter waits 0.1 s after starting the coroutine so the entry is stored before
 * the asserts run.
 */
using UnityEngine;
using Xunit;

// The offline table in PlayerPrefs and the online board.
public class HighScoreTests : Play
{
	static void Enter(string name, int score)
	{
		Globals.score = score;
		HighScore.Instance().StartCoroutine(HighScore.Instance().EnterScore(name));
		Do("wait 0.1");
	}

	[Fact]
	public void EnteredScoreShowsOfflineOnlineWithItsRankAndSurvivesARestart()
	{
		// A board server on a free port replaces the closed one that Play sets up, so these
		// entries also go online.
		Scenes.scoreUrl = "http://127.0.0.1:" + new ScoreServer(0).port + "/";
		Program.Start(1);
		Enter("bob", 30);
		Enter("cy", 40);
		HighScore scores = HighScore.Instance();
		Assert.Equal("cy", scores.GetOnlineName(0));
		Assert.Equal("30", scores.GetOnlineScore(1));
		Assert.Equal("Rank: 1", scores.Rank());
		Enter("dee", 35);
		// At 35, dee ranks below cy's 40 and above bob's 30, so Rank reports 2; after a restart,
		// bob is third in the offline table.
		Assert.Equal("Rank: 2", scores.Rank());
		Program.Start(1);
		Assert.Contains("offline name 2 (120, 140) \"bob\"", Do("wait 1", "look"));
	}

	[Fact]
	public void OfflineTableKeepsTheBestFirstAndDropsTheLastRow()
	{
		Program.Start(1);
		HighScore scores = HighScore.Instance();
		Assert.False(scores.CheckScore(0));
		foreach (int score in new int[] { 10, 50, 30, 40, 20, 60 })
			Enter("p" + score, score);
		string[] names = { "p60", "p50", "p40", "p30", "p20" };
		for (int row = 0; row < 5; row++)
			Assert.Equal(names[row], scores.GetOfflineName(row));
		// Once five rows are full, a score must beat the last one, 20, to get in. A tie with 40
		// goes below the row already there.
		Assert.False(scores.CheckScore(20));
		Assert.True(scores.CheckScore(21));
		Enter("tie", 40);
		Assert.Equal("p40", scores.GetOfflineName(2));
		Assert.Equal("tie", scores.GetOfflineName(3));
	}

	[Fact]
	public void UnreachableBoardLeavesOnlineRowsAndKeepsTheOfflineTable()
	{
		Program.Start(1);
		Enter("eve", 25);
		HighScore scores = HighScore.Instance();
		Assert.Equal("eve", scores.GetOfflineName(0));
		Assert.Equal("25", scores.GetOfflineScore(0));
		// Empty rows and the online parts read as empty strings when the board does not answer.
		Assert.Equal("", scores.GetOfflineScore(1));
		Assert.Equal("", scores.GetOnlineName(0));
		Assert.Equal("", scores.Rank());
	}
}
