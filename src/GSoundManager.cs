/*
 * Keeps every sound as a child object of the manager. Add makes an effect unless effects are
 * muted, and AddBGM keeps a single looping music sound. Update copies the player's music mute flag
 * onto that sound each frame, so a change applies while it plays.
 */
using UnityEngine;

/// <summary>
/// Plays effects and the background music, following the player's mute flags.
/// </summary>
public class GSoundManager : MonoBehaviour
{
	GSound m_bgm;

	/// <summary>
	/// Null when effects are muted.
	/// </summary>
	public GSound Add(string path, bool loop = false)
	{
		if (GSingletonMono<PUserManager>.Inst.sfxMute)
		{
			return null;
		}
		Debug.Log("GSoundManager:Add() " + path);
		return _Make(path, loop);
	}

	public void Remove(GSound sound)
	{
		if (null != sound)
		{
			Destroy(sound.gameObject);
		}
	}

	public void AddBGM(string path)
	{
		// Asking for the music already playing keeps it as it is.
		if (null != m_bgm && m_bgm.path == path)
		{
			return;
		}
		Remove(m_bgm);
		m_bgm = _Make(path, true);
		m_bgm.mute = GSingletonMono<PUserManager>.Inst.bgmMute;
		Debug.Log("GSoundManager:AddBGM() " + path + (m_bgm.mute ? " (muted)" : string.Empty));
	}

	public GSound bgm
	{
		get { return m_bgm; }
	}

	void Update()
	{
		if (null != m_bgm)
		{
			m_bgm.mute = GSingletonMono<PUserManager>.Inst.bgmMute;
		}
	}

	GSound _Make(string path, bool loop)
	{
		GameObject go = new GameObject(path);
		go.transform.parent = this.transform;
		GSound sound = go.AddComponent<GSound>();
		sound.path = path;
		sound.loop = loop;
		return sound;
	}
}
