/*
 * A declaration that is also a scope. It keeps an ordered list of child declarations and two name
 * tables, one for types and one for members, and answers lookups against this scope only. The
 * parent link forms a chain that ends at a scope whose parent is null, which counts as global.
 * getFullScopeName and indent walk that chain, and ToString uses them to print the tables and
 * every child with nesting.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("B7DA2C1E-C831-41D8-8B6F-61987EE4BBE6"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/parser/IScope;com/elrevia/cbuilder/parser/ITypeDecl;")]
	public class CPPScopeDecl : CPPTypeDecl, IScope, ITypeDecl
	{
		/// <summary>
		/// Child declarations in insertion order; duplicates are kept and getDeclaration reads them
		/// by index.
		/// </summary>
		private java.util.List declarations;
		/// <summary>
		/// Access bits kept apart from the declaration flags; they are stored and returned
		/// unchanged.
		/// </summary>
		private int accessflags = 0;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public IScope parentScope;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int type;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.HashMap typeTable;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.HashMap memberTable;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPScopeDecl(IScope scope, string name, Token start, Token end, int flags, ICPPFile file):base(scope, start, end, name, flags, file)
		{
			typeTable = new java.util.HashMap();
			memberTable = new java.util.HashMap();
			declarations = new java.util.ArrayList();
			// A null scope makes this declaration global as far as isGlobalScope and
			// getFullScopeName are concerned.
			setParentScope(scope);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPScopeDecl(IScope scope, string name, Token start, int flags, ICPPFile file):base(scope, start, name, flags, file)
		{
			typeTable = new java.util.HashMap();
			memberTable = new java.util.HashMap();
			declarations = new java.util.ArrayList();
			setParentScope(scope);
		}
		
		public virtual void addDeclaration(IBaseDecl decl)
		{
			declarations.add(decl);
		}

		public virtual int getDeclarationCount()
		{
			return declarations.size();
		}

		public virtual int getDeclarationCount(int kind)
		{
			// Counts children whose flags share at least one bit with kind. For example, kind
			// 0b101 counts a child whose flags are 0b100, and a kind of 0 always gives 0.
			int num = 0;
			for (int i = 0; i < declarations.size(); i++)
			{
				if ((((IBaseDecl) declarations.get(i)).getFlags() & kind) != 0)
				{
					num++;
				}
			}
			return num;
		}

		public virtual IBaseDecl getDeclaration(int index)
		{
			return (IBaseDecl) declarations.get(index);
		}
		
		// IScope
		public virtual int getScopeType()
		{
			return type;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void setScopeType(int type)
		{
			this.type = type;
		}

		public virtual bool isClassScope()
		{
			int num;
			if (getScopeType() == 2)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			return num != 0;
		}

		public virtual bool isGlobalScope()
		{
			int num;
			if (parentScope != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return num != 0;
		}

		public virtual IScope getParentScope()
		{
			return parentScope;
		}

		private void setParentScope(IScope parent)
		{
			parentScope = parent;
		}
		
		public virtual void putTypeName(System.String name, ITypeDecl decl)
		{
			if (typeTable != null)
			{
				typeTable.put(name, decl);
			}
		}

		public virtual bool isTypeNameInThisScope(System.String name)
		{
			// Primitive type names count as present in every scope without any table entry; other
			// names are looked up in this scope only, never in the parent.
			if (CPPBaseParser.isPrimitiveType(name))
			{
				return true;
			}
			int num;
			if (typeTable != null && typeTable.get(name) != null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			return num != 0;
		}

		public virtual void putMemberName(System.String name, IMemberDecl decl)
		{
			if (memberTable != null)
			{
				memberTable.put(name, decl);
			}
		}

		public virtual bool isMemberNameInThisScope(System.String name)
		{
			int num;
			if (memberTable != null && memberTable.get(name) != null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			return num != 0;
		}

		public virtual IMemberDecl getMemberNamed(System.String name)
		{
			// Gives null when the name is not in the table.
			return (memberTable == null ? null : (IMemberDecl) memberTable.get(name));
		}

		public virtual IScope getInnerScopeNamed(System.String name, int scopeType)
		{
			// Inner scopes are found through the type table, not the member table; the entry must
			// implement IScope, and a scopeType of 0 matches any type.
			object obj = (typeTable == null ? null : typeTable.get(name));
			if (obj is IScope)
			{
				IScope scope = (IScope) obj;
				if (scopeType == 0 || scope.getScopeType() == scopeType)
				{
					return scope;
				}
			}
			return null;
		}

		public override void updateName(System.String name)
		{
			base.updateName(name);
		}

		public override System.String getFullScopeName()
		{
			// The global scope contributes "", so every name built here starts with "::". Trace:
			// namespace N under the global scope gives "::N", and class C inside N gives "::N::C".
			if (parentScope == null)
			{
				return "";
			}
			java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer();
			stringbuffer.append(parentScope.getFullScopeName());
			stringbuffer.append("::");
			stringbuffer.append(getName());
			return stringbuffer.ToString();
		}
		
		public static System.String indent(IScope scope, int add)
		{
			java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer();
			IScope scope1;
			// Adds two spaces for each ancestor and two more for each unit of add. Trace: a scope
			// with two ancestors and add 1 gives six spaces. add counts down to zero, so it should
			// be zero or more.
			for (scope1 = scope.getParentScope(); scope1 != null; scope1 = scope1.getParentScope())
			{
				stringbuffer.append("  ");
			}

			while (add-- != 0)
			{
				stringbuffer.append("  ");
			}
			return stringbuffer.ToString();
		}
		
		public virtual System.String indent(int add)
		{
			return indent(this, add);
		}

		public override System.String ToString()
		{
			java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer();
			stringbuffer.append(indent(0));
			stringbuffer.append("// ");
			stringbuffer.append(getFullScopeName());
			stringbuffer.append(' ');
			stringbuffer.append(getFlagStrings());
			stringbuffer.append(' ');
			stringbuffer.append(getPos());
			stringbuffer.append(ParseUtils.lineSeparator);
			stringbuffer.append(indent(0));
			stringbuffer.append(ScopeConstants.SCOPE_DESC[getScopeType()]);
			stringbuffer.append(' ');
			stringbuffer.append(getName());
			stringbuffer.append(" {");
			if (typeTable != null && typeTable.size() > 0)
			{
				stringbuffer.append(ParseUtils.lineSeparator);
				stringbuffer.append(indent(1));
				stringbuffer.append("// TYPES [");
				stringbuffer.append(typeTable.size());
				stringbuffer.append("]: ");
				// Prints the keys of the table; putTypeName stores names as keys, so these usually
				// go through the string branch. HashMap iteration order is not fixed.
				java.util.Iterator iterator = typeTable.keySet().iterator();
				while (iterator.hasNext())
				{
					object obj = iterator.next();
					stringbuffer.append('[');
					if (obj is IBaseDecl)
					{
						stringbuffer.append(((IBaseDecl) obj).getName());
					}
					else
					{
						stringbuffer.append(com.ms.vjsharp.lang.ObjectImpl.toString(obj));
					}
					stringbuffer.append(']');
				}
			}
			if (memberTable != null && memberTable.size() > 0)
			{
				stringbuffer.append(ParseUtils.lineSeparator);
				stringbuffer.append(indent(1));
				stringbuffer.append("// MEMBERS [");
				stringbuffer.append(memberTable.size());
				stringbuffer.append("]: ");
				java.util.Iterator iterator1 = memberTable.keySet().iterator();
				while (iterator1.hasNext())
				{
					object obj1 = iterator1.next();
					stringbuffer.append('[');
					if (obj1 is IBaseDecl)
					{
						stringbuffer.append(((IBaseDecl) obj1).getName());
					}
					else
					{
						stringbuffer.append(com.ms.vjsharp.lang.ObjectImpl.toString(obj1));
					}
					stringbuffer.append(']');
				}
			}
			if (declarations.size() > 0)
			{
				for (int i = 0; i < declarations.size(); i++)
				{
					stringbuffer.append(ParseUtils.lineSeparator);
					IBaseDecl ibasedecl = getDeclaration(i);
					// Only non-scope children get the extra indent here, because a scope child's
					// own ToString starts with indent(0) computed from its own depth.
					if (!(ibasedecl is IScope))
					{
						stringbuffer.append(indent(1));
					}
					stringbuffer.append(com.ms.vjsharp.lang.ObjectImpl.toString(ibasedecl));
				}

			}
			stringbuffer.append(ParseUtils.lineSeparator);
			stringbuffer.append(indent(0));
			stringbuffer.append('}');
			return stringbuffer.ToString();
		}

		public override void setFlags(int flags)
		{
			base.setFlags(flags);
		}
		public override int getFlags()
		{
			return base.getFlags();
		}
		public override bool hasFlag(int flag)
		{
			// True only when every bit of flag is set. Trace: flag 0b11 against flags 0b01 gives
			// false, and a flag of 0 always gives true.
			return ((getFlags() & flag) == flag);
		}
		
		public virtual int getAccessFlags()
		{
			return accessflags;
		}
		public virtual void setAccessFlags(int flags)
		{
			accessflags = flags;
		}
	}
}
