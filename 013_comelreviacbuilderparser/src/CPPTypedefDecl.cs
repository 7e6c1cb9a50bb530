namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// typedef name for another type. It spans from the name token to the token that ends the
	/// declarator and keeps the aliased type.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class CPPTypedefDecl : CPPTypeDecl
	{
		private ITypeDecl aliasedType;

		public CPPTypedefDecl(IScope scope, Token start, Token end, string name, int flags, ITypeDecl aliasedType, ICPPFile file):base(scope, start, end, name, flags, file)
		{
			this.aliasedType = aliasedType;
			scope.putTypeName(name, this);
		}

		public virtual ITypeDecl getAliasedType()
		{
			return aliasedType;
		}
	}
}
