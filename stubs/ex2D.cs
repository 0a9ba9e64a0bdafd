// Stand-in for the ex2D plug-in (not its code), with only the members the game's scripts call:
// an atlas is a list of frame names, a sprite shows one of its frames, a sprite font shows a text.
// Both are renderers, so Functions.Hide and Show switch them; Player's look lists them.
using UnityEngine;

public class exAtlas
{
	public string[] frames;

	public exAtlas(params string[] frames)
	{
		this.frames = frames;
	}

	public int GetIndexByName(string name)
	{
		return System.Array.IndexOf(frames, name);
	}
}

public class exSprite : Renderer
{
	public exAtlas atlas;
	public int index;
	public float width;
	public Vector2 scale = new Vector2(1, 1);

	public void SetSprite(exAtlas atlas, int index)
	{
		this.atlas = atlas;
		this.index = index;
	}
}

public class exSpriteFont : Renderer
{
	public string text = "";
	public Vector2 scale = new Vector2(1, 1);
}
