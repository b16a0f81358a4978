// Stand-in for DOTween's DG namespace: HeroCard imports it and calls nothing, so the namespace only has to exist.
namespace DG
{
    internal static class NamespaceHolder { }
}
