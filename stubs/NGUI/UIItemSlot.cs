// Stand-in for NGUI's inventory example UIItemSlot: a slot showing the item it observes (icon sprite,
// name label, background tinted by quality) and updating when that item changes. A click swaps the
// slot's item with the item held by the pointer.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
    public UISprite icon;
    public UIWidget background;
    public UILabel label;

    // The item picked up by a click and not yet put down.
    static InvGameItem mDraggedItem;

    InvGameItem mItem;
    bool mShown;
    string mText = "";

    // The item this slot shows.
    protected abstract InvGameItem observedItem { get; }

    // Puts item into the slot and returns the item that was there.
    protected abstract InvGameItem Replace(InvGameItem item);

    void Start()
    {
        if (label != null) mText = label.text;
    }

    void OnClick()
    {
        if (mDraggedItem != null)
        {
            mDraggedItem = Replace(mDraggedItem);
        }
        else if (observedItem != null)
        {
            mDraggedItem = Replace(null);
        }
    }

    void Update()
    {
        InvGameItem i = observedItem;
        if (mShown && mItem == i) return;
        mShown = true;
        mItem = i;
        InvBaseItem bi = (i != null) ? i.baseItem : null;

        if (icon != null)
        {
            icon.spriteName = (bi != null) ? bi.iconName : null;
            icon.enabled = bi != null;
        }
        if (label != null)
        {
            label.text = (i != null) ? i.name : mText;
        }
        if (background != null)
        {
            background.color = (i != null) ? i.color : Color.white;
        }
    }
}
