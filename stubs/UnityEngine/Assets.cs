// Stand-in for the Unity engine's asset and media types: TextAsset, Material, Texture, Texture2D,
// AudioClip, AudioSource (records what it plays; no sound device here), Animation (records the
// clip it plays; nothing is drawn), SystemLanguage and the inspector attributes.
using System;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly string m_Text;

		public TextAsset (string text)
		{
			m_Text = text;
		}

		public string text {
			get { return m_Text; }
		}
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
		}
	}

	public class Animation : Component
	{
		private string m_Playing;

		public bool Play (string animation)
		{
			m_Playing = animation;
			return true;
		}

		public bool IsPlaying (string name)
		{
			return m_Playing == name;
		}
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public class HideInInspector : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
