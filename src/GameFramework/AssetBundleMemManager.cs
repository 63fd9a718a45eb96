/*
 * Keeps loaded Unity AssetBundles in two name-keyed caches next to an LRU list of bundle records,
 * and can release everything at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
    public class AssetBundleMemManager
    {
        private const int LRU_QUEUE_SIZE_MAX = 10;
        DbLinkedList<AssetBundleData> m_LRUQueue = new DbLinkedList<AssetBundleData>();
        Dictionary<string, AssetBundle> m_AssetBundleCache = new Dictionary<string, AssetBundle>();
        Dictionary<string, AssetBundle> m_UnControlAssetBundleCache = new Dictionary<string, AssetBundle>();

        public void RemoveAllAssetBundle()
        {
            m_LRUQueue.Clear();

            // Unload(false) frees each bundle while objects already loaded from it stay alive.
            // Both caches are unloaded before they are cleared, so no loaded bundle is dropped
            // without being unloaded.
            m_AssetBundleCache.Values.ForEach((AssetBundle assetBundle) =>
            {
                assetBundle.Unload(false);
            });
            m_UnControlAssetBundleCache.Values.ForEach((AssetBundle assetBundle) =>
            {
                assetBundle.Unload(false);
            });
            m_AssetBundleCache.Clear();
            m_UnControlAssetBundleCache.Clear();
        }
    }
}
