using System;

namespace Elrevia.CSharp
{
	// DestructorSymbol - represents a destructor in a class. Destructors
	// are implemented as Finalize methods by the compiler, so you can treat
	// destructors as methods in most cases.

	internal class DestructorSymbol: ExecutableSymbol {
		internal	Node		body;

		internal DestructorSymbol(Type typeContext) :
			base(Kind.Destructor, "Finalize", typeContext) {
			}

		// Virtual properties.

		internal override Node node {
			get {
				return body;
			}
		}
		public override string DocumentationIDString {
			get {
				// Destructors never take parameters, so the ID carries no parameter list.
				return "M:" + type.DocumentationIDString + ".Finalize";
			}
		}
	}
}
