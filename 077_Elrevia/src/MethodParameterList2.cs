/*
 * Parameter list for MethodMember. It reads parameters from the property's getter, or from its
 * setter if that fails, and edits them through the language member copier. SetText rewrites the
 * text, finds the property code element again, rebinds the member, reloads the file and notifies
 * the project. A paste adds a code parameter with a generated name and binds the pasted wrapper to
 * it.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;

using EnvDTE;

internal class MethodParameterList2 : ClsParameterList
{
	internal MethodParameterList2 (MethodMember elem) 
		: base (elem)
	{

	}

	private MethodMember Procedure
	{
		get
		{
			return (MethodMember)this.Owner ();
		}
	}

	/// <summary>
	/// The getter is tried first and the setter second. If both throw, the result is null, which
	/// the base class treats as an empty list.
	/// </summary>
	internal override CodeElements CodeParameters
	{
		get
		{
			try
			{
				return this.Procedure.GetterFunction.Parameters;
			}
			catch {}
			try
			{
				return this.Procedure.SetterFunction.Parameters;
			}
			catch {}
			return null;
		}
	}

	/// <summary>
	/// Refused when the current list cannot be read. C# members and VB.NET functions (owners
	/// without the Procedure property) also need non-blank text.
	/// </summary>
	protected internal override bool customCanSetText (String text)
	{
		String param = LanguageFactory.CreateMemberCopier (((ClsObject)this.Procedure).AsObject ().Language).SciParameterListGetText(((ClsCompoundMember)this.Procedure).AsObject);

		if (param == null)
			return false;

		if (((ClsObject)this.Owner ()).AsObject ().Language.Equals ("csharp") ||
			(((ClsObject)this.Owner ()).AsObject ().Language.Equals ("vbnet") && !this.Owner ().SciProperties[SciProperty.Procedure])) // is vb function
		{
			if (text.Trim ().Length == 0)
				return false;
		}

		return true;
	}

	/// <summary>
	/// An unreadable list reads as an empty string.
	/// </summary>
	protected internal override String GetText ()
	{
		String param = LanguageFactory.CreateMemberCopier (((ClsObject)this.Procedure).AsObject ().Language).SciParameterListGetText(((ClsCompoundMember)this.Procedure).AsObject);

		if (param == null)
			return String.Empty;
		else
			return param;
	}

	protected internal override void SetText (String value)
	{
		String elementQualifiedName = ((ClsElement)this.Procedure).SavePreviousQualifiedName ().QualifiedName;
		// The project item is read before the copier changes the text.
		ProjectItem projectItem = ((ClsObject)this.Owner ()).GetCodeElement ().ProjectItem;

		TextPoint partOfParametersEditPoint = LanguageFactory.CreateMemberCopier (((ClsObject)this.Procedure).AsObject ().Language).SciParameterListSetText(((ClsCompoundMember)this.Procedure).AsObject, value);

		// Edits are suppressed only while the property element is looked up, and the finally block
		// resumes them even if the lookup throws.
		EditSuppression.Suppress ();

		CodeProperty property;

		try
		{
			if (((ClsObject)this.Owner ()).AsObject ().Language.Equals ("vbnet"))
			{
				// For VB.NET the edit point is moved forward by the length of "property" before
				// the element at that point is found.
				EditPoint start = partOfParametersEditPoint.CreateEditPoint ();
				start.CharRight ("property".Length);
				partOfParametersEditPoint = start;

				CodeElement element = PropertyModifierEditor2.ParameterListEditor.FindElementAt (projectItem.FileCodeModel.CodeElements, partOfParametersEditPoint);
				property = (CodeProperty)element;
			}
			else
				property = (CodeProperty)projectItem.FileCodeModel.CodeElementFromPoint (partOfParametersEditPoint, vsCMElement.vsCMElementProperty);
		}
		finally
		{
			EditSuppression.Resume ();
		}

		// Drops and marks deleted the cached parameter wrappers before rebinding, so the list is
		// rebuilt from the new code.
		this.Procedure.GetElementSite ();
		this.Procedure.adjustFor ((CodeElement)property);
		this.Procedure.RefreshQualifiedName ();

		// The containing file is reloaded before the project is told of the change.
		ClsFile file = (ClsFile)((ClsObject)this.Procedure).AsObject ().ContainingFile;
		file.ReloadElements (false);

		((ClsObject)this.Procedure).GetElementSite ().FixElementChange (this.Procedure);
	}

	protected override ClsParameter paste (ClsParameter pastedParameter, Object position)
	{

		// Here GetElementSite on the pasted parameter gives a flag; when it is false the paste
		// returns null.
		if (!pastedParameter.GetElementSite ())
			return null;

		// Despite the variable's name, this holds the generated parameter name passed to the
		// copier.
		String initialValue = getSafeParameterName ();
				
		CodeParameter parm = LanguageFactory.CreateMemberCopier (((ClsObject)this.Procedure).AsObject ().Language).AddParameter (((ClsCompoundMember)this.Procedure).AsObject, initialValue, position);

		pastedParameter.AssociateWithOwner (this.Owner (), parm);
		this.Procedure.RefreshQualifiedName ();
		return pastedParameter;
	}
}
