/*
 * Base for named members. Every construction registers the object under its name in the given
 * scope, so scope must be non-null. The member's type and its linked declaration start null until
 * setType and setDefOrDecl are called. Subclasses such as functions and enumerators inherit this
 * registration.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[Guid("FED0BC35-3D84-4451-AEAB-1772BC9AABA5"), ClassInterface(ClassInterfaceType.None), ComVisible(true), JavaInterfaces("1;com/elrevia/cbuilder/parser/IMemberDecl;")]
	public class CPPMemberDecl : CPPPositionDecl, IMemberDecl
	{
		private ITypeDecl type;
		private IBaseDecl defDecl;

		[JavaFlags(0)]
		public CPPMemberDecl(IScope scope, System.String name,
			Token start, Token end, int flags, ICPPFile file)
			:base(scope, name, start, end, flags, file)
		{
			this.type = null;
			this.defDecl = null;
			scope.putMemberName(name, this);
		}

		[JavaFlags(0)]
		public CPPMemberDecl(IScope scope, System.String name,
			Token start, int flags, ICPPFile file)
			:base(scope, name, start, flags, file)
		{
			this.type = null;
			this.defDecl = null;
			scope.putMemberName(name, this);
		}

		public virtual ITypeDecl getType()
		{
			return this.type;
		}

		[JavaFlags(0)]
		public virtual void setType(ITypeDecl type)
		{
			this.type = type;
		}

		public virtual IBaseDecl getDefOrDecl()
		{
			return this.defDecl;
		}

		[JavaFlags(0)]
		public virtual void setDefOrDecl(IBaseDecl d)
		{
			this.defDecl = d;
		}
    }
}
