/*
 * Sorts items that touch a box: an item whose number matches the box's goodObject scores through
 * GoodDestroy, and any other item is penalized through BadDestroy. The expected number is read
 * once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemBox : MonoBehaviour
{
    public GameObject goodObject;
    public string boxName;
    private int itemNumber;
    private Item item;
    private exSprite sprite;

    public virtual void OnTriggerEnter(Collider other)
    {
        item = (Item)other.gameObject.GetComponent(typeof(Item));
        if (item.itemNumber != itemNumber)
        {
            item.BadDestroy();
            return;
        }
        item.GoodDestroy();
    }

    public virtual void SetSprite(int number)
    {
        // The sprite name is boxName followed by the number, looked up in the sprite's own atlas.
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(boxName + number));
    }

    public virtual void Start()
    {
        sprite = (exSprite)GetComponent(typeof(exSprite));
        // The box accepts whichever itemNumber its goodObject's Item has.
        itemNumber = ((Item)goodObject.GetComponent(typeof(Item))).itemNumber;
    }
}
