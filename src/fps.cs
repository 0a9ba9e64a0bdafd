using UnityEngine;

	[System.Serializable]
public class fps : MonoBehaviour
{
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft = 0.5f; // Left time for current interval
	public exSpriteFont text;
	
	public virtual void Update ()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate, scaled by timeScale, so a paused game (timeScale
		// 0, and so deltaTime 0) adds zero.
		if (Time.deltaTime > 0)
			accum += Time.timeScale / Time.deltaTime;
		frames++;
		
		// Interval ended - update text and start new interval
		if (!(timeleft > 0))
		{
			// display two fractional digits (f2 format)
			float fps = accum / frames;
			string format = string.Format("{0:F2} FPS", fps);
			text.text = format;
				
			// Interval length is half a second, matching the starting value.
			timeleft = 0.5f;
			accum = 0;
			frames = 0;
		}
	}
	
}
