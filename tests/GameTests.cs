/*
 * Drives full rounds through Play's helpers and checks the shown text, the sprite frames, the
 * statics and the sounds the host heard. Most tests begin with Round, so items are already flying.
 * Bonus tests then call Bonus.bonus or a bonus object directly instead of flicking, so they do not
 * depend on where items happen to fly. Waits are game seconds stepped in 1/30 s frames, and most
 * thresholds are checked from both sides.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The round itself: the splash, flicks, the bonuses, the timer, the FPS label, the audio and the
// buttons.
public class GameTests : Play
{
	[Fact]
	public void SplashGivesWayToTheMenuAfterFiveSeconds()
	{
		Program.Start(0);
		// 4.8 s is still short of five, so no Play button is listed yet; 0.3 s more passes it.
		Assert.DoesNotContain("play", Do("wait 4.8", "look"));
		Assert.Contains("play (400, 300) play", Do("wait 0.3", "look"));
		Assert.Contains("menu music", sounds);
	}

	[Fact]
	public void FlickIntoItsOwnBoxScoresWorth()
	{
		Round();
		// Offset 0 drags a lone item toward its own box, and the 1.2 s wait lets it land.
		Flick(0);
		Do("wait 1.2");
		Assert.Equal(10, Globals.score);
		Assert.Equal("10", Find<ScoreDisplay>().score.text);
		Assert.Equal("10", Find<ScoreDisplay>().points.text);
	}

	[Fact]
	public void FlickIntoAnotherBoxTakesWorthOffButNeverBelowZero()
	{
		Round();
		Flick(1);
		Do("wait 1");
		// The total stays at 0 while the points label still shows the full -10, so the floor
		// applies to the score only.
		Assert.Equal(0, Globals.score);
		Assert.Equal("-10", Find<ScoreDisplay>().points.text);
		Assert.Contains("fail", sounds);
	}

	[Fact]
	public void DragUnderTwoUnitsDropsTheItem()
	{
		Round();
		Item item = Lone(0);
		Vector3 p = item.transform.position;
		// A tap at the item's own position is a drag of zero length: x must stay the same to three
		// decimal places while y falls.
		Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y), "wait 0.3");
		Assert.Equal(p.x, item.transform.position.x, 3);
		Assert.True(item.transform.position.y < p.y);
	}

	[Fact]
	public void AMissResetsTheComboAndTheBoxes()
	{
		Round();
		Bonus.bonus.Add(0);
		Assert.Equal(1, Globals.combo);
		Assert.Equal("box0_1", Frame(Box(0).GetComponent(typeof(exSprite)) as exSprite));
		// No input is given for three seconds; the test relies on an item being missed in that
		// time.
		Do("wait 3");
		Assert.Equal(0, Globals.combo);
		Assert.Equal("box0_0", Frame(Box(0).GetComponent(typeof(exSprite)) as exSprite));
	}

	[Fact]
	public void ComboCounterShowsFromFiveAndMultipliesAtTenAndTwenty()
	{
		Round();
		Bonus_ComboCounter counter = Find<Bonus_ComboCounter>();
		for (int hit = 1; hit <= 20; hit++)
		{
			Bonus.bonus.Add(1);
			// The counter is hidden (scale 0) for hits 1 to 4 and shown at .6 from hit 5. The
			// multiplier reads x1 up to hit 9, x2 from hit 10 and x3 at hit 20.
			Assert.Equal(hit < 5 ? 0 : .6f, counter.textMesh.scale.x);
			Assert.Equal(hit < 10 ? "x1" : hit < 20 ? "x2" : "x3", counter.multiplier.text);
		}
		Assert.Equal("x20", counter.textMesh.text);
		Assert.Contains("combo10", sounds);
		Bonus.bonus.Subtract(1);
		Assert.Equal(0, Globals.combo);
		Assert.Equal(0, counter.textMesh.scale.x);
		Assert.Equal("x1", counter.multiplier.text);
		Assert.Contains("fail", sounds);
		sounds.Clear();
		Bonus.bonus.Add(1);
		// A miss also clears the combo, but unlike Subtract it plays no fail sound.
		Bonus.bonus.Miss(1);
		Assert.Equal(0, Globals.combo);
		Assert.DoesNotContain("fail", sounds);
	}

	// The item numbers that the combo matcher shows, in order.
	static int[] Shown(Bonus_ComboMatcher matcher)
	{
		// Strips the four-letter prefix from frames such as item3. A lit frame carries a suffix
		// that int.Parse rejects, so call this only while no slot is lit.
		return matcher.items.Select(sprite => int.Parse(Frame(sprite).Substring(4))).ToArray();
	}

	[Fact]
	public void ComboMatcherRewardsFewerHitsAndStepsBackOnMisses()
	{
		Round();
		Bonus_ComboMatcher matcher = Find<Bonus_ComboMatcher>();
		int[] shown = Shown(matcher);
		// Hitting the four shown numbers in order, with no stray hit, is the best result: 500
		// points, 20 s of bonus time, and a flick velocity raised from 1000 to 1250.
		Bonus.bonus.Add(shown[0]);
		Assert.Equal("item" + shown[0] + " lit", Frame(matcher.items[0]));
		for (int slot = 1; slot < 4; slot++)
			Bonus.bonus.Add(shown[slot]);
		Assert.Contains("best", sounds);
		Assert.Equal(500, Globals.score);
		Assert.Equal(20, Timer.bonusTime);
		Assert.Equal(1250, Item.flickVelocity);

		// Six hits, two of them not the next one: ten seconds and 250 points, doubled when the bar is full.
		Timer.bonusTime = Timer.maxBonusTime;
		shown = Shown(matcher);
		matcher.Add((shown[0] + 1) % 4);
		matcher.Add((shown[0] + 1) % 4);
		foreach (int number in shown)
			matcher.Add(number);
		Assert.Contains("better", sounds);
		// 500 before plus 250 doubled gives 1000; the velocity rises by another 100.
		Assert.Equal(1000, Globals.score);
		Assert.Equal(1350, Item.flickVelocity);

		shown = Shown(matcher);
		matcher.Add(shown[0]);
		// Up to missesAllowed misses step the first slot back to unlit. A Subtract does the same
		// and also drops the velocity to 1000.
		for (int miss = 0; miss < matcher.missesAllowed; miss++)
			matcher.Miss(0);
		Assert.Equal("item" + shown[0], Frame(matcher.items[0]));
		matcher.Add(shown[0]);
		matcher.Subtract(0);
		Assert.Equal("item" + shown[0], Frame(matcher.items[0]));
		Assert.Equal(1000, Item.flickVelocity);
	}

	[Fact]
	public void EveryFiveHitsInARowAddBonusTimeOrPointsWhenFull()
	{
		Round();
		Bonus_ComboMatcher matcher = Find<Bonus_ComboMatcher>();
		int other = (Shown(matcher)[0] + 1) % 4;
		// other is never the matcher's first slot, so these hits only feed the five-in-a-row
		// streak, which gives 5 s of bonus time.
		for (int hit = 0; hit < 5; hit++)
			Bonus.bonus.Add(other);
		Assert.Equal(5, Timer.bonusTime);
		Assert.Contains("time bonus", sounds);

		Bonus_Time timeBonus = Find<Bonus_Time>();
		for (int hit = 0; hit < 4; hit++)
			timeBonus.Add(0);
		// The miss after four hits restarts the streak, so the next hit counts as one and the
		// bonus time stays at 5.
		timeBonus.Miss(0);
		timeBonus.Add(0);
		Assert.Equal(5, Timer.bonusTime);
		Timer.bonusTime = Timer.maxBonusTime;
		// One hit plus four more makes five with the bar full, so the reward is 100 points instead
		// of time.
		for (int hit = 0; hit < 4; hit++)
			timeBonus.Add(0);
		Assert.Equal(100, Globals.score);
	}

	[Fact]
	public void GoodHitsFillTheirBoxUpToThreeStepsAndAWrongHitEmptiesAll()
	{
		Round();
		exSprite box = Box(1).GetComponent(typeof(exSprite)) as exSprite;
		for (int hit = 0; hit < 4; hit++)
			Bonus.bonus.Add(1);
		// Four good hits stop at the third step. Subtract(2) then empties box 1 as well, not only
		// box 2.
		Assert.Equal("box1_3", Frame(box));
		Bonus.bonus.Subtract(2);
		Assert.Equal("box1_0", Frame(box));
		Box(1).SetSprite(2);
		Assert.Equal("box1_2", Frame(box));
	}

	[Fact]
	public void TimeRunsOutIntoABonusSwapThenIntoGameOver()
	{
		Round();
		// With 10 s added, the round is still on after 63 s of waiting, with the multiplier at 2
		// and the boxes at 100, 300, 500 and 700 in some order. After 71 s it is over.
		Timer.AddTime(10);
		Do("wait 50");
		Assert.True(Find<Timer>().timeLeftSprite.scale.x < .2f);
		Do("wait 13");
		Assert.False(Globals.gameOver);
		Assert.Equal(2, Globals.multiplier);
		Assert.Equal("x2", Find<Timer>().multiplier.text);
		Assert.Equal(new float[] { 100, 300, 500, 700 }, Enumerable.Range(0, 4).Select(n => Box(n).transform.position.x).OrderBy(x => x));
		Do("wait 8");
		Assert.True(Globals.gameOver);
		Assert.Contains("game over", sounds);
	}

	[Fact]
	public void FpsLabelShowsTheFrameRateEveryHalfSecond()
	{
		Program.Start(1);
		Do("wait 0.5");
		// Program.Frame is 1/30 s, so half a second of frames reads as exactly 30.00.
		Assert.Equal("30.00 FPS", Find<fps>().text.text);
	}

	[Fact]
	public void AudioPlayerKeepsMusicAndEffectsToTheirSwitches()
	{
		Program.Start(1);
		AudioSource source = Find<AudioSource>();
		AudioClip song = new AudioClip("song", 10);
		AudioPlayer.music = false;
		// With music off, Play still loads the clip, but nothing is heard until music is turned on
		// and UnPause is called.
		AudioPlayer.Play(song);
		Assert.Equal(song, source.clip);
		Assert.DoesNotContain("song", sounds);
		AudioPlayer.music = true;
		AudioPlayer.UnPause();
		Assert.Contains("song", sounds);
		AudioPlayer.sfx = false;
		AudioPlayer.PlayOnce(new AudioClip("beep", 1));
		Assert.DoesNotContain("beep", sounds);
		// Mute(1) fades over one second, so halfway through the volume is near .5; UnMute(0)
		// restores 1 at once.
		AudioPlayer.Mute(1);
		Do("wait 0.5");
		Assert.InRange(source.volume, .4f, .6f);
		AudioPlayer.UnMute(0);
		Assert.Equal(1, source.volume);
		AudioPlayer.Pause();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void ButtonActsOnlyWhenReleasedOnItself()
	{
		Program.Start(1);
		Do("wait 1");
		Menu_Button_Play play = Find<Menu_Button_Play>();
		// Pressing on the button scales it to 1.2, and sliding off returns it to 1. Releasing away
		// from it neither clicks nor disables it, while a full tap on it does both.
		Engine.Pointer(400, 300, true);
		Engine.Step(Program.Frame);
		Assert.Equal(1.2f, play.transform.localScale.x);
		Engine.Pointer(400, 100, true);
		Engine.Step(Program.Frame);
		Assert.Equal(1, play.transform.localScale.x);
		Engine.Pointer(400, 100, false);
		Engine.Step(Program.Frame);
		Assert.DoesNotContain("click", sounds);
		Assert.True(play.enabled);
		Do("tap 400 300");
		Assert.Contains("click", sounds);
		Assert.False(play.enabled);
	}
}
