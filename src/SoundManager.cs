using UnityEngine;

/// <summary>
/// Loads the sounds of SoundDefine, plays them by index and keeps the background music.
/// </summary>
public static class SoundManager
{
	static AudioClip[] m_Clips;
	static AudioSource m_BGM;

	public static void Init ()
	{
		m_Clips = new AudioClip[SoundDefine.m_SndSrcPaths.Length];
		for (int i = 0; i < m_Clips.Length; i++) {
			m_Clips [i] = Resources.Load (SoundDefine.m_SndSrcPaths [i], typeof(AudioClip)) as AudioClip;
		}
	}

	/// <summary>
	/// Plays "Sounds/music" looped on an object that is kept across scene loads.
	/// </summary>
	public static void InitBGM ()
	{
		if (m_BGM == null) {
			GameObject BGM = new GameObject ("BGM");
			Object.DontDestroyOnLoad (BGM);
			m_BGM = (AudioSource)BGM.AddComponent (typeof(AudioSource));
			m_BGM.clip = Resources.Load ("Sounds/music", typeof(AudioClip)) as AudioClip;
			m_BGM.loop = true;
			m_BGM.Play ();
		}
	}

	public static void SetBGMVolume (float Volume)
	{
		if (m_BGM != null) {
			m_BGM.volume = Volume;
		}
	}

	public static void PlaySnd (int Index)
	{
		AudioSourceObect.AudioSourceObject_PlayClipAtPointS (m_Clips [Index]);
	}

	/// <summary>
	/// Called every frame by GoGameUI; the one-shot sounds remove themselves, so nothing is left to do.
	/// </summary>
	public static void Update ()
	{
	}
}
