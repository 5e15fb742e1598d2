// Stands in for Prism (not served here): the BRARAVEL files import these namespaces but use none of their types,
// so each holds only an internal marker that makes the namespace exist in the assembly.
namespace Prism.Events
{
    internal static class NamespaceMarker { }
}

namespace Prism.Ioc
{
    internal static class NamespaceMarker { }
}
