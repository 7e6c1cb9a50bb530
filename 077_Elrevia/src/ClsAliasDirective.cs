/*
 * Presents a using-alias syntax node as a directive and as a reference, through both interface
 * families at once. The alias name and its target are read from the node text with
 * ParseQualifiedName on every call, and nothing is cached. ReferencedElement resolves the target
 * by searching the current project and then its dependencies. The com.tormera methods cast their
 * arguments and results and forward to the explicit Elrevia members through AsReference,
 * AsDirective and AsAliasDirective, so they throw wherever those members throw. doDelete removes
 * the directive's text from the editor document.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// Adapts a C# using alias to both modelling interfaces. The alias name and the referenced target
/// are read from the UsingAlias node. Setters and the remaining Elrevia reference members throw
/// NotSupportedException.
/// </summary>
internal class ClsAliasDirective:
		NamedElementBase,
		Elrevia.SCI.SciAliasDirective, Elrevia.SCI.SciReference,
		com.tormera.openapi.sci.SciAliasDirective
{
	internal ClsAliasDirective(
		Elrevia.SCI.SciFile sciFile,
		Elrevia.SCI.SciScope scope,
		UsingAlias node)
		: base(sciFile, scope, node)
	{
	}

#region Elrevia.SCI.SciDirective

	SciDirectiveKind Elrevia.SCI.SciDirective.Kind
	{
		get
		{
			return SciDirectiveKind.Alias;
		}
	}
#endregion

#region Elrevia.SCI.SciAliasDirective
	
	string Elrevia.SCI.SciAliasDirective.Name
	{
		get
		{
			return SyntaxNode.ParseQualifiedName(((UsingAlias)node).Alias);
		}
		set
		{
			throw new NotSupportedException();
		}
	}
	
	bool Elrevia.SCI.SciAliasDirective.CanSetName(string identifier)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// The name the alias stands for, as written; the alias is itself the reference to it.
	/// </summary>
	string Elrevia.SCI.SciAliasDirective.NamespaceOrTypeName
	{
		get
		{
			return SyntaxNode.ParseQualifiedName(((UsingAlias)node).Target);
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	bool Elrevia.SCI.SciAliasDirective.CanSetNamespaceOrTypeName(string newNamespaceOrTypeName)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Returns this same object viewed as a reference, so the reference shares the directive's node
	/// and project.
	/// </summary>
	SciReference Elrevia.SCI.SciAliasDirective.GetReference()
	{
		return AsReference;
	}
	
#endregion
#region Elrevia.SCI.SciReference
	
	SciElement Elrevia.SCI.SciReference.ReferencedElement
	{
		get
		{
			// The target is parsed again on each get, so every read repeats the whole search
			// below.
			string name = SyntaxNode.ParseQualifiedName(((UsingAlias)node).Target);
			// A namespace is preferred over a class: if both exist under the same qualified name,
			// the namespace is returned.
			SciElement referencedElement = Project.FindNamespace(name);
			if (referencedElement == null)
			{
				referencedElement = Project.FindClass(name);
			}
			if (referencedElement == null)
			{
				// Dependencies are tried in the order GetDependencies yields them, each checking
				// namespace before class, and the first match ends the loop; if no project
				// matches, null is returned.
				foreach (SciProject dependency in
						 SciModelAccess.Model.GetDependencies(Project))
				{
					referencedElement = dependency.FindNamespace(name);
					if (referencedElement == null)
					{
						referencedElement = dependency.FindClass(name);
					}
					if (referencedElement != null)
					{
						break;
					}
				}
			}

			return referencedElement;
		}
		set
		{
			throw new NotSupportedException();
		}
	}
	
	bool Elrevia.SCI.SciReference.CanSetReferencedElement(SciElement element)
	{
		throw new NotSupportedException();
	}
	
	string Elrevia.SCI.SciReference.ReferenceText
	{
		get
		{
			throw new NotSupportedException();
		}
		set
		{
			throw new NotSupportedException();
		}
	}
	
	bool Elrevia.SCI.SciReference.CanSetReferenceText(string text)
	{
		throw new NotSupportedException();
	}
	
	SciObject Elrevia.SCI.SciReference.Owner
	{
		get
		{
			throw new NotSupportedException();
		}
	}
#endregion

	/// <summary>
	/// Explicit interface members can only be reached through an interface-typed reference, so
	/// these properties let the class call its own explicit implementations.
	/// </summary>
	SciReference AsReference
	{
		get
		{
			return this;
		}
	}

	SciDirective AsDirective
	{
		get
		{
			return this;
		}
	}

	SciAliasDirective AsAliasDirective
	{
		get
		{
			return this;
		}
	}

	protected internal override void doDelete()
	{
		EnvDTE.TextDocument document= ClsFile.OpenTextDocument(((ClsFile)SciFile).GetProjectItem());
		EnvDTE.EditPoint startPoint = document.StartPoint.CreateEditPoint();
		// EnvDTE absolute offsets start at 1, so both node positions are shifted by one; a node
		// spanning positions 0 to 20 becomes offsets 1 to 21.
		startPoint.MoveToAbsoluteOffset(node.StartPosition+1);

		EnvDTE.EditPoint endPoint = document.StartPoint.CreateEditPoint();
		endPoint.MoveToAbsoluteOffset(node.EndPosition+1);
		
		// Replacing the span with an empty string deletes it.
		startPoint.ReplaceText((object)endPoint, string.Empty, 0);
	}

#region SciDirective

	int com.tormera.openapi.sci.SciDirective.getKind()
	{
		// Exposed to com.tormera callers as the numeric SciDirectiveKind value.
		return (int)AsDirective.Kind;
	}

#endregion

#region SciReference

	com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
	{
		// A null result stays null; an element that does not also implement the com.tormera
		// interface makes this cast throw InvalidCastException.
		return (com.tormera.openapi.sci.SciElement)AsReference.ReferencedElement;
	}

	void com.tormera.openapi.sci.SciReference.setReferencedElement(
		com.tormera.openapi.sci.SciElement element)
	{
		// Forwards to the Elrevia setter, which throws NotSupportedException, so this call throws
		// as well.
		AsReference.ReferencedElement = (SciElement)element;
	}

	bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(
		com.tormera.openapi.sci.SciElement element)
	{
		return AsReference.CanSetReferencedElement((SciElement)element);
	}

	string com.tormera.openapi.sci.SciReference.getReferenceText()
	{
		return AsReference.ReferenceText;
	}

	void com.tormera.openapi.sci.SciReference.setReferenceText(
		string text)
	{
		AsReference.ReferenceText = text;
	}

	bool com.tormera.openapi.sci.SciReference.canSetReferenceText(
		string text)
	{
		return AsReference.CanSetReferenceText(text);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
	{
		return (com.tormera.openapi.sci.SciObject)AsReference.Owner;
	}

#endregion

#region SciAliasDirective

	string com.tormera.openapi.sci.SciAliasDirective.getName()
	{
		// Returns only the alias identifier, parsed from the node.
		return AsAliasDirective.Name;
	}

	void com.tormera.openapi.sci.SciAliasDirective.setName(
		string name)
	{
		AsAliasDirective.Name = name;
	}

	bool com.tormera.openapi.sci.SciAliasDirective.canSetName(
		string name)
	{
		return AsAliasDirective.CanSetName(name);
	}

#endregion

}
