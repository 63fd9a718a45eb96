/*
 * Shows one activity dungeon type on the entrance screen: its localized name and today's remaining
 * count from UICopyActivityDataMgr.
 */
using UnityEngine;

/// <summary>
/// 活动副本入口界面上的一扇门：副本类型的名字和今天的剩余次数
/// </summary>
public class UICopyActivityDoorItem
{
    public GameObject go { private set; get; }

    public FubenType fubenType { private set; get; }

    UILabel nameLabel;

    UILabel numLabel;

    public UICopyActivityDoorItem(GameObject mGo)
    {
        this.go = mGo;
        nameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Name");
        numLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
    }

    public void UpdateItem(FubenType type)
    {
        this.fubenType = type;
        // The name key is ui_copyActivity_type followed by the enum's integer value, so a type
        // with value 2 reads ui_copyActivity_type2.
        nameLabel.text = Language.text("ui_copyActivity_type" + (int)type);
        numLabel.text = Language.text("ui_copyActivity_num", PureSingleton<UICopyActivityDataMgr>.instance.GetCanFinishNum(type));
    }
}
