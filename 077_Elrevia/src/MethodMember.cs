/*
 * Models a property member that is handled as an indexed member with a parameter list, exposed as
 * a function. The return type goes through the base element site's Type, and the parameter list is
 * a MethodParameterList2 created on first use. The body always reads null and cannot be set. The
 * kind is Procedure for VB.NET and Method otherwise. Rename, cut and delete checks call the
 * language member copier, which returns null when it cannot read the parameter list. The
 * com.tormera methods forward to the native members, and the multi-change calls do nothing.
 */
using System;
using System.IO;
using Elrevia.SCI;
using Elrevia.SCI.VS;

using EnvDTE;

internal class MethodMember : ClsCompoundMember, Elrevia.SCI.SciFunction, Elrevia.SCI.SciRoutine, com.tormera.openapi.sci.SciOperation, com.tormera.openapi.sci.SciFunction, com.tormera.openapi.sci.SciRoutine
{
	/// <summary>
	/// Every VB.NET property counts. A C# property counts only when it is named "this" or ends in
	/// ".this", so "IFoo.this" gives true and "Item" gives false.
	/// </summary>
	internal static bool IsSpecialIndexer (CodeProperty codeProperty)
	{
		if (ClsUtil.getLanguage (codeProperty.Language).Equals ("vbnet"))
			return true;
			
		if (codeProperty.Name.Equals ("this"))
			return true;

		if (codeProperty.Name.EndsWith (".this"))
			return true;
			
		return false;
		
	}

	public override SciElementKind Kind
	{
		get
		{
			if (((ClsObject)this).AsObject ().Language.Equals ("vbnet"))
				return SciElementKind.Procedure;
			else
				return SciElementKind.Method;
		}
	}

	MethodParameterList2 parameters = null;

	internal MethodMember()
	{

	}

	internal MethodMember (IDependencyProject site, CodeElement element)
		: base (site, element)
	{

	}

	/// <summary>
	/// Deletion is refused, with a stored reason, when the copier cannot read the parameter list.
	/// </summary>
	internal override bool CanDelete ()
	{
		String param = LanguageFactory.CreateMemberCopier (((ClsObject)this).AsObject ().Language).SciParameterListGetText(base.AsObject);

		if (param == null)
		{
			this.whyLastCanReturnsFalse = "Illegal parameter list (may be syntax error in the parameter list).";
			return false;
		}

		return base.CanDelete ();
	}

	/// <summary>
	/// A reason from WhyPasteNotSupported is stored in whyLastCanReturnsFalse before cutting is
	/// refused.
	/// </summary>
	protected override bool CanCut ()
	{
		String whyNotCut = WhyPasteNotSupported ();

		if (whyNotCut != null)
		{
			this.whyLastCanReturnsFalse = whyNotCut;
			return false;
		}

		return base.CanCut ();
	}

	/// <summary>
	/// VB.NET and languages other than C# always give null. C# gives a reason only when the copier
	/// cannot read the parameter list.
	/// </summary>
	protected override String WhyPasteNotSupported ()
	{
		if ("vbnet".Equals (((ClsObject)this).AsObject ().Language))
			return null;
		if ("csharp".Equals (((ClsObject)this).AsObject ().Language))
		{
			String param = LanguageFactory.CreateMemberCopier (((ClsObject)this).AsObject ().Language).SciParameterListGetText(base.AsObject);

			if (param == null)
			{
				return "Illegal parameter list (may be syntax error in the parameter list).";
			}
		}

		return null;
	}

	/// <summary>
	/// In C#, "this" is allowed unless the element is read-only. Any other name must end in
	/// ".this", which is stripped, so "IFoo.Bar.this" becomes "IFoo.Bar". Every segment except the
	/// last must be a valid identifier and not a keyword, and the rest goes to the base check.
	/// </summary>
	public override bool CanSetName (String name)
	{
		if (((ClsObject)this).AsObject ().Language.Equals ("csharp"))
		{
			if (name.Equals ("this"))
				return !((ClsObject)this).AsObject ().ReadOnly;

			if (!name.EndsWith (".this"))
				return false;

			name = name.Substring (0, name.LastIndexOf ('.'));
		}

		bool result = true;
		String[] qname = name.Split ('.');
		for (int i = 0; i < qname.Length-1; i++)
		{
			if (!IsValidNamespaceName (qname[i]))
			{
				result = false;
				break;
			}
		}

		return result && base.CanSetName (name);
	}

	/// <summary>
	/// C# renames through the copier, with the locator built before the edit and applied after it.
	/// Other languages build the implements updater from the state before the rename, rename
	/// through the base, then update the files.
	/// </summary>
	protected override void doSetName (String value)
	{
		if ("csharp".Equals (((ClsObject)this).AsObject ().Language))
		{			
			ClsElement.ElementLocator sentry = new ClsElement.ElementLocator (this);

			LanguageFactory.CreateMemberCopier (((ClsObject)this).AsObject ().Language).SetName (base.AsObject, value);

			sentry.doSetLastCodeElement();
		}
		else
		{			
			VbImplementsList.ImplementsFileUpdater block = VbImplementsList.ImplementsFileUpdater.Create ((SciMember)this, value);
			base.doSetName (value);
			block.UpdateFiles ();
		}
	}

	private bool IsValidNamespaceName (String name)
	{
		if (!((ClsObject)this).GetElementSite ().IsValidID (name))
			return false;

		if (ClsUtil.IsKeyword (name, ((ClsObject)this).AsObject ().Language))
			return false;

		return true;
	}

	/// <summary>
	/// Hides the base method and returns nothing. It marks each cached parameter deleted and drops
	/// the list, so the next ParameterList read rebuilds it from code.
	/// </summary>
	internal new void GetElementSite ()
	{
		if (parameters != null)
		{
			foreach (ClsParameter param in parameters.AsParameterList ().Parameters)
				param.MarkDeleted ();

			parameters = null;
		}
	}

	private SciFunction function
	{
		get
		{
			return this;
		}
	}

	SciType SciFunction.ReturnType
	{
		get
		{
			return base.GetElementSite ().Type;
		}
		set
		{
			base.GetElementSite ().Type = value;
		}
	}

	SciParameterList SciFunction.ParameterList
	{
		get
		{
			if (parameters == null)
				parameters = new MethodParameterList2 (this);
			return parameters;
		}
	}

	SciCodeBlock SciRoutine.Body
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	bool SciFunction.StateCorrect
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Parameters are visited before the member's own references.
	/// </summary>
	internal override void visitReferences (SciReferenceVisitor visitor, bool inDeclarationsOnly)
	{
		SciParameterList plist = function.ParameterList;
		if (plist != null)
		{
			foreach (SciParameter parameter in plist.Parameters)
			{
				((SciElement)parameter).VisitReferences (visitor, inDeclarationsOnly);
			}
		}

		base.visitReferences (visitor, inDeclarationsOnly);
	}

	bool SciRoutine.CanSetBody (SciCodeBlock value)
	{
		return false;
	}

	bool SciFunction.CanSetReturnType (SciType value)
	{
		return false;
	}

	com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciFunction.getReturnType ()
	{
		return (com.tormera.openapi.sci.SciType)this.function.ReturnType;
	}

	void com.tormera.openapi.sci.SciFunction.setReturnType (com.tormera.openapi.sci.SciType type)
	{
		this.function.ReturnType = (SciType)type;
	}

	bool com.tormera.openapi.sci.SciFunction.canSetReturnType (com.tormera.openapi.sci.SciType type)
	{
		return this.function.CanSetReturnType ((SciType)type);
	}

	com.tormera.openapi.sci.SciParameterList com.tormera.openapi.sci.SciFunction.getParameterList ()
	{
		return (com.tormera.openapi.sci.SciParameterList)this.function.ParameterList;
	}

	com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciRoutine.getBody ()
	{
		return (com.tormera.openapi.sci.SciCodeBlock)((SciRoutine)this.function).Body;
	}

	void com.tormera.openapi.sci.SciRoutine.setBody (com.tormera.openapi.sci.SciCodeBlock body)
	{
		((SciRoutine)this.function).Body = (SciCodeBlock)body;
	}

	bool com.tormera.openapi.sci.SciRoutine.canSetBody (com.tormera.openapi.sci.SciCodeBlock body)
	{
		return ((SciRoutine)this.function).CanSetBody ((SciCodeBlock)body);
	}

	com.tormera.openapi.sci.SciThrowList com.tormera.openapi.sci.SciFunction.getThrowList ()
	{
		return null;
	}

	void com.tormera.openapi.sci.SciFunction.startMultiChange ()
	{
	}

	void com.tormera.openapi.sci.SciFunction.finishMultiChange ()
	{
	}

	bool com.tormera.openapi.sci.SciFunction.isMultiChangeStarted ()
	{
		return false;
	}

	bool com.tormera.openapi.sci.SciFunction.isStateCorrect ()
	{
		return this.function.StateCorrect;
	}
}
