/*
 * Wraps a reflected constructor from a referenced assembly as a ConstructorSymbol with its access
 * flags and a method type.
 */
using System;
using System.Reflection;

namespace Elrevia.CSharp
{
	// ImportedConstructor - represents a constructor that has been imported
	// from a referenced assembly.

	internal class ImportedConstructor: ConstructorSymbol {
		internal	ConstructorInfo	constructor;

		// Constructor.

		internal ImportedConstructor(ConstructorInfo constructor,
										Assembly importedFrom):
			base(null) {

			this.importedFrom = importedFrom;
			this.constructor = constructor;

			access = Importer.InfoToAccess(constructor);

			MethodType mt = new MethodType(this, null, null);

			// Only when a scope bit is set does the method type get a void return and parameters
			// converted from the reflected ones.
			if ((access & Access.ScopeMask) != 0) {
				mt.returnType = CSharpTypes.Void;
				ParameterInfo[] parms = constructor.GetParameters();
				mt.parms = Importer.ParameterInfosToFormalParams(parms,
					constructor.CallingConvention == CallingConventions.VarArgs);
				}
			}
		}
}
