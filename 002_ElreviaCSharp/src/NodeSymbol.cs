/*
 * Base for symbols that can point to a parse node and to a following symbol in a chain; both
 * default to null and subclasses override them.
 */
namespace Elrevia.CSharp
{
    /*
     * NodeSymbol
     */
    internal class NodeSymbol : Symbol
    {
        internal NodeSymbol(Kind kind, string name) : base(kind, name)
        {
        }

        internal virtual Node node
        {
            get { return (null); }
        }

        internal virtual NodeSymbol nextSymbol
        {
            get { return (null); }
        }
    }
}
