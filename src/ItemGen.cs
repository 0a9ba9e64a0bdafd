/*
 * Launches items from a fixed pool on a timer that shortens as the shared multiplier and combo
 * grow. Each launch picks a random free item, places it at a random x, and gives it a speed of
 * launchVelocity aimed within maxRotation degrees of straight up.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemGen : MonoBehaviour
{
    public Item[] items;
    public float timeBetweenLaunches = 1.5f;
    public float maxRotation = 15;
    public float launchVelocity = 430;
    public float comboEffect;
    public float multiplierEffect;
    public int xMin = 200;
    public int xMax = 760;
    private float timer;
    private Item item;
    private float angle;

    public virtual void Update()
    {
        if (timer <= 0)
        {
            // For example, with multiplierEffect 0.1 and comboEffect 0.02, multiplier 2 and combo
            // 10 give 1.5 - 0.2 - 0.2 = 1.1 seconds; the clamp keeps the interval between 0.3 and
            // timeBetweenLaunches.
            timer = timeBetweenLaunches - Mathf.Clamp(Globals.multiplier, 1, 20) * multiplierEffect - Mathf.Clamp(Globals.combo, 0, 200) * comboEffect;
            timer = Mathf.Clamp(timer, 0.3f, timeBetweenLaunches);
            LaunchItem();
        }
        timer -= Time.deltaTime * Globals.gameSpeed;
    }

    public virtual void LaunchItem()
    {
        item = items[UnityEngine.Random.Range(0, items.Length)];
        // Enabled items are in flight, so picks repeat until a deactivated one comes up.
        while (item.enabled)
        {
            item = items[UnityEngine.Random.Range(0, items.Length)];
        }
        item.Activate();
        int launchX = UnityEngine.Random.Range(xMin, xMax);
        Vector3 position = item.gameObject.transform.position;
        position.x = launchX;
        item.gameObject.transform.position = position;
        angle = UnityEngine.Random.Range(-maxRotation, maxRotation);
        // The angle tilts the launch away from vertical: at 15 degrees and speed 430 this gives
        // about 111 sideways and 415 upward.
        item.setVelocityX(Mathf.Sin(Mathf.Deg2Rad * angle) * launchVelocity);
        item.setVelocityY(Mathf.Cos(Mathf.Deg2Rad * angle) * launchVelocity);
        item.setRotation(angle);
    }
}
