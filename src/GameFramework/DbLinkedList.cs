using System.Collections.Generic;

namespace GameFramework
{
    /// <summary>
    /// 双向链表（AssetBundle 的 LRU 队列）
    /// </summary>
    public class DbLinkedList<T>
    {
        private readonly LinkedList<T> list = new LinkedList<T>();

        public void Clear()
        {
            list.Clear();
        }
    }
}
