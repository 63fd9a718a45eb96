using UnityEngine;
/// <summary>
/// 战斗卡牌信息类
/// </summary>
public class TestSkillCardVo
{

    /// <summary>
    /// 对战卡牌配置Id
    /// </summary>
	public string cardName;

    /// <summary>
    /// 横坐标
    /// </summary>
	public int x;

    /// <summary>
    /// 纵坐标
    /// </summary>
	public int y;

    /// <summary>
    /// 朝向
    /// </summary>
	public int d;

    /// <summary>
    /// 别名
    /// </summary>
	public string alias = string.Empty;

    public static TestSkillCardVo CreateBattleCardVo(string mCardName, int mX, int mY, int mD, string mAlias)
    {
        return new TestSkillCardVo { cardName = mCardName, x = mX, y = mY, d = mD, alias = mAlias };
    }
}

/// <summary>
/// Unit placed in the skill effect test scene at grid cell x, y, facing d.
/// </summary>
public class TestSkillActor : MonoBehaviour
{
    /// <summary>
    /// 横坐标
    /// </summary>
    public int x;
    /// <summary>
    /// 纵坐标
    /// </summary>
    public int y;
    /// <summary>
    /// 朝向
    /// </summary>
    public int d;
    /// <summary>
    /// 动画事件
    /// </summary>
    public battle.HActorAnimator actorAnimator;

    protected Animator animator;

    /// <summary>
    /// 闪避
    /// </summary>
    public bool eva;

    /// <summary>
    /// 位置信息
    /// </summary>
    public Vector2 cell
    {
        get
        {
            return new Vector2(this.x, this.y);
        }
    }
    private void Start()
    {
        animator = this.GetComponentInChildren<Animator>();
        // The Animator is fetched first because HActorAnimator is initialised with it.
        actorAnimator = gameObject.AddComponent<battle.HActorAnimator>().Init(animator);
        // Transform.Find returns null when there is no child named "shadow", and this line then
        // throws.
        transform.Find("shadow").gameObject.SetActive(false);
        transform.localScale = Vector3.one;
        SetPositionChanged();
    }

    /// <summary>
    /// 刷新位置信息
    /// </summary>
    public virtual void SetPositionChanged()
    {
        // Cells are 1-based, so subtracting 0.5 centres the unit in its cell. For example, cell
        // (3, 4) maps to local (2.5, 0, 3.5).
        transform.localPosition = new Vector3(this.x - 0.5f, 0f, this.y - 0.5f);
        // Facing is counted in quarter turns about Y: d = 1 gives 90 degrees and d = 2 gives 180.
        transform.localRotation = Quaternion.Euler(new Vector3(0, this.d * 90, 0));
    }
}
