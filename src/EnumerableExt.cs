/*
 * ForEach extensions that call the action on each element in order. The array overload is picked
 * for arrays and uses an index loop; the other accepts any sequence.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 集合扩展：数组和任意 IEnumerable 上的 ForEach。
/// </summary>
public static class EnumerableExt
{
    public static void ForEach<T>(this T[] arr, Action<T> a)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            a(arr[i]);
        }
    }

    public static void ForEach<T>(this IEnumerable<T> items, Action<T> a)
    {
        foreach (T item in items)
        {
            a(item);
        }
    }
}
