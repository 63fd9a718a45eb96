/*
 * Lazily builds one persistent object holding two AudioSources, a looping one for music and one
 * for effects. Clips are loaded from Resources by name under ResRule.SOUND_PATH.
 */
using UnityEngine;

/// <summary>
/// 声音管理：背景音乐（循环，同一首不重新开始）和音效，放在一个切换场景时保留的对象上。
/// 声音文件在 ResRule.SOUND_PATH 下。
/// </summary>
public class SoundMgr : PureSingleton<SoundMgr>
{
    private AudioSource musicSource;
    private AudioSource effectSource;

    private void InitSources()
    {
        // Sources are created on first play. The Unity object check also rebuilds them if the
        // object was destroyed.
        if (musicSource)
        {
            return;
        }
        GameObject go = new GameObject("SoundMgr");
        Object.DontDestroyOnLoad(go);
        musicSource = go.AddComponent<AudioSource>();
        musicSource.playOnAwake = false;
        musicSource.loop = true;
        effectSource = go.AddComponent<AudioSource>();
        effectSource.playOnAwake = false;
    }

    public void PlayMusic(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        InitSources();
        AudioClip clip = Resources.Load<AudioClip>(ResRule.SOUND_PATH + name);
        // If a clip with the same name is already playing, it keeps going without restarting; a
        // stopped clip with that name plays again.
        if (musicSource.clip != null && clip != null && musicSource.clip.name == clip.name && musicSource.isPlaying)
        {
            return;
        }
        musicSource.clip = clip;
        musicSource.Play();
    }

    public void PlayBattleEffectSound(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        InitSources();
        // PlayOneShot lets effects overlap without cutting each other off.
        effectSource.PlayOneShot(Resources.Load<AudioClip>(ResRule.SOUND_PATH + name));
    }
}
