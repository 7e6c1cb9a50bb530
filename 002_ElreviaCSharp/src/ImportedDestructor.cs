using System;
using System.Reflection;

namespace Elrevia.CSharp
{
	// ImportedDestructor - a destructor that has been imported from a referenced
	// assembly. Such destructors have access (private or protected) and are members
	// of namespaces and types, but have no parameters and cannot be directly accessed.

	internal class ImportedDestructor: DestructorSymbol {
		internal	MethodInfo	destructor;

		// Constructor.

		internal ImportedDestructor(MethodInfo destructor, Assembly importedFrom, Type type):
			base(null) {

			this.importedFrom = importedFrom;
			this.destructor = destructor;

			access = Importer.InfoToAccess(destructor);

			// The type is passed in here because the base was built with a null type context.
			this.type = type;
			}
		}
}
