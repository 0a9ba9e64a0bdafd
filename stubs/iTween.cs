// Stand-in for the iTween plug-in (not its code), with only the calls the game's scripts make.
// Each tween is a component on its target that moves its value in a straight line over its time
// of game time (0 = at once); a new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	float time;
	float elapsed;
	Action<float> step;
	Action complete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Vector3 from = target.transform.localScale;
		Run(target, "scale", time, f => target.transform.localScale = Vector3.Lerp(from, scale, f), null);
	}

	// Fades every renderer on the object and below it.
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Component[] renderers = target.GetComponentsInChildren(typeof(Renderer));
		float[] from = new float[renderers.Length];
		for (int i = 0; i < renderers.Length; i++)
			from[i] = ((Renderer)renderers[i]).alpha;
		Run(target, "fade", time, f =>
		{
			for (int i = 0; i < renderers.Length; i++)
				((Renderer)renderers[i]).alpha = from[i] + (alpha - from[i]) * f;
		}, null);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		float from = target.transform.position.x;
		float x = Convert.ToSingle(args["x"]);
		Run(target, "move", Convert.ToSingle(args["time"]), f => target.transform.position.x = from + (x - from) * f, null);
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		Vector3 from = target.transform.position;
		Run(target, "move", time, f => target.transform.position = Vector3.Lerp(from, from + amount, f), null);
	}

	// Sends onupdate each frame with the value, of the type of "from", then oncomplete.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		object from = args["from"];
		float a = Convert.ToSingle(from);
		float b = Convert.ToSingle(args["to"]);
		GameObject updateTarget = (GameObject)(args["onupdatetarget"] ?? target);
		GameObject completeTarget = (GameObject)(args["oncompletetarget"] ?? target);
		string onUpdate = (string)args["onupdate"];
		string onComplete = (string)args["oncomplete"];
		Run(target, "value", Convert.ToSingle(args["time"]), f =>
		{
			if (onUpdate != null)
				updateTarget.SendMessage(onUpdate, Convert.ChangeType(a + (b - a) * f, from.GetType()));
		}, () =>
		{
			if (onComplete != null)
				completeTarget.SendMessage(onComplete);
		});
	}

	// Fades the volume and pitch of the object's AudioSource.
	public static void AudioTo(GameObject target, float volume, float pitch, float time)
	{
		AudioSource source = (AudioSource)target.GetComponent(typeof(AudioSource));
		float fromVolume = source.volume;
		float fromPitch = source.pitch;
		Run(target, "audio", time, f =>
		{
			source.volume = fromVolume + (volume - fromVolume) * f;
			source.pitch = fromPitch + (pitch - fromPitch) * f;
		}, null);
	}

	// Ends the object's tweens where they are, without their oncomplete.
	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween)
				Destroy(c);
	}

	static void Run(GameObject target, string kind, float time, Action<float> step, Action complete)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).kind == kind)
				Destroy(c);
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.kind = kind;
		tween.time = time;
		tween.step = step;
		tween.complete = complete;
		if (time <= 0)
			tween.Update();
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
		step(f);
		if (f >= 1)
		{
			Destroy(this);
			if (complete != null)
				complete();
		}
	}
}
