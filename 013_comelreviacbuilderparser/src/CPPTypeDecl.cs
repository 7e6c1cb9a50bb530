namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// Base of the declarations that name a type. The subclasses register themselves in their
	/// scope's type table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ITypeDecl;")]
	public class CPPTypeDecl : CPPPositionDecl, ITypeDecl
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPTypeDecl(IScope scope, Token start, Token end, string name, int flags, ICPPFile file):base(scope, name, start, end, flags, file)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPTypeDecl(IScope scope, Token start, string name, int flags, ICPPFile file):base(scope, name, start, flags, file)
		{
		}
	}
}
