// Stand-in for DOTween's DG.Tweening namespace: src/UiLoginAccountPanel.cs imports it and uses
// nothing from it, so it only has to exist.
namespace DG.Tweening
{
    public static class DOTweenNamespace
    {
    }
}
