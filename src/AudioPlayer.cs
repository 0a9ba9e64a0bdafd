/*
 * Plays sound effects and music through one shared AudioSource. Awake stores this component and
 * its AudioSource in static fields that every static method reads, so none of them may be called
 * before Awake runs. The sfx flag gates one-shot effects and the music flag gates starting
 * playback, while Mute and UnMute fade the volume with iTween over the given time.
 */
using UnityEngine;

	[System.Serializable]
public class AudioPlayer : MonoBehaviour
	{
		[System.NonSerialized]
		static AudioSource player;
		[System.NonSerialized]
		static AudioPlayer instance;
		
		[System.NonSerialized]
		static public bool 			sfx 	= true;		// Toggles sound effects
		[System.NonSerialized]
		static public bool 			music 	= true;		// Toggles music
		
		public virtual void Awake()
		{
			instance = this;
			player = GetComponent(typeof(AudioSource)) as AudioSource;
		}
		
		static public void PlayOnce(AudioClip sound)
		{
			if(sfx) player.PlayOneShot(sound, 1);
		}
		
		static public void Play(AudioClip sound)
		{
			player.Stop();
			// The clip is swapped even when music is off, so a later UnPause with music on plays
			// this clip.
			player.clip = sound;
			if(music) player.Play();
		}
		
		static public void Mute(float time)
		{
			iTween.AudioTo(instance.gameObject, 0, 1, time);
		}
		
		static public void UnMute(float time)
		{
			iTween.AudioTo(instance.gameObject, 1, 1, time);
		}
		
		static public void Pause()
		{
			player.Pause();	
		}
		
		static public void Stop()
		{
			player.Stop();	
		}
		
		static public void UnPause()
		{
			if(music) player.Play();
		}
		
		static public GameObject Player()
		{
			return instance.gameObject;	
		}
	}
