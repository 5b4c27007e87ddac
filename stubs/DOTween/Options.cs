// Small replacement for the DOTween tween library (its plugin options namespace, imported by the game but unused), for running the game without Unity.
namespace DG.Tweening.Plugins.Options
{
    internal static class OptionsPlaceholder
    {
    }
}
