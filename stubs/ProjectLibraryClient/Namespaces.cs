// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers.
// Namespaces the program imports and takes no type from.
namespace ProjectLibrary
{
    internal static class NamespaceMarker
    {
    }
}

namespace ProjectLibraryClient.Localization
{
    internal static class NamespaceMarker
    {
    }
}
