/*
 * Presents a plain using directive node as a directive and as a reference, through both interface
 * families. ReferencedElement parses the node's Qualifier and searches the current project and
 * then its dependencies for a namespace or class of that name. The com.tormera methods cast their
 * arguments and results and forward to the explicit Elrevia members through AsReference and
 * AsDirective. doDelete removes the directive's text span from the editor document.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;


/// <summary>
/// Adapts a C# using directive to both modelling interfaces. Only Kind, ReferencedElement and
/// deletion are backed; the other Elrevia members throw NotSupportedException.
/// </summary>
internal class ClsUsingDirective:
		NamedElementBase,
		Elrevia.SCI.SciUsingDirective,
		com.tormera.openapi.sci.SciUsingDirective
{
	internal ClsUsingDirective(
		Elrevia.SCI.SciFile sciFile,
		Elrevia.SCI.SciScope scope,
		NamespaceReference node)
		: base(sciFile, scope, node)
	{
	}	

#region Elrevia.SCI.SciDirective

	SciDirectiveKind Elrevia.SCI.SciDirective.Kind
	{
		get
		{
			return SciDirectiveKind.Using;
		}
	}

#endregion

#region Elrevia.SCI.SciReference

	SciElement Elrevia.SCI.SciReference.ReferencedElement
	{
		get
		{
			// The qualifier is parsed again on every read; no result is cached.
			string name = SyntaxNode.ParseQualifiedName(((NamespaceReference)node).Qualifier);
			// In each project a namespace is tried before a class of the same name.
			SciElement referencedElement = Project.FindNamespace(name);
			if (referencedElement == null)
			{
				referencedElement = Project.FindClass(name);
			}
			if (referencedElement == null)
			{
				// The first dependency that matches wins; if none matches, the result is null.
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

	bool Elrevia.SCI.SciReference.CanSetReferencedElement(
		SciElement element)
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

	bool Elrevia.SCI.SciReference.CanSetReferenceText(
		string text)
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
	/// Gives access to this class's explicit interface implementations, which cannot be called
	/// without an interface-typed reference.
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

	protected internal override void doDelete()
	{
		EnvDTE.TextDocument document = ClsFile.OpenTextDocument(((ClsFile)SciFile).GetProjectItem());
		EnvDTE.EditPoint startPoint = document.StartPoint.CreateEditPoint();
		// Node positions are shifted by one because EnvDTE absolute offsets start at 1.
		startPoint.MoveToAbsoluteOffset(node.StartPosition+1);

		EnvDTE.EditPoint endPoint = document.StartPoint.CreateEditPoint();
		endPoint.MoveToAbsoluteOffset(node.EndPosition+1);
		
		// Replacing the span from start to end with an empty string deletes the directive's text.
		startPoint.ReplaceText((object)endPoint, string.Empty, 0);
	}

#region SciDirective

	int com.tormera.openapi.sci.SciDirective.getKind()
	{
		// Callers of the com.tormera interface receive the numeric SciDirectiveKind value.
		return (int)AsDirective.Kind;
	}

#endregion

#region SciReference

	com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
	{
		// A null element passes through; an element lacking the com.tormera interface makes this
		// cast throw InvalidCastException.
		return (com.tormera.openapi.sci.SciElement)AsReference.ReferencedElement;
	}

	void com.tormera.openapi.sci.SciReference.setReferencedElement(
		com.tormera.openapi.sci.SciElement element)
	{
		// The Elrevia setter throws NotSupportedException, so this call throws too.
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
}
