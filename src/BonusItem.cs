/*
 * Base class whose empty virtual Add, Subtract and Miss hooks subclasses override.
 */
using UnityEngine;

[System.Serializable]
public class BonusItem : MonoBehaviour
{
	public virtual void Add (int itemNumber) 
	{
	}

	public virtual void Subtract (int itemNumber) 
	{
	}

	public virtual void Miss (int itemNumber) 
	{
	}
}
