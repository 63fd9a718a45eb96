/*
 * Holds a card's AI script as text and turns it into groups of EAIType commands on demand.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 卡牌 AI 配置：ai 为指令组，组间用 | 分隔，组内用逗号分隔（EAIType 的名字或数值）
/// </summary>
public class CardAICfg : ICfg
{
    public int id;
    /// <summary>
    /// 所属卡牌
    /// </summary>
    public int cardId;
    public string ai;

    /// <summary>
    /// 每次都重新解析，返回新的列表（调用方会从中移除已执行的项）
    /// </summary>
    public List<List<EAIType>> GetAiList()
    {
        List<List<EAIType>> list = new List<List<EAIType>>();
        if (string.IsNullOrEmpty(ai))
        {
            return list;
        }
        string[] groups = ai.Split('|');
        for (int i = 0; i < groups.Length; i++)
        {
            List<EAIType> group = new List<EAIType>();
            string[] items = groups[i].Split(',');
            for (int j = 0; j < items.Length; j++)
            {
                // Example: "1,4|0" yields [[Move, UseAttackSkill], [Idle]]. Enum.Parse throws on
                // an unknown name or on an empty item, so a trailing | or comma in the config
                // makes the whole call fail.
                group.Add((EAIType)Enum.Parse(typeof(EAIType), items[j].Trim()));
            }
            list.Add(group);
        }
        return list;
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
