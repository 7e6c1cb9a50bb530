/*
 * Represents a function-pointer type declaration: 8388608 is ORed into the caller's flags and the
 * name is registered as a type in the enclosing scope, while ToString returns the base class text
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;
using java.lang;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[Guid("3FD92844-62AA-4EF4-B585-4B0B3173F6D3"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CPPFuncPtrDecl: CPPTypeDecl
	{
		public CPPFuncPtrDecl(IScope scope, Token start, Token end, System.String name, int flags, ICPPFile file)
			:base(scope, start, end, name, flags | 8388608, file)
		{
			scope.putTypeName(name, this);
        }

		public override System.String ToString()
		{
			java.lang.StringBuffer b = new java.lang.StringBuffer(base.ToString());
			return b.ToString();
		}
	}
}
