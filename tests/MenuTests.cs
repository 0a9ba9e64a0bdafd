/*
 * Works the menu from the host's side with taps at button positions, escape and typed text, then
 * checks the scene listing from look, the sounds and the statics. Each test starts from level 1's
 * menu or from Round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu, the SFX toggle, starting a round, the pause menu and the game-over recap.
public class MenuTests : Play
{
	[Fact]
	public void MenuRefreshesItsHighScoreRowsEachTimeItComesUp()
	{
		Scenes.scoreUrl = "http://127.0.0.1:" + new ScoreServer(0).port + "/";
		Round();
		Globals.score = 70;
		HighScore.Instance().StartCoroutine(HighScore.Instance().EnterScore("ann"));
		// Escape pauses the round, the tap at 400, 200 hits quit, and 2.5 s lets the menu come
		// back with its rows rebuilt.
		Do("escape", "wait 1", "tap 400 200", "wait 2.5");
		string look = Do("look");
		Assert.Contains("play (400, 300) play", look);
		Assert.Contains("offline name 0 (120, 200) \"ann\"", look);
		Assert.Contains("offline score 0 (260, 200) \"70\"", look);
		Assert.Contains("online name 0 (480, 200) \"ann\"", look);
		Assert.Contains("rank (550, 230) \"Rank: 1\"", look);
		// Quit goes straight back, with no recap.
		Assert.DoesNotContain("Game Over", look);
		Assert.DoesNotContain("game over", sounds);
	}

	[Fact]
	public void SfxButtonTogglesEffectsAndItsCover()
	{
		Program.Start(1);
		// The first tap turns effects off, and its click is still heard. Turning them back on is
		// silent, so two more taps add just one click.
		Do("wait 1", "tap 740 60");
		Assert.False(AudioPlayer.sfx);
		Assert.Contains("sfx cover", Do("look"));
		Assert.Single(sounds, "click");
		Do("tap 740 60");
		Assert.True(AudioPlayer.sfx);
		Assert.DoesNotContain("sfx cover", Do("look"));
		Assert.Single(sounds, "click");
		Do("tap 740 60", "tap 740 60");
		Assert.Equal(2, sounds.Count(s => s == "click"));
	}

	[Fact]
	public void PlayFadesTheMenuOutAndStartsARound()
	{
		Program.Start(1);
		// As a round that ended at combo 10 after a matched combo leaves them.
		Globals.comboMultiplier = 2;
		Item.flickVelocity = 1250;
		Do("wait 1", "tap 400 300", "wait 0.5");
		// Half a second into the fade, the music volume is near half.
		Assert.InRange(Find<AudioSource>().volume, .4f, .6f);
		Do("wait 0.6");
		Assert.DoesNotContain("play", Do("look"));
		Assert.Equal(1, Find<Timer>().timeLeftSprite.scale.x);
		Assert.Equal(1, Globals.comboMultiplier);
		Assert.Equal(1000, Item.flickVelocity);
		// Two more seconds bring the countdown and 3.1 after that the game music. One more second
		// has items flying and the clock below 60.
		Do("wait 2");
		Assert.Equal("countdown", sounds.Last());
		Do("wait 3.1");
		Assert.Equal("game music", sounds.Last());
		string look = Do("wait 1", "look");
		Assert.Contains("score (640, 470) \"0\"", look);
		Assert.Contains("multiplier (40, 470) \"x1\"", look);
		Assert.Contains("item", look);
		Assert.True(Timer.timeLeft < 60);
	}

	[Fact]
	public void EscapePausesTheRoundAndResumeGoesOn()
	{
		Program.Start(1);
		// Escape on the menu does not pause; it only pauses during a round.
		Do("wait 1", "escape");
		Assert.False(Globals.paused);
		Do("tap 400 300", "wait 7");
		Do("escape", "wait 1");
		Assert.True(Globals.paused);
		Item[] flying = ((Item[])Object.FindObjectsOfType(typeof(Item))).Where(item => item.enabled).ToArray();
		float[] heights = flying.Select(item => item.transform.position.y).ToArray();
		float timeLeft = Timer.timeLeft;
		string look = Do("wait 1", "look");
		Assert.Contains("resume (400, 280) resume", look);
		Assert.Contains("quit (400, 200) quit", look);
		// While paused for a second, no flying item moves and the clock does not change.
		Assert.Equal(heights, flying.Select(item => item.transform.position.y));
		Assert.Equal(timeLeft, Timer.timeLeft);
		Do("tap 400 280", "wait 0.5");
		Assert.False(Globals.paused);
		Assert.True(Timer.timeLeft < timeLeft);
	}

	[Fact]
	public void RecapCountsUpTakesTheNewHighScoreNameAndClosesOnATap()
	{
		Round();
		Globals.AddScore(50);
		// Sixty seconds of round plus 4.2 bring up the recap, with the 50 points beating the empty
		// table.
		Do("wait 60", "wait 4.2");
		Assert.Contains("recap text (400, 300) \"Game Over - New High Score!!!\"", Do("look"));
		Assert.Contains("new high score", sounds);
		// A tap during the count-up skips to the score.
		Do("tap 400 220", "wait 0.6");
		Assert.Equal("Your Score: 50", Find<GameOverRecap>().score.text);
		// Twelve letters are typed, but the name keeps only the first ten.
		Do("wait 1.6", "type abcdefghijkl", "wait 0.1");
		Assert.Equal("Enter your name: abcdefghij", Find<GameOverRecap>().score.text);
		// done ends typing; the tap then closes the recap, and the menu shows the new name at the
		// top.
		Do("done", "wait 0.6", "tap 400 220", "wait 2.5");
		string look = Do("look");
		Assert.Contains("play (400, 300) play", look);
		Assert.Contains("offline name 0 (120, 200) \"abcdefghij\"", look);
		Assert.Contains("offline score 0 (260, 200) \"50\"", look);
	}
}
