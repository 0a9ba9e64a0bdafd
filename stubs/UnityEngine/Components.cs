// Stand-in for the Unity engine's built-in components (not Unity's code): camera, renderer,
// colliders, animation and audio, with only the members the game's scripts call. Nothing is drawn
// or heard: Player's look lists the renderers, and each sound is reported to Engine.onSound.
namespace UnityEngine
{
	// Screen and world units are the same here.
	public class Camera : Behaviour
	{
		public static Camera main;

		public Camera()
		{
			main = this;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Stands for the alpha of the material's colour, which iTween.FadeTo fades.
		public float alpha = 1;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		public abstract Bounds bounds { get; }
	}

	// Its box is centred on the object and grows with the object's scale and its parents'.
	public class BoxCollider : Collider
	{
		public Vector3 extents = new Vector3(.5f, .5f, .5f);

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(2 * extents.x * scale.x, 2 * extents.y * scale.y, 2 * extents.z * scale.z));
			}
		}
	}

	// There are no animation clips here: playing one changes nothing that is shown.
	public class Animation : Behaviour
	{
		public void Play()
		{
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Engine.Sound(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.Sound(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}
}
