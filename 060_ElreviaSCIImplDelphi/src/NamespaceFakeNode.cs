/*
 * Abstract Namespace-kind node that subclasses fill with their child nodes, their dotted name and
 * that name's parsed parts.
 */
using System.Collections;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi {
    internal abstract class NamespaceFakeNode : Node 
    {
		public NamespaceFakeNode() : base(Node.Kind.Namespace)
		{
		}

        public abstract ArrayList GetChilds();
        public abstract string GetName();
        public abstract System.Collections.Generic.List<Elrevia.Delphi.Unresolved> GetNameParts();
	}
}
