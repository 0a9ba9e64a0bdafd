/*
 * Passes each hit, subtract and miss event on to every BonusItem in bonusItems. Awake stores this
 * instance in the static bonus field so other scripts can reach it.
 */
using UnityEngine;

[System.Serializable]
public class Bonus : MonoBehaviour
{
	public BonusItem[] bonusItems;
	public static Bonus bonus;

	public void Add (int itemNumber) 
	{
		foreach(BonusItem item in bonusItems)
			item.Add(itemNumber);
	}
	
	public void Subtract (int itemNumber) 
	{
		foreach(BonusItem item in bonusItems)
			item.Subtract(itemNumber);
	}
	
	public void Miss (int itemNumber) 
	{
		foreach(BonusItem item in bonusItems)
			item.Miss(itemNumber);
	}
	
	public void Awake () 
	{
		bonus = this;
	}
}
