/*
 * Loads the world parameter table and pushes each row into WorldRule by reflection. The row id
 * names a public static field, and the value text is converted to that field's type and written
 * into it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// WorldCfg 每行是 id/value，按 id 找 WorldRule 的同名静态字段并赋值（列表用逗号分隔）
/// </summary>
public class WroldCfgHelper : BaseCfgHelper<WroldCfgHelper, WorldCfg>
{
    public override void AnalysisConfig(string key)
    {
        // Runs first because the loop below reads the rows left in cfgList.
        base.AnalysisConfig(key);
        for (int i = 0; i < cfgList.Count; i++)
        {
            WorldCfg cfg = cfgList[i];
            FieldInfo field = typeof(WorldRule).GetField(cfg.id, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                // Rows whose id matches no field are skipped without error.
                continue;
            }
            field.SetValue(null, ParseValue(field.FieldType, cfg.value));
        }
    }

    static object ParseValue(Type type, string value)
    {
        if (type == typeof(int))
        {
            return int.Parse(value);
        }
        if (type == typeof(List<int>))
        {
            List<int> list = new List<int>();
            // E.g. "9,12,18,21" gives four items and a new list [9,12,18,21], which replaces the
            // default list object; an empty value makes int.Parse throw.
            string[] items = value.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                list.Add(int.Parse(items[i]));
            }
            return list;
        }
        return value;
    }
}
