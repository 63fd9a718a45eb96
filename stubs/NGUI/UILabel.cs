// Stand-in for NGUI's UILabel: a widget showing text. It keeps the text.
public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
