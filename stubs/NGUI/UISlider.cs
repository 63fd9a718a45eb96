// Stand-in for NGUI's UISlider: a progress bar the player can drag; it keeps its value the same way.
public class UISlider : UIProgressBar
{
}
