using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
    internal static class NodeTypeUtil
    {
        /// <summary>
        /// nodeName like Base_TestClass_A1.Color -> returns Color
        /// </summary>
        internal static string GetSimpleName(Node n) {
			if (n == null)
				return null;
			switch(n.kind) {
			case Node.Kind.Dot:
				return GetSimpleName(((BinaryOp)(n)).right);
			case Node.Kind.Unresolved:
				return ((Unresolved)(n)).name;
			case Node.Kind.Error:
				return "<error>";
#if SCI_OTHER_VERSION_NAMES
			case Node.Kind.Unresolved:
#endif
				return n.symbol.Name;
			default:
				return string.Empty;
			}
        }
    }
}
