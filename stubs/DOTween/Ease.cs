// Replacement of DG.Tweening (DOTween): the namespace and its easing names; the tweens come with the UI issue.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
    }
}
