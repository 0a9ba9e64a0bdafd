/*
 * Moves one throwable item: the player drags it with touch and flicks it on release, and otherwise
 * it flies under a constant gravity. While dragging, each frame pulls previousPosition and the
 * transform part of the way toward the touch point. On release, Launch turns the recent drag into
 * a fixed-speed velocity. Leaving the play area counts as a miss, and being sorted by a box adds
 * or subtracts the item's worth; every one of these outcomes deactivates the item so ItemGen can
 * reuse it.
 */
using System;
using UnityEngine;

[Serializable]
public class Item : Touchable
{
    public int itemNumber;
    private float angle;
    private bool dragging;
    private Vector2 velocity;
    private float length;
    private Vector2 previousPosition;

    /// <summary>
    /// Speed given to every flick, whatever its length; only the direction of the drag matters.
    /// </summary>
    [NonSerialized]
    public static float flickVelocity = 1000f;

    [NonSerialized]
    public static int gravity = -300;

    public int worth;

    public virtual void Start()
    {
        Deactivate();
    }

    public override void OnTouchDown()
    {
        // A touch is ignored while already dragging or while the game is paused.
        if (!dragging && !Globals.paused)
        {
            dragging = true;
            previousPosition = TouchLocation();
        }
    }

    public override void OnTouchUp()
    {
        if (dragging && !Globals.paused)
        {
            Launch();
        }
    }

    public virtual void Update()
    {
        if (!Globals.paused)
        {
            updatePosition();
        }
    }

    /// <summary>
    /// previousPosition becomes the drag vector. For example, a delta of (30, 40) has length 50,
    /// normalizes to (0.6, 0.8) and gives a velocity of (600, 800). Drags shorter than 2 units drop
    /// the item with zero velocity.
    /// </summary>
    public virtual void Launch()
    {
        previousPosition = TouchLocation() - previousPosition;
        length = previousPosition.magnitude;
        if (length >= 2)
        {
            previousPosition.x = previousPosition.x / length;
            previousPosition.y = previousPosition.y / length;
            velocity.x = previousPosition.x * flickVelocity;
            velocity.y = previousPosition.y * flickVelocity;
        }
        else
        {
            velocity.x = 0;
            velocity.y = 0;
        }
        dragging = false;
    }

    public virtual void updatePosition()
    {
        if (dragging)
        {
            // previousPosition trails the touch by 30% per frame, so at release the drag vector
            // reflects only recent movement.
            previousPosition = Vector2.Lerp(previousPosition, TouchLocation(), 0.3f);
            Vector3 position = myTransform.position;
            // Averaging with the touch point closes half the gap each frame, which smooths the
            // follow.
            position.x = (position.x + TouchLocation().x) / 2;
            position.y = (position.y + TouchLocation().y) / 2;
            myTransform.position = position;
        }
        else
        {
            velocity.y += gravity * Time.deltaTime;
            Vector3 position = myTransform.position;
            position.x += velocity.x * Time.deltaTime;
            position.y += velocity.y * Time.deltaTime;
            myTransform.position = position;
            // Spin speed is five times the launch angle, in degrees per second.
            myTransform.Rotate(new Vector3(0, 0, angle * Time.deltaTime * 5));
        }
        // Anything outside x -50..850 or y -100..500 is reported to Bonus as a miss for this item
        // number.
        if (myTransform.position.y <= -100 || myTransform.position.y >= 500 || myTransform.position.x <= -50 || myTransform.position.x >= 850)
        {
            Bonus.bonus.Miss(itemNumber);
            Deactivate();
        }
    }

    public virtual void setVelocityX(float x)
    {
        velocity.x = x;
    }

    public virtual void setVelocityY(float y)
    {
        velocity.y = y;
    }

    public virtual void setRotation(float z)
    {
        angle = z;
    }

    public virtual void BadDestroy()
    {
        Globals.AddScore(-worth);
        Bonus.bonus.Subtract(itemNumber);
        Deactivate();
    }

    public virtual void GoodDestroy()
    {
        Globals.AddScore(worth);
        Bonus.bonus.Add(itemNumber);
        Deactivate();
    }

    public virtual void Deactivate()
    {
        dragging = false;
        // Parks the item below the screen at x 480 and disables it, which is how ItemGen tells
        // free items from ones in use.
        myTransform.position = new Vector3(480, -50, myTransform.position.z);
        Functions.Hide(gameObject);
        enabled = false;
    }

    public virtual void Activate()
    {
        dragging = false;
        Functions.Show(gameObject);
        enabled = true;
    }
}
