// Small builders the scenes and prefabs use to put objects and components together.
using UnityEngine;

public static class Build
{
	/// <summary>
	/// The parent is set first and localPosition after, so x, y and z are offsets from the parent
	/// when there is one.
	/// </summary>
	public static GameObject GO(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return GO(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// The box depth is fixed at 10. The tag changes only when one is given, so untagged boxes such
	/// as a button's keep the object's current tag.
	/// </summary>
	public static Collider Box(GameObject go, float w, float h, string tag = null)
	{
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(w, h, 10);
		if (tag != null) go.tag = tag;
		return c;
	}
	// An NGUI button: a collider and a UIButtonMessage that sends fn to target when clicked.
	public static GameObject Button(string name, GameObject parent, GameObject target, string fn, float x = 0, float y = 0)
	{
		GameObject go = GO(name, parent, x, y);
		Box(go, 80, 40);
		UIButtonMessage msg = go.AddComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = fn;
		return go;
	}
	public static UILabel Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		UILabel label = Add<UILabel>(name, parent, x, y);
		label.text = text;
		return label;
	}
	/// <summary>
	/// Reuses the object's Animation component when it has one, so several calls collect their
	/// clips on one component; callers pass events as pairs of a time and a message name.
	/// </summary>
	public static Animation Anim(GameObject go, string clip, float length, bool loop, params object[] events)
	{
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		a.AddClip(clip, length, loop, events);
		return a;
	}
	public static AudioSource Audio(GameObject go, string clip = null)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		if (clip != null) a.clip = new AudioClip(clip);
		return a;
	}

	// Every AudioClip field of a sound manager gets a blank clip named after the field.
	public static void Clips(MonoBehaviour manager)
	{
		// GetFields() sees public fields only. A field named clip_jump gets a clip named jump, and
		// any value already held in an AudioClip field is replaced.
		foreach (System.Reflection.FieldInfo f in manager.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(manager, new AudioClip(f.Name.Replace("clip_", "")));
	}
	/// <summary>
	/// Makes a root object with three child audio sources, then fills the manager's AudioClip
	/// fields from their names.
	/// </summary>
	public static SoundManagerForEffect EffectSounds(string name)
	{
		SoundManagerForEffect sounds = Add<SoundManagerForEffect>(name);
		sounds.audio1 = Audio(GO("EffectAudio1", sounds.gameObject));
		sounds.audio2 = Audio(GO("EffectAudio2", sounds.gameObject));
		sounds.audioSourceSnowBoss = Audio(GO("EffectAudioSnowBoss", sounds.gameObject));
		Clips(sounds);
		return sounds;
	}
}
