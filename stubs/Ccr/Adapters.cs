// Stand-in for Microsoft's CCR library, written from the project's callers.
// Two of the project's files import these adapter namespaces without using anything from them;
// each namespace only needs to exist.
namespace Microsoft.Ccr.Adapters.Arbiter
{
    static class NamespacePlaceholder { }
}

namespace Microsoft.Ccr.Adapters.WinFX
{
    static class NamespacePlaceholder { }
}
