/*
 * Parses item strings made of id,num pairs separated by |; for example, 101,2|205,1 gives two
 * ItemData entries.
 */
using System.Collections.Generic;

/// <summary>
/// 道具串的解析
/// </summary>
public static class ItemDataUtil
{
    /// <summary>
    /// "id,num|id,num" 转成道具列表；空串得到空列表
    /// </summary>
    public static List<ItemData> ToItemList(string value)
    {
        List<ItemData> list = new List<ItemData>();
        if (string.IsNullOrEmpty(value))
        {
            return list;
        }
        string[] items = value.Split('|');
        for (int i = 0; i < items.Length; i++)
        {
            string[] args = items[i].Split(',');
            // Each pair needs two integers, so a missing number or non-digit text throws.
            list.Add(new ItemData(int.Parse(args[0]), int.Parse(args[1])));
        }
        return list;
    }
}
