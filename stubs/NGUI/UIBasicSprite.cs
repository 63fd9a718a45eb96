// Stand-in for NGUI's UIBasicSprite: the base of UISprite and UITexture, with the fill amount.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    // Part of the image shown by a filled sprite, 0..1.
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
