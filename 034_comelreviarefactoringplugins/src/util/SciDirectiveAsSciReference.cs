using System;
using com.ms.vjsharp.cor;
using vjslib = com.ms.vjsharp;
namespace com.elrevia.refactoring.plugins.util
{
	/// <summary>
	/// This class is meant to adapt an SciDirective as an SciReference
	/// used when registering sci elements to a refactoring context.
	/// </summary>
	[JavaInterfaces("1;com/elrevia/tg/sci/SciReference;")]
	public class SciDirectiveAsSciReference : com.elrevia.tg.sci.SciReference
	{
		/// <summary>
		/// The adapter holds no text of its own; all positional and file data below comes from this
		/// directive.
		/// </summary>
		private com.elrevia.tg.sci.SciDirective directive;
		/// <summary>
		/// The referenced element is whatever was passed to the constructor and is never changed
		/// afterwards, because setReferencedElement does nothing.
		/// </summary>
		private	com.elrevia.tg.sci.SciElement referencedElement;

		/// <summary>
		/// Neither argument is checked, so a null directive only fails later, when a delegating
		/// method is called.
		/// </summary>
		public SciDirectiveAsSciReference(com.elrevia.tg.sci.SciDirective dir, com.elrevia.tg.sci.SciElement refElt)
		{
			directive = dir;
			referencedElement = refElt;
		}

		public virtual com.elrevia.tg.sci.SciDirective getDirective()
		{
			return this.directive;
		}

		public virtual com.elrevia.tg.sci.SciElement getReferencedElement()
		{
			return this.referencedElement;
		}

		/// <summary>
		/// Sets the referenced element - the SciClass that the using declares -
		/// and updates the text that references it. </summary>
		/// <param name="element"> the new referenced element - should be a SciClass  </param>
		public virtual void setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
		}

		/// <summary>
		/// Determines if the referenced element can be set. </summary>
		/// <param name="element"> the element to test  </param>
		/// <returns> true if the text of the directive can be updated  </returns>
		public virtual bool canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			// Always false, so callers must not rely on retargeting a directive through this
			// adapter.
			return false;
		}

		/// <summary>
		/// Kind 2 is read as an alias directive and kind 1 as a using directive. Any other kind
		/// yields an empty string rather than null.
		/// </summary>
		public virtual string getReferenceText()
		{
			int directiveKind = directive.getKind();
			if (directiveKind == 2)
				return ((com.elrevia.tg.sci.SciAliasDirective) directive).getNamespaceOrTypeName();
			else if (directiveKind == 1)
				return ((com.elrevia.tg.sci.SciUsingDirective) directive).getNamespaceName();
			else
				return "";
		}

		/// <summary>
		/// Sets the source text of this object. No pretty-printing is done. </summary>
		/// <param name="text"> the new source text for this object  </param>
		public virtual void setReferenceText(string text)
		{
		}

		/// <summary>
		/// Determines if the text of the directive is read only and cannot be changed. </summary>
		/// <param name="text"> the text to test  </param>
		/// <returns> true if the text of the directive is read only  </returns>
		public virtual bool canSetReferenceText(string text)
		{
			// Always false, matching setReferenceText doing nothing, so the directive text is
			// treated as fixed.
			return false;
		}

		/// <summary>
		/// Return the structured tree that owns this element.
		/// The owner of an element is the C# AST that owns this element,
		/// if no owner the SciProject that owns the SciFile.
		/// </summary>
		/// <returns> the structured tree that owns this element  </returns>
		public virtual com.elrevia.tg.sci.SciObject getOwner()
		{
			// The owner is the directive's containing scope, the same value getContainingScope
			// returns.
			return directive.getContainingScope();
		}

		/// <summary>
		/// Return the string describing the language of the source of this element  </summary>
		/// <returns> the language identifier  </returns>
		public virtual string getLanguage()
		{
			return directive.getLanguage();
		}

		/// <summary>
		/// Get the file where this element is defined. </summary>
		/// <returns> the SciFile of this element  </returns>
		public virtual com.elrevia.tg.sci.SciFile getContainingFile()
		{
			return directive.getContainingFile();
		}

		/// <summary>
		/// Get the scope where this element is defined. </summary>
		/// <returns> the SciScope of this element  </returns>
		public virtual com.elrevia.tg.sci.SciScope getContainingScope()
		{
			return directive.getContainingScope();
		}

		/*
		* Get the text position of this element. </summary>
		* <returns> the SciTextPositions of this element </returns>
		*/
		public virtual com.elrevia.tg.sci.SciTextPositions getPositions()
		{
			return directive.getPositions();
		}

		/// <summary>
		/// Gets the source text of the element as a String. The returned source text of the element is
		/// not pretty-printed. </summary>
		/// <returns> the source text  </returns>
		public virtual string getText()
		{
			return directive.getText();
		}

		/// <summary>
		/// Determines if the source text of this element is read only.  A special editor is needed for
		///  source-code transformations. </summary>
		/// <returns> true if the source text of this element is not editable  </returns>
		public virtual bool isReadOnly()
		{
			return directive.isReadOnly();
		}

		/// <summary>
		/// Returns a detached (ie orphaned) copy - a clone - of this element.
		/// The copy will be an exact image copy of the object except
		/// that it will be orphaned from it's context and it's unique id will change.
		/// </summary>
		public virtual com.elrevia.tg.sci.SciObject copy()
		{
			// The copy is of the underlying directive, not of this adapter, so the result is not a
			// SciReference wrapper.
			return directive.copy();
		}

		/// <summary>
		/// Removes this element from its context and returns it. </summary>
		/// <returns> the cut SciObject  </returns>
		public virtual com.elrevia.tg.sci.SciObject cut()
		{
			// Cut and replace act on the directive itself even though canCut and canReplace report
			// false. Callers that check first will never reach them.
			return directive.cut();
		}

		public virtual bool canCut()
		{
			// Always false, so the structure-editing operations are reported as unavailable for a
			// directive seen as a reference.
			return false;
		}


		/// <summary>
		/// Deletes this element. </summary>
		public virtual void delete()
		{
		}

		public virtual bool canDelete()
		{
			return false;
		}

		/// <summary>
		/// Replaces this element with a new element in its context. The existing object is removed from
		/// the SSM structure.  To update the source, call the structure-given refactoring <see cref="refactorPrintSource"/>.
		/// </summary>
		/// <param name="newObject"> </param>
		/// <returns> the replaced object </returns>
		public virtual com.elrevia.tg.sci.SciObject replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return directive.replace(newObject);
		}

		public virtual bool canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return false;
		}

		/// <summary>
		/// User properties are not stored: set is ignored and get always returns null.
		/// </summary>
		public virtual void setUserProperty(object key, object value)
		{
		}

		public virtual object getUserProperty(object key)
		{
			return null;
		}

		/// <summary>
		/// Return the SciProject in which this SciObject resides.
		/// This is available from any SciObject regardless of whether
		/// it is inside a structure-plugin or not.
		/// </summary>
		public virtual com.elrevia.tg.sci.SciProject getProject()
		{
			return directive.getProject();
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// Run first so a Java-style clone check applies before the shallow .NET copy is made.
			vjslib.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			// Uses the Java-style object string instead of the directive's text.
			return vjslib.lang.ObjectImpl.jloToString(this);
		}
	}
}
