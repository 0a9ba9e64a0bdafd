/*
 * Counts hits in a row, and every hitsRequired hits it adds bonusTime to Timer.bonusTime. Once
 * Timer.bonusTime has reached maxBonusTime, it scores worth instead. A subtract or miss starts the
 * count again.
 */
using UnityEngine;

[System.Serializable]
public class Bonus_Time : BonusItem 
{
	public  int bonusTime;
	public int worth;
	public int hitsRequired;
	public  AudioClip bonusSound;
	
	private int pos;

	public override void Add (int itemNumber) 
	{
		pos++;
		
		if (pos >= hitsRequired)
		{
			Activate();
			pos = 0;
		}		
	}
	
	public override void Subtract (int itemNumber) 
	{
		pos = 0;
	}
	
	public override void Miss (int itemNumber) 
	{
		pos = 0;
	}
	
	public void Activate()
	{
		if (!Globals.gameOver)
			AudioPlayer.PlayOnce(bonusSound);
        if (Timer.bonusTime >= Timer.maxBonusTime)
        	Globals.AddScore(worth);
		else
        	Timer.bonusTime += bonusTime;
    }
}
