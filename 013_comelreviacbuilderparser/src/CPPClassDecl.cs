/*
 * Represents a class declaration as a scope that records its base classes and answers type-name
 * lookups against itself and those bases. Construction registers the class name as a type in the
 * enclosing scope, and AddSuper attaches bases afterwards.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using java.io;
using java.lang;
using java.util;

namespace com.elrevia.cbuilder.parser
{
	[Guid("347BD540-AFBA-4ACC-9DA0-59D58C3B3695"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class CPPClassDecl: CPPScopeDecl
	{
		[JavaFlags(0)]
		public Vector superClasses;
		
		[JavaFlags(0)]
		public CPPClassDecl(IScope scope, System.String name, Token start, int flags, ICPPFile file)
			:base(scope, name, start, flags, file)
		{
			((CPPScopeDecl) this).setScopeType(2);
			scope.putTypeName(name, this);
        }
		
		public virtual void AddSuper(CPPClassDecl @base)
		{
            // A null base is ignored and leaves superClasses untouched.
            if (@base == null)
                return ;
            if (this.superClasses == null)
                this.superClasses = new Vector();
            this.superClasses.addElement(@base);
        }
		
		public virtual bool IsTypeName(System.String name)
		{
			if (this.isTypeNameInThisScope(name))
				return true;
			if (this.superClasses == null)
				return false;
            // Only direct bases are checked, each through its own scope, so a base's own bases are
            // not searched.
            for (int i = 0; i < this.superClasses.size(); i++)
            {
				if (((CPPScopeDecl) this.superClasses.elementAt(i)).isTypeNameInThisScope(name))
					return true;
            }
            return false;
        }
    }
}
