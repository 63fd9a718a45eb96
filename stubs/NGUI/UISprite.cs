// Stand-in for NGUI's UISprite: a widget showing a sprite named spriteName (there are no atlases here,
// so only the name is kept).
public class UISprite : UIBasicSprite
{
    string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
