using System;

namespace Elrevia.CSharp
{
	// ConstructorSymbol - represents a constructor in a class or struct. The same
	// construct is used for static ("type") constructors.

	internal class ConstructorSymbol: ExecutableSymbol, ISymbolList {
		internal	ConstructorSymbol	next;
		internal	Node				initializer;
		internal	Node				body;

		internal ConstructorSymbol(Type typeContext) :
			base(Kind.Constructor, ".ctor", typeContext) {
			}

		// Virtual properties.

		internal override Node node {
			get {
				return body;
			}
		}

		internal override NodeSymbol nextSymbol {
			get {
				return next;
			}
		}

		Symbol ISymbolList.Next {
			get {
				return next;
			}
			set{
				// The list this symbol sits in holds only constructors, so assigning any other
				// symbol kind throws an invalid cast.
				next = (ConstructorSymbol)value;
			}
		}
		public override string DocumentationIDString {
			get {
				// Static constructors take the "#cctor" form and instance constructors "#ctor",
				// each followed by the parameter list.
				if (ContainsAccessFlag(Access.Static)) {
					return "M:" + type.DocumentationIDString + ".#cctor" + GenerateDocumentationParams();
				} else {
					return "M:" + type.DocumentationIDString + ".#ctor" + GenerateDocumentationParams();
				}
			}
		}

	}
}
