/*
 * Chains syntax nodes into a singly linked list; each Reference links the next, null ending the
 * chain.
 */
namespace Elrevia.CSharp {
using System.Resources;
using System.Reflection.Emit;

internal class Reference {
    internal Node Node;
    internal Reference Next;

    internal Reference(Node Node,Reference Next) {
        this.Node = Node;
        this.Next = Next;
    }
}
} // namespace Elrevia.CSharp
