// Stand-in for NGUI's UILabel: a widget showing text. It keeps the text and font size.
public class UILabel : UIWidget
{
    string mText = "";
    int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }
}
