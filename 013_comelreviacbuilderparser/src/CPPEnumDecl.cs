/*
 * Represents an enum declaration as a scope that ORs 64 into the caller's flags, sets scope type 4
 * and registers its name as a type in the enclosing scope. Both constructors do this, and one also
 * takes an end token.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[Guid("298C9BA5-307E-4B8F-9109-80E8E9F0D7B8"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CPPEnumDecl: CPPScopeDecl
	{
		[JavaFlags(0)]
		public CPPEnumDecl(IScope scope, System.String name, Token start, Token end, int flags, ICPPFile file)
			:base(scope, name, start, end, flags | 64, file)
		{
			((CPPScopeDecl) this).setScopeType(4);
			scope.putTypeName(name, this);
        }
		
		[JavaFlags(0)]
		public CPPEnumDecl(IScope scope, System.String name, Token start, int flags, ICPPFile file)
			:base(scope, name, start, flags | 64, file)
		{
			((CPPScopeDecl) this).setScopeType(4);
			scope.putTypeName(name, this);
        }
    }
}
