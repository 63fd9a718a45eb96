/// <summary>
/// Message payload that pairs an equipment slot with a card.
/// </summary>
public class ChangeEquipMessage
{
    public EEquipSlot equipSlot;
    public CardVo Card;
}
