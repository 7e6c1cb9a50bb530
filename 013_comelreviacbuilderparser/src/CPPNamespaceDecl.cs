/*
 * Represents a namespace as a scope with scope type 1. The constructor that takes a scope
 * registers the name as a type in the enclosing scope. The one without a scope builds the root,
 * which createGlobalScope names "::" with no file and a freshly created token. An alias, when set,
 * is added to the display name.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using java.util;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("C17D2122-CD20-48EE-9B80-8B8E3C9E0051")]
	public class CPPNamespaceDecl: CPPScopeDecl
	{
		private System.String alias;
		private java.util.List usingNamespaces;
		
		[JavaFlags(0)]
		public CPPNamespaceDecl(IScope scope, System.String name, Token start, ICPPFile file)
			:base(scope, name, start, 512, file)
		{
			this.alias = null;
			this.usingNamespaces = null;
			((CPPScopeDecl) this).setScopeType(1);
			scope.putTypeName(name, this);
		}
		
		[JavaFlags(4)]
		public CPPNamespaceDecl(System.String name, Token start, ICPPFile file)
			:base(null, name, start, 1073742336, file)
		{
			this.alias = null;
			this.usingNamespaces = null;
			((CPPScopeDecl) this).setScopeType(1);
		}
		
		[JavaFlags(0)]
		public virtual void  setAlias(System.String alias)
		{
			this.alias = alias;
		}
		
		public virtual System.String getAlias()
		{
			return this.alias;
		}
		
		public override System.String getDisplayName()
		{
			// With alias s, the result is the base display name followed by " (s)"; without an
			// alias it is just the base display name.
			if (this.alias != null)
			{
				java.lang.StringBuffer buf = new java.lang.StringBuffer();
				buf.append(base.getDisplayName());
				buf.append(" (");
				buf.append(this.alias);
				buf.append(')');
				return buf.ToString();
			}
			else
				return base.getDisplayName();
		}
		
		[JavaFlags(8)]
		public static IScope createGlobalScope()
		{
			Token start = com.elrevia.cbuilder.parser.BaseParser.createToken();
			return new CPPNamespaceDecl("::", start, null);
		}
	}
}
