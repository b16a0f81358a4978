// Stand-in for the EZObjectPools plug-in: the game only imports its namespace, so it only has to exist.
namespace EZObjectPools
{
    internal static class NamespaceHolder { }
}
