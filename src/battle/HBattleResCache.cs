/*
 * Loads a sound clip from Resources under SOUND_PATH by name. A null or empty name returns null
 * without a lookup.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗资源缓存
    /// </summary>
    public static class HBattleResCache
    {
        public static AudioClip LoadSound(string name)
        {
            return string.IsNullOrEmpty(name) ? null : Resources.Load<AudioClip>(ResRule.SOUND_PATH + name);
        }
    }
}
