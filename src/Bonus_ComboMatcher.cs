/*
 * Shows a random row of item sprites that must be hit in order, and each matching hit lights the
 * next slot. Completing the row awards time or score and raises Item.flickVelocity, with bigger
 * rewards the fewer hits it took, and then rolls a new row. Subtract resets all progress and the
 * flick speed. Miss only steps progress back one slot after missesAllowed misses in a row.
 */
using UnityEngine;

[System.Serializable]
public class Bonus_ComboMatcher : BonusItem
{
	public exSprite[] items;
	public AudioClip goodSound;
	public AudioClip betterSound;
	public AudioClip bestSound;
	public int missesAllowed = 5;

	private int[] itemNumbers;
	private int pos;
	private Vector3 scale;
	private int totalHits;
	private int[] itemIndexes;
	private exAtlas atlas;
	private int i;
	private int misses;

	public override void Add (int itemNumber) 
	{
		totalHits++;
		
		// Only a hit on the item expected at pos moves progress forward, but wrong hits still add
		// to totalHits and so lower the reward tier.
		if (itemNumbers[pos] == itemNumber)
		{
			misses = 0;
			items[pos].SetSprite(atlas, itemIndexes[itemNumber] + 1);
			pos++;
			
			if (pos >= items.Length)
			{
				if (totalHits < 5)
				{
					if (!Globals.gameOver)
						AudioPlayer.PlayOnce(bestSound);
					Item.flickVelocity = Mathf.Clamp(Item.flickVelocity + 250, 1000, 2200);
					// When Timer.AddTime returns true, the score award is half the amount given
					// when it returns false.
					if (Timer.AddTime(20))
						Globals.AddScore(500);
					else 
						Globals.AddScore(1000);
				}
				else if (totalHits < 10)
				{
					if (!Globals.gameOver)
						AudioPlayer.PlayOnce(betterSound);
					Item.flickVelocity = Mathf.Clamp(Item.flickVelocity + 100, 1000, 2200);
					if (Timer.AddTime(10))
						Globals.AddScore(250);
					else 
						Globals.AddScore(500);
				}
				else
				{
					if (!Globals.gameOver)
						AudioPlayer.PlayOnce(goodSound);
					Item.flickVelocity = Mathf.Clamp(Item.flickVelocity + 50, 1000, 2200);
					if (Timer.AddTime(5))
						Globals.AddScore(100);
					else 
						Globals.AddScore(200);
				}
					
				
				Randomize ();
				pos = 0;
				totalHits = 0;
			}
		}
	}
	
	public override void Subtract (int itemNumber) 
	{
		misses = 0;
		totalHits = 0;
		pos = 0;
		Item.flickVelocity = 1000;
		
		for(i = 0; i < items.Length; i++)
			items[i].SetSprite(atlas, itemIndexes[itemNumbers[i]]);
	}
	
	public override void Miss (int itemNumber) 
	{
		misses++;
		if (misses >= missesAllowed)
		{
			misses = 0;
			// Steps back one slot without going below 0, and the sprite in that slot is redrawn
			// unlit.
			pos = Mathf.Clamp(pos - 1, 0, 3);
			items[pos].SetSprite(atlas, itemIndexes[itemNumbers[pos]]);
		}
	}
	
	public void OnNewGame ()
	{
		Randomize();
		pos = 0;
		totalHits = 0;
		Item.flickVelocity = 1000;
	}
	
	public void Start()
	{
		atlas = items[0].atlas;
		itemIndexes = new int[items.Length];
		itemNumbers = new int[items.Length];
		
		for(i = 0; i < items.Length; i++)
		{
			itemNumbers[i] = Random.Range(0, items.Length);
			itemIndexes[i] = items[i].index;
		}
		
		for(i = 0; i < items.Length; i++)
			items[i].SetSprite(atlas, itemIndexes[itemNumbers[i]]);
	}

	public void Randomize ()
	{
		for(i = 0; i < items.Length; i++)
		{
			// Randomize uses pos as a loop variable, so the callers set pos back to 0 afterwards.
			pos = Random.Range(0, items.Length);
			itemNumbers[i] = pos;
			items[i].SetSprite(atlas, itemIndexes[pos]);
		}
	}
}
