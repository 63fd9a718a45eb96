using UnityEngine;

/// <summary>
/// 界面上的背景音乐：PlayMusic 播放 musicName（预设里设置）
/// </summary>
public class BackGroundMusic : MonoBehaviour
{
    public string musicName;

    public void PlayMusic()
    {
        SoundMgr.instance.PlayMusic(musicName);
    }
}
