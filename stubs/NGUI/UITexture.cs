// Stand-in for NGUI's UITexture: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    // Takes the texture's own size.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture == null) return;
        width = mTexture.width;
        height = mTexture.height;
    }
}
