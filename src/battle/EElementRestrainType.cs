namespace battle
{
    /// <summary>
    /// 属性克制（伤害结果 DamageVo.restrainType，数值由服务器给出）
    /// </summary>
    public enum EElementRestrainType
    {
        None = 0, //无克制
    }
}
