/*
 * Counts down the round time, stores bonus time earned with AddTime, and draws both as adjacent
 * bars. The static fields let AddTime run without an instance. When time runs out with at least 5
 * bonus seconds, the bonus drains into the main time and the multiplier goes up by one; with less
 * bonus, the round ends through Game.QuitGame.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
    [NonSerialized]
    public static float timeLeft;

    [NonSerialized]
    public static float maxBonusTime;

    [NonSerialized]
    public static float bonusTime;
    public float maxTime = 60;
    public exSprite timeLeftSprite;
    public exSprite bonusTimeSprite;
    public exSpriteFont multiplier;
    public Bonus_BoxSpriteUpdater boxHandler;
    public Game game;
    private bool swapping;

    public virtual void Reset()
    {
        timeLeft = maxTime;
        maxBonusTime = maxTime;
        bonusTime = 0;
        UpdateSprites();
    }

    public virtual void Update()
    {
        if (swapping)
        {
            // The bonus moves over 0.5 seconds per frame, not per second, and the countdown stops
            // while it does.
            timeLeft += 0.5f;
            bonusTime -= 0.5f;
            if (bonusTime <= 0)
            {
                swapping = false;
                bonusTime = 0;
                Globals.multiplier++;
                multiplier.text = "x" + (Globals.multiplier * Globals.comboMultiplier);
            }
        }
        else
        {
            timeLeft -= Time.deltaTime * Globals.gameSpeed;
            // The clamp keeps time within 0..maxTime, so a drain that pushed it past maxTime is
            // cut back on the next normal frame.
            timeLeft = Mathf.Clamp(timeLeft, 0, maxTime);
            if (timeLeft <= 0)
            {
                if (bonusTime >= 5)
                {
                    swapping = true;
                    boxHandler.Swap();
                }
                else
                {
                    Globals.gameOver = true;
                    game.StartCoroutine_Auto(game.QuitGame());
                }
            }
        }
        UpdateSprites();
    }

    public virtual void OnNewGame()
    {
        multiplier.text = "x1";
    }

    /// <summary>
    /// Bonus is added in full or not at all: with a cap of 60 and 58 stored, adding 5 returns false
    /// and leaves 58.
    /// </summary>
    public static bool AddTime(int t)
    {
        if (bonusTime + t <= maxBonusTime)
        {
            bonusTime += t;
            return true;
        }
        return false;
    }

    public virtual void UpdateSprites()
    {
        Vector3 position = bonusTimeSprite.transform.position;
        // The bonus bar starts where the scaled time bar ends.
        position.x = timeLeftSprite.transform.position.x + timeLeftSprite.width * timeLeftSprite.scale.x;
        bonusTimeSprite.transform.position = position;
        // The bonus width is capped so both bars together never exceed full width: with maxTime
        // 60, a time scale of 0.75 and 20 bonus seconds, 0.333 is cut to 0.25. The cap uses the
        // time bar's scale from before this call updates it.
        bonusTimeSprite.scale = new Vector2(Mathf.Clamp(bonusTime / maxTime, 0, 1 - timeLeftSprite.scale.x), 1);
        timeLeftSprite.scale = new Vector2(Mathf.Clamp(timeLeft / maxTime, 0, 1), 1);
    }
}
