// Stand-in for Sirenix Odin Inspector: the game only imports Sirenix.OdinInspector, so the namespace only has to exist.
namespace Sirenix.OdinInspector
{
    internal static class NamespaceHolder { }
}
