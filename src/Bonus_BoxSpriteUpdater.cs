using UnityEngine;

[System.Serializable]
public class Bonus_BoxSpriteUpdater : BonusItem 
{
	public exSprite[] boxes;
	
	/// <summary>
	/// The arrays are fixed at four, so boxes must hold at most four entries.
	/// </summary>
	private int[] boxHits = new int[4];
	private int[] boxIndexes = new int[4];
	private exAtlas atlas;
	private int i;
	private int p;
	private float[] positions = new float[4] ;

	// Use this for initialization
	public void Start () 
	{
		for (i = 0; i < boxes.Length; i++)
		{
			boxIndexes[i] = boxes[i].index;
			positions[i] = boxes[i].transform.position.x;
		}
		
		atlas = boxes[0].atlas;
	}
	
	public override void Add (int itemNumber) 
	{
		// Each box moves at most three sprite frames past its base index.
		if (boxHits[itemNumber] < 3)
			boxHits[itemNumber]++;
		
		boxes[itemNumber].SetSprite(atlas, boxIndexes[itemNumber] + boxHits[itemNumber]);
	}
	
	public override void Subtract (int itemNumber) 
	{
		boxHits = new int[4];
		
		for (i = 0; i < boxes.Length; i++)
			boxes[i].SetSprite(atlas, boxIndexes[i]);
	}
	
	public override void Miss (int itemNumber) 
	{
		Subtract(itemNumber);
	}
	
	
	/// <summary>
	/// Sends each box to a different one of the boxes' starting x positions; the redraw loop retries
	/// until it finds an unused slot.
	/// </summary>
	public void Swap ()
	{
		bool[] used = new bool[4];
		
		for (i = 0; i < boxes.Length; i++)
		{
			// Random.Range over 0 to boxes.Length - 0.01 floors to a slot that a box started in.
			p = (int)Mathf.Floor(Random.Range(0f, boxes.Length - .01f));
			
			while (used[p] == true)
				p = (int)Mathf.Floor(Random.Range(0f, boxes.Length - .01f));
			
			used[p] = true;
			
			iTween.MoveTo(boxes[i].gameObject, iTween.Hash("x", positions[p], "time", 3));
		}
	}

}
