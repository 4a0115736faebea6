// Helpers with which the scenes are built, as the engine would load them.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static partial class Scenes
{
	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		if (!active) g.SetActive(false);
		return g;
	}

	static GameObject Ui(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (!active) g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Sets the world position, not the local one, so a child placed with At ignores its parent's
	/// offset; z is always 0.
	/// </summary>
	static GameObject At(this GameObject g, float x, float y)
	{
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static Text Label(string name, GameObject parent = null, string text = "", bool active = true)
	{
		Text t = Ui(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Img(string name, GameObject parent = null, bool active = true) { return Ui(name, parent, active).AddComponent<Image>(); }

	/// <summary>
	/// Loads from a Resources folder; a missing asset gives null rather than an error, so the
	/// renderer or field is simply left without a sprite.
	/// </summary>
	static Sprite Spr(string name) { return Resources.Load<Sprite>(name); }
	/// <summary>
	/// Clips are looked up under the Audio subfolder, so Clip("Propulsion") loads
	/// "Audio/Propulsion".
	/// </summary>
	static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Audio/" + name); }

	static SpriteRenderer Sprite(string name, GameObject parent = null, string sprite = null, bool active = true, string tag = null)
	{
		SpriteRenderer r = Go(name, parent, active, tag).AddComponent<SpriteRenderer>();
		// With no sprite name given, the object's own name is the asset name, so Sprite("Tap")
		// loads the sprite "Tap".
		r.sprite = Spr(sprite ?? name);
		return r;
	}

	/// <summary>What every scene holds: the camera, an EventSystem, the audio players, SoundCheck and the fader.</summary>
	static GameObject Common(string fader = "_GameManager", float cameraSize = 5)
	{
		// The MainCamera tag is what lets Camera.main return this camera in the level and menu
		// builders.
		GameObject cam = Go("Main Camera", tag: "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = cameraSize;
		Go("EventSystem").AddComponent<EventSystem>();
		new GameObject("AudioManager", typeof(AudioSource), typeof(AudioManager));
		Go("SoundCheck").AddComponent<SoundCheck>();
		// The fader is a UI object with a black Image; Fading is handed that same Image, and the
		// object is returned so each scene can add its manager to it.
		GameObject f = Ui(fader);
		f.AddComponent<Image>().color = Color.black;
		f.AddComponent<Fading>().imFade = f.GetComponent<Image>();
		return f;
	}
}
