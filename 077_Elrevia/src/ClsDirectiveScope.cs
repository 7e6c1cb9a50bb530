/*
 * Presents a namespace declaration node as a namespace declaration, a scope and a container. Its
 * child views are built fresh on each request from the node's Usings and Members lists: alias and
 * using directives, classes found in the file's model, and nested declarations. Nested
 * declarations are created with this object as their scope, and that link is what lets the private
 * Name walk ContainingScope up to the file to build a dotted namespace name. That dotted name is
 * used both to look up classes in the file and to find the namespace in the project. The
 * com.tormera members cast and forward to the explicit Elrevia members and wrap enumerations in
 * adapters. Paste writes a using directive's text at the start of the editor document.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// Adapts a C# namespace declaration to both modelling interfaces. The com.tormera members forward
/// to the Elrevia explicit implementations, and several of those throw NotSupportedException.
/// </summary>
internal class ClsDirectiveScope:
		NamedElementBase,
		Elrevia.SCI.SciNamespaceDeclaration,
		com.tormera.openapi.sci.SciNamespaceDeclaration
{
	internal ClsDirectiveScope(
	 	Elrevia.SCI.SciFile sciFile,
		Elrevia.SCI.SciScope scope,
		SyntaxNode node)
		: base(sciFile, scope, node)
	{
	}

	/// <summary>
	/// Looks up a declared type in the file by its full name. For class Widget in declaration Inner
	/// nested in Outer, the lookup key is Outer.Inner.Widget. A non-class element found under that
	/// name makes the cast throw, while null is passed back to the caller.
	/// </summary>
	SciClass FindDeclaredClass(SciFile file, SyntaxNode node)
	{
		string name = SyntaxText.FromNode(((DeclarationNode)node).Name);
		
		// Only the text after the last dot is kept; a name without a dot is used unchanged.
		int index = name.LastIndexOf('.');
		if (-1 != index)
		{
			name = name.Substring(index + 1);
		}

		string qualifiedName = Name + "." + name;
		return (SciClass)((ClsFile)file).FindElement(qualifiedName);	
	}

	/// <summary>
	/// Unlike the interface Name, which returns only this declaration's own text, this builds the
	/// qualified name. It walks outward until it reaches a SciFile and prepends each enclosing
	/// namespace declaration's name. Inner inside Outer gives Outer.Inner. Other scope kinds on the
	/// way are skipped.
	/// </summary>
	string Name
	{
		get
		{
            string result = AsNamespaceDeclaration.Name;
            for (SciScope scope = AsNamespaceDeclaration.ContainingScope;
                !(scope is SciFile);
                scope = ((SciObject)scope).ContainingScope)
            {
                SciNamespaceDeclaration nsdec = scope as SciNamespaceDeclaration;
                if (nsdec != null)
                {
                    result = nsdec.Name + "." + result;
                }
            }
            return result;
		}
	}

	SciNamespaceDeclaration AsNamespaceDeclaration
	{
		get
		{
			return this;
		}
	}

	SciScope AsScope
	{
		get
		{
			return this;
		}
	}

	SciContainer AsContainer
	{
		get
		{
			return this;
		}
	}

#region SciNamespaceDeclaration

	string com.tormera.openapi.sci.SciNamespaceDeclaration.getName()
	{
		return AsNamespaceDeclaration.Name;
	}

	string com.tormera.openapi.sci.SciNamespaceDeclaration.getQualifiedName()
	{
		return ((Elrevia.SCI.SciElement)this).QualifiedName;
	}

	bool com.tormera.openapi.sci.SciNamespaceDeclaration.canSetName(
		string name)
	{
		return AsNamespaceDeclaration.CanSetName(name);
	}

	void com.tormera.openapi.sci.SciNamespaceDeclaration.setName(
		string name)
	{
		AsNamespaceDeclaration.Name = name;
	}

	com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciNamespaceDeclaration.getNamespace()
	{
		// The namespace found must also implement the com.tormera interface, or this cast throws
		// InvalidCastException. A null lookup result stays null.
		return (com.tormera.openapi.sci.SciNamespace)AsNamespaceDeclaration.Namespace;
	}

	/// <summary>
	/// The adapter wraps the Classes list, which is rebuilt on each call.
	/// </summary>
	com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciNamespaceDeclaration.classes()
	{
		return new SciClassEnumerationAdapter(AsNamespaceDeclaration.Classes);
	}

#endregion

#region SciScope

	bool com.tormera.openapi.sci.SciScope.isDeleted()
	{
		return AsScope.IsDeleted;
	}

	com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
	{
		return new SciElementEnumerationAdapter(AsScope.DeclaredElements);
	}
	
	void com.tormera.openapi.sci.SciScope.visitReferences(
		com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, 
		com.tormera.openapi.sci.SciElement referencedElement)
  	{
	  	// The proxy wraps the com.tormera visitor and passes its ReferenceVisitor to the Elrevia
	  	// method, which throws NotSupportedException.
	  	ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsScope.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
	}
	
	void com.tormera.openapi.sci.SciScope.visitReferences(
		com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
  	{
	  	ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsScope.VisitReferences(proxy.ReferenceVisitor);
	}
	
	/// <summary>
	/// These visit overloads return without calling the visitor.
	/// </summary>
	void com.tormera.openapi.sci.SciScope.visitStatements(
		com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, 
		int statementKind)
	{
	}

	void com.tormera.openapi.sci.SciScope.visitStatements(
		com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
	{
	}

	void com.tormera.openapi.sci.SciScope.visitExpressions(
		com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, 
		int expressionKind)
	{
	}

	void com.tormera.openapi.sci.SciScope.visitExpressions(
		com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
	{
	}

#endregion

#region SciContainer

	/// <summary>
	/// Forwards to the Elrevia Paste, which calls CanPaste first.
	/// </summary>
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(
		com.tormera.openapi.sci.SciObject obj, 
		com.tormera.openapi.sci.SciObject anchor, 
		bool before)
	{
		return (com.tormera.openapi.sci.SciObject)AsContainer.Paste(
			(Elrevia.SCI.SciObject)obj, (Elrevia.SCI.SciObject)anchor, before);
	}

	bool com.tormera.openapi.sci.SciContainer.canPaste(
		com.tormera.openapi.sci.SciObject obj, 
		com.tormera.openapi.sci.SciObject anchor, 
		bool before)
	{
		return AsContainer.CanPaste((Elrevia.SCI.SciObject)obj, (Elrevia.SCI.SciObject)anchor, before);
	}

	com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
	{
		return new SciObjectEnumerationAdapter(AsContainer.Objects);
	}

#endregion

#region Elrevia.SCI.SciNamespaceDeclaration

	string Elrevia.SCI.SciNamespaceDeclaration.Name
	{
		get
		{
			// This is this declaration's own name as written, with no enclosing declarations
			// prepended.
			return SyntaxNode.ParseQualifiedName(((DeclarationNode)node).Name);
		}

		set
		{
			throw new NotSupportedException();
		}
	}

	bool Elrevia.SCI.SciNamespaceDeclaration.CanSetName(string identifier)
	{
		throw new NotSupportedException();
	}

	Elrevia.SCI.SciNamespace Elrevia.SCI.SciNamespaceDeclaration.Namespace
	{
		get
		{
			// Uses the private dotted Name, so a nested declaration resolves to its full namespace
			// rather than to its last segment.
			return ((Elrevia.SCI.SciObject)this).Project.FindNamespace(Name);
		}
	}

#endregion

	/// <summary>
	/// The classes declared directly in this declaration, as the file's model holds them.
	/// </summary>
	System.Collections.IEnumerable Elrevia.SCI.SciNamespaceDeclaration.Classes
	{
		get
		{
			// A new list is built on every read, in source order. If Members is null the list is
			// empty, and type members with no element in the file's model are left out.
			System.Collections.ArrayList classes = new System.Collections.ArrayList();
			NodeList members = ((ScopeDeclaration)node).Members;
			if (members != null)
			{
				foreach (SyntaxNode member in members)
				{
					if (member is TypeDeclaration)
					{
						SciClass found = FindDeclaredClass(SciFile, member);
						if (found != null)
							classes.Add(found);
					}
				}
			}
			return classes;
		}
	}

	/// <summary>
	/// The namespace declarations nested directly in this one.
	/// </summary>
	System.Collections.IEnumerable Elrevia.SCI.SciNamespaceDeclaration.NamespaceDeclarationList
	{
		get
		{
			// Each call creates new wrapper objects, with this declaration as their scope, so
			// their Name resolves through this one.
			System.Collections.ArrayList declarations = new System.Collections.ArrayList();
			NodeList members = ((ScopeDeclaration)node).Members;
			if (members != null)
			{
				foreach (SyntaxNode member in members)
				{
					if (member is NamespaceDeclaration)
						declarations.Add(new ClsDirectiveScope(SciFile, this, member));
				}
			}
			return declarations;
		}
	}

	/// <summary>
	/// The using and alias directives of this declaration, in their order.
	/// </summary>
	internal System.Collections.IEnumerable getDirectives()
	{
		// Only alias and plain using directives are wrapped; any other node in Usings is skipped.
		// An absent Usings list yields an empty result.
		System.Collections.ArrayList directives = new System.Collections.ArrayList();
		NodeList usings = ((ScopeDeclaration)node).Usings;
		if (usings != null)
		{
			foreach (SyntaxNode directive in usings)
			{
				if (directive is UsingAlias)
					directives.Add(new ClsAliasDirective(SciFile, this, (UsingAlias)directive));
				else if (directive is NamespaceReference)
					directives.Add(new ClsUsingDirective(SciFile, this, (NamespaceReference)directive));
			}
		}
		return directives;
	}

#region Elrevia.SCI.SciScope

	System.Collections.IEnumerable Elrevia.SCI.SciScope.DeclaredElements
	{
		get
		{
			// Only classes are reported as declared elements; directives and nested declarations
			// are not included.
			return AsNamespaceDeclaration.Classes;
		}
	}

	bool Elrevia.SCI.SciScope.IsDeleted
	{
		get
		{
			throw new NotSupportedException();
		}
	}

	void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		throw new NotSupportedException();
	}

	void Elrevia.SCI.SciScope.VisitReferences(
		Elrevia.SCI.SciReferenceVisitor vistior, 
		Elrevia.SCI.SciElement referencedElement)
	{
		throw new NotSupportedException();
	}

	void Elrevia.SCI.SciScope.VisitExpressions(
		Elrevia.SCI.SciExpressionVisitor visitor)
	{
		throw new NotSupportedException();
	}

	void Elrevia.SCI.SciScope.VisitExpressions(
		Elrevia.SCI.SciExpressionVisitor visitor, 
		int expressionKind)
	{
		throw new NotSupportedException();
	}

	void Elrevia.SCI.SciScope.VisitStatements(
		Elrevia.SCI.SciStatementVisitor visitor)
	{
		throw new NotSupportedException();
	}

	void Elrevia.SCI.SciScope.VisitStatements(
		Elrevia.SCI.SciStatementVisitor visitor, 
		int statementKind)
	{
		throw new NotSupportedException();
	}

#endregion

#region Elrevia.SCI.SciContainer

	/// <summary>
	/// Its directives, its classes and its nested declarations.
	/// </summary>
	System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects
	{
		get
		{
			System.Collections.ArrayList objects = new System.Collections.ArrayList();
			// Each source returns an ArrayList, so these ICollection casts hold. The order is
			// directives first, then classes, then nested declarations.
			objects.AddRange(new System.Collections.ArrayList((System.Collections.ICollection)getDirectives()));
			objects.AddRange(new System.Collections.ArrayList((System.Collections.ICollection)AsNamespaceDeclaration.Classes));
			objects.AddRange(new System.Collections.ArrayList((System.Collections.ICollection)AsNamespaceDeclaration.NamespaceDeclarationList));
			return objects;
		}
	}

	Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		// CanPaste runs before any edit, so whatever it throws leaves the document unchanged.
		if (AsContainer.CanPaste(obj, anchor, before))
		{
			return null;
		}

		EnvDTE.EditPoint editPoint = ClsFile.OpenTextDocument(((ClsFile)SciFile).GetProjectItem()).StartPoint.CreateEditPoint();
		// Offset 1 is the very start of the document in EnvDTE's one-based offsets, so the text
		// goes before everything else, whatever anchor and before are.
		editPoint.MoveToAbsoluteOffset(1);
		
		// obj must be a SciUsingDirective, or this cast throws InvalidCastException.
		editPoint.Insert(((SciUsingDirective)obj).GetText() + "\n");
		
		return null;
	}

	bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		throw new NotSupportedException();
	}

#endregion
}
