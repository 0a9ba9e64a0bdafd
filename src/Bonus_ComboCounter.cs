/*
 * Keeps the shared Globals.combo count and shows it through the counter text, bounce animations,
 * sounds and the combo multiplier. Each hit raises the combo, and every tenth hit sets a new
 * multiplier. Subtract and Miss both reset the combo and the multiplier. Miss plays the fail sound
 * only if the combo had reached five.
 */
using UnityEngine;

[System.Serializable]
public class Bonus_ComboCounter : BonusItem
{
	public int maxCombo;
	public AudioClip failSound;
	public AudioClip[] comboSounds;
	public int bounceEvery;
	public exSpriteFont textMesh;
	public exSpriteFont multiplier;
	public exSpriteFont multiplierGrow;

	public override void Add (int itemNumber) 
	{
		Globals.combo++;
		
		if (Globals.combo == 5)
		{
			textMesh.scale = new Vector2(.6f, .6f);
			textMesh.gameObject.animation.Play();
		}
		
		if (Globals.combo % bounceEvery == 0)
			textMesh.gameObject.animation.Play();
		
		if (Globals.combo % 10 == 0)
		{
			// At combo 10, (10+1)/10 = 1.1 rounds up to 2, and at 20, 2.1 rounds up to 3, so the
			// multiplier is one more than combo/10.
			Globals.comboMultiplier = Mathf.CeilToInt((Globals.combo + 1) / 10f);
			multiplier.text = "x" + (Globals.multiplier * Globals.comboMultiplier);	
			multiplierGrow.text = "x" + Globals.comboMultiplier;	
			multiplierGrow.gameObject.animation.Play();
		}
		
		textMesh.text = "x" + Globals.combo;
		
		if (!Globals.gameOver)
			AudioPlayer.PlayOnce(comboSounds[Mathf.Clamp(Globals.combo, 0, comboSounds.Length) - 1]);
	}

	public override void Subtract (int itemNumber) 
	{
		if (!Globals.gameOver)
			AudioPlayer.PlayOnce(failSound);
			
		textMesh.scale = Vector2.zero;
		
		if (Globals.comboMultiplier > 1)
		{
			Globals.comboMultiplier = 1;
			multiplier.text = "x" + Globals.multiplier;	
			multiplierGrow.text = "1x";	
			multiplierGrow.gameObject.animation.Play();
		}
		
		Globals.combo = 0;
	}

	public override void Miss (int itemNumber) 
	{
		if (Globals.combo >= 5)
		{
			if (!Globals.gameOver)
				AudioPlayer.PlayOnce(failSound);
		}
		
		textMesh.scale = Vector2.zero;

		if (Globals.comboMultiplier > 1)
		{
			Globals.comboMultiplier = 1;
			multiplier.text = "x" + Globals.multiplier;	
			multiplierGrow.text = "1x";	
			multiplierGrow.gameObject.animation.Play();
		}
		
		Globals.combo = 0;
	}
	
	public void Start ()
	{
		// The counter stays hidden at zero scale until the combo reaches five.
		textMesh.scale = Vector2.zero;
	}
}
