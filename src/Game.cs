/*
 * Runs one round of play from fade-in to return to the menu, and pauses it on Escape. Start hides
 * the game, its quit menu and its score recap, and leaves the fade overlay opaque. The Load
 * coroutine resets the shared Globals, the timer and the score, fades in, plays a countdown, and
 * only then enables the item generator, the timer and this component. PauseGame and ResumeGame
 * toggle Globals.paused together with those components. QuitGame ends the round through the score
 * recap; QuickQuitGame skips the recap and goes straight back to the menu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Game : MonoBehaviour
{
    public GameObject fadeObject;
    public GameObject quitMenu;
    public GameOverRecap scoreMenu;
    public ItemGen itemGenerator;
    public Timer timer;
    public AudioClip countDownSound;
    public AudioClip gameEndMusic;
    public AudioClip gameOverSound;
    public AudioClip gameMusic;
    public int timeToLoadAndUnload = 2;
    public Menu menu;
    private bool escaped;
    private bool paused;

    /// <summary>
    /// The game object stays hidden and disabled, so LateUpdate cannot react to Escape until Load
    /// enables it again.
    /// </summary>
    public virtual void Start()
    {
        Functions.Hide(gameObject);
        enabled = false;
        itemGenerator.enabled = false;
        timer.enabled = false;
        scoreMenu.enabled = false;
        // A zero-duration scale to zero collapses the menus at once, so they can later grow from
        // nothing.
        iTween.ScaleTo(quitMenu, new Vector3(0, 0, 0), 0);
        iTween.ScaleTo(scoreMenu.gameObject, new Vector3(0, 0, 0), 0);
        iTween.FadeTo(fadeObject, 1, 0);
        quitMenu.BroadcastMessage("Disable");
    }

    /// <summary>
    /// Each step waits for the one before it: timeToLoadAndUnload seconds of fade-in, then the
    /// whole length of the countdown clip, before play begins.
    /// </summary>
    public virtual IEnumerator Load()
    {
        iTween.FadeTo(fadeObject, 1, 0);
        Globals.Reset();
        timer.Reset();
        ScoreDisplay.Instance().ScoreChange(0);
        Functions.Show(gameObject);
        Functions.Hide(quitMenu);
        Functions.Hide(scoreMenu.gameObject);
        // OnNewGame goes to every component under this object, and Timer uses it to reset its
        // multiplier label to "x1".
        BroadcastMessage("OnNewGame");
        iTween.FadeTo(fadeObject, 0, timeToLoadAndUnload);
        yield return new WaitForSeconds(timeToLoadAndUnload);
        Functions.Hide(fadeObject);
        AudioPlayer.UnMute(0);
        AudioPlayer.PlayOnce(countDownSound);
        yield return new WaitForSeconds(countDownSound.length);
        AudioPlayer.Play(gameMusic);
        itemGenerator.enabled = true;
        timer.enabled = true;
        paused = false;
        // This component is enabled last, so Escape cannot pause the round during the fade or the
        // countdown.
        enabled = true;
    }

    /// <summary>
    /// Every frame with Escape pressed calls PauseGame again, even while the quit menu is already
    /// shown.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    /// <summary>
    /// Items check Globals.paused in their own Update, so this flag freezes items already in
    /// flight, while disabling the generator stops new launches.
    /// </summary>
    public virtual void PauseGame()
    {
        Globals.paused = true;
        timer.enabled = false;
        itemGenerator.enabled = false;
        Functions.Show(quitMenu);
        iTween.ScaleTo(quitMenu, new Vector3(1, 1, 1), 1);
        quitMenu.BroadcastMessage("Enable");
    }

    public virtual void ResumeGame()
    {
        Globals.paused = false;
        timer.enabled = true;
        itemGenerator.enabled = true;
        iTween.ScaleTo(quitMenu, new Vector3(0, 0, 0), 1);
        Functions.Hide(quitMenu);
        quitMenu.BroadcastMessage("Disable");
    }

    /// <summary>
    /// Shuts play down first, then runs sound, the score recap and the fade in sequence. Each yield
    /// on a coroutine blocks here until scoreMenu.Load, and later menu.Load, has finished.
    /// </summary>
    public virtual IEnumerator QuitGame()
    {
        Globals.paused = false;
        Globals.gameOver = true;
        enabled = false;
        itemGenerator.enabled = false;
        timer.enabled = false;
        iTween.ScaleTo(quitMenu, new Vector3(0, 0, 0), 1);
        AudioPlayer.Stop();
        AudioPlayer.PlayOnce(gameOverSound);
        yield return new WaitForSeconds(gameOverSound.length);
        AudioPlayer.PlayOnce(gameEndMusic);
        yield return new WaitForSeconds(1);
        Functions.Show(scoreMenu.gameObject);
        iTween.ScaleTo(scoreMenu.gameObject, new Vector3(1, 1, 1), 1);
        yield return scoreMenu.StartCoroutine_Auto(scoreMenu.Load());
        iTween.ScaleTo(scoreMenu.gameObject, new Vector3(0, 0, 0), 1);
        Functions.Show(fadeObject);
        iTween.FadeTo(fadeObject, 1, 1);
        yield return new WaitForSeconds(1);
        Functions.Hide(gameObject);
        yield return menu.StartCoroutine_Auto(menu.Load());
        ScoreDisplay.Instance().ScoreChange(0);
    }

    /// <summary>
    /// Unlike QuitGame, this coroutine does not wait for menu.Load; the score is reset as soon as
    /// the menu starts loading.
    /// </summary>
    public virtual IEnumerator QuickQuitGame()
    {
        Globals.paused = false;
        Globals.gameOver = true;
        paused = false;
        enabled = false;
        itemGenerator.enabled = false;
        timer.enabled = false;
        iTween.ScaleTo(quitMenu, new Vector3(0, 0, 0), 1);
        AudioPlayer.Stop();
        Functions.Show(fadeObject);
        iTween.FadeTo(fadeObject, 1, 1);
        yield return new WaitForSeconds(1);
        Functions.Hide(gameObject);
        menu.StartCoroutine_Auto(menu.Load());
        ScoreDisplay.Instance().ScoreChange(0);
    }
}
