// Stand-in for the 2D Toolkit plug-in's sprites: a sprite collection (its sprite names), a sprite
// (collection, sprite id, colour) and an animated sprite whose clips advance frame by frame at the
// clip's rate, with frame events and a completion call; nothing is drawn.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public string[] spriteNames = new string[0];
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public int spriteId;
	public Color color = new Color (1, 1, 1, 1);

	/// <summary>
	/// The index of the name in the collection, or -1 when it holds no such sprite.
	/// </summary>
	public int GetSpriteIdByName (string name)
	{
		return System.Array.IndexOf (collection.spriteNames, name);
	}

	public void SwitchCollectionAndSprite (tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		collection = newCollection;
		spriteId = newSpriteId;
	}
}

public class tk2dSpriteAnimationFrame
{
	public int spriteId;
	public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once
	}

	public string name;
	public tk2dSpriteAnimationFrame[] frames;
	public float fps = 30;
	public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate (tk2dAnimatedSprite sprite, int clipId);

	public delegate void AnimationEventDelegate (tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum);

	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public AnimationCompleteDelegate animationCompleteDelegate;
	public AnimationEventDelegate animationEventDelegate;
	private int m_ClipId = -1;
	private int m_Frame;
	private float m_ClipTime;

	public void Play (string name)
	{
		m_ClipId = System.Array.FindIndex (clips, c => c.name == name);
		m_ClipTime = 0;
		SetFrame (0);
	}

	public bool IsPlaying (string name)
	{
		return m_ClipId >= 0 && clips [m_ClipId].name == name;
	}

	private void Update ()
	{
		if (m_ClipId < 0) {
			return;
		}
		tk2dSpriteAnimationClip clip = clips [m_ClipId];
		m_ClipTime += Time.deltaTime;
		while (m_ClipId >= 0 && m_Frame < (int)(m_ClipTime * clip.fps)) {
			if (m_Frame + 1 >= clip.frames.Length && clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once) {
				int clipId = m_ClipId;
				m_ClipId = -1;
				if (animationCompleteDelegate != null) {
					animationCompleteDelegate (this, clipId);
				}
				return;
			}
			SetFrame (m_Frame + 1);
		}
	}

	private void SetFrame (int frame)
	{
		tk2dSpriteAnimationClip clip = clips [m_ClipId];
		m_Frame = frame;
		tk2dSpriteAnimationFrame f = clip.frames [frame % clip.frames.Length];
		spriteId = f.spriteId;
		if (f.eventInfo != "" && animationEventDelegate != null) {
			animationEventDelegate (this, clip, f, frame % clip.frames.Length);
		}
	}
}
