/*
 * Represents an enumerator as a member declaration with 256 ORed into its flags.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[Guid("04C44C75-64EE-4BAD-A11D-B45D8DDA1B50"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CPPEnumMemberDecl: CPPMemberDecl
	{
		[JavaFlags(0)]
		public CPPEnumMemberDecl(IScope scope, System.String name, Token start, Token end, int flags, ICPPFile file)
			:base(scope, name, start, end, flags | 256, file)
		{
			// The base constructor has already registered the name in the enum's own scope, and
			// this also registers it one scope up, so the enum scope must have a parent.
			scope.getParentScope().putMemberName(name, this);
        }
		
		[JavaFlags(0)]
		public CPPEnumMemberDecl(IScope scope, System.String name, Token start, int flags, ICPPFile file)
			:base(scope, name, start, flags | 256, file)
		{
			scope.getParentScope().putMemberName(name, this);
        }
    }
}
