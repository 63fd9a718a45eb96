/*
 * Sends training camp requests. Fetching info goes out without the waiting indicator, while
 * setting battle cards shows it first and sends the id list as given.
 */
using System.Collections.Generic;

/// <summary>
/// 训练场（远征）请求
/// </summary>
public class UITrainingCampRequest
{
    /// <summary>
    /// 获取训练场信息
    /// </summary>
    public static void GetTrainInfo()
    {
        GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.GET_TRAIN_INFO);
    }

    /// <summary>
    /// 设置出战卡牌
    /// </summary>
    public static void SetBattleCards(List<long> cardIds)
    {
        UIWaiting.Show();
        UITrainingCampNetVo.SetBattleCardsCVo data = new UITrainingCampNetVo.SetBattleCardsCVo();
        data.cardIds = cardIds;
        GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.SET_BATTLE_CARDS, data);
    }
}
