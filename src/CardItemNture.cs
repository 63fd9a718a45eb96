/// <summary>
/// 卡牌格子的显示方式：点击回调、缩放，以及各部分是否显示
/// </summary>
public class CardItemNture
{
    /// <summary>
    /// Handed to PartCardItem together with the flags below.
    /// </summary>
    public CardItemClick onClick;
    /// <summary>
    /// CardItemUtil.GetCardItem multiplies Vector3.one by this value, so 1 keeps the prefab size
    /// and 0.8 shrinks it to 80%.
    /// </summary>
    public float scale;
    public bool showLevel;      //等级
    public bool showStar;       //星级
    public bool showAttribute;  //属性和职业
    public bool showBattleMark; //已上阵标记
    public bool showTrainHp;    //远征血量
    public bool showRedPoint;   //红点
    public bool checkHave;      //没有拥有的卡牌显示为灰色（图鉴）
    public bool showConvoy;     //护送中标记

    /// <summary>
    /// Ten positional arguments, eight of them bool, so swapping two flags still compiles but
    /// changes which parts are shown.
    /// </summary>
    public CardItemNture(CardItemClick onClick, float scale, bool showLevel, bool showStar, bool showAttribute,
        bool showBattleMark, bool showTrainHp, bool showRedPoint, bool checkHave, bool showConvoy)
    {
        this.onClick = onClick;
        this.scale = scale;
        this.showLevel = showLevel;
        this.showStar = showStar;
        this.showAttribute = showAttribute;
        this.showBattleMark = showBattleMark;
        this.showTrainHp = showTrainHp;
        this.showRedPoint = showRedPoint;
        this.checkHave = checkHave;
        this.showConvoy = showConvoy;
    }
}
