/*
 * Models a VB.NET event, backed by an EnvDTE CodeFunction, as a method-kind element. Renaming and
 * return-type edits follow the same order: create an ElementLocator before changing the code
 * model, make the language-specific edit, call the locator's _1, then refresh. The parameter list
 * is created on first use and cached. GetPreviousQualifiedName marks every cached parameter
 * deleted and drops the cache, and the parameter list calls it after its text is replaced. The
 * return type is exposed through a CodeTypeRefHolder whose text setter goes through
 * SetReturnTypeText, while its direct setter is null.
 */
using System;
using EnvDTE;
using Elrevia.SCI.Ext;



namespace Elrevia.SCI.VS
{
#pragma warning disable 612

	public class ClsVBNetEvent : ClsElement, SciMethod
	{
		private ClsVBNetEventParameterList parameterList = null;

		internal ClsVBNetEvent( IDependencyProject clsProject, CodeFunction codeElement ) : base( clsProject, (CodeElement) codeElement )
		{ }

		internal ClsVBNetEvent()
		{ }

		internal CodeFunction GetElementSite()
		{
			return (CodeFunction) ((ClsObject)this).GetCodeElement();
		}

		public override SciElementKind Kind
		{
			get
			{
				return SciElementKind.Method;
			}
		}

		/// <summary>
		/// Returns the name in NameCash.ExpectedEventName when there is one, otherwise the fixed
		/// fallback "Event1".
		/// </summary>
		internal string AsObject()
		{
			if (NameCash.ExpectedEventName != null)
				return NameCash.ExpectedEventName;

			return "Event1";
		}

		internal override void visitReferences( SciReferenceVisitor visitor, bool inDeclarationsOnly )
		{ }

		/// <summary>
		/// The implements updater is created before the rename so it is built against the old name.
		/// After SetName and the locator's _1, UpdateFiles applies the change to the other files.
		/// </summary>
		protected override void doSetName(string value)
		{
			VbImplementsList.ImplementsFileUpdater oa = VbImplementsList.ImplementsFileUpdater.Create(this, value);
			ElementLocator ainfo = new ElementLocator(this);
			LanguageFactory.CreateNameFormatter(((ClsObject)this).AsObject().Language).SetName((CodeElement)GetElementSite(), value); 		
			ainfo._1();
			oa.UpdateFiles();
		}

		public override SciProperties SciProperties
		{
			get
			{
				return new VBNetEventProperties(this);
			}
		}

		/// <summary>
		/// Finds the wrapper of the parent code element in the owning site. Passing false to
		/// FindSciElement is what this lookup depends on.
		/// </summary>
		internal override SciObject ParentSciObject
		{
			get
			{
				return ((ClsObject)this).GetElementSite().FindSciElement((CodeElement)GetElementSite().Parent, false);
			}
		}

		/// <summary>
		/// Once the parameter objects are marked deleted and the cache is cleared, the next
		/// ParameterList access builds a new list from the current code.
		/// </summary>
		internal void GetPreviousQualifiedName()
		{
			if (parameterList != null)
			{
				foreach (ClsParameter par in parameterList.AsParameterList().Parameters)
				{
					par.MarkDeleted();
				}
				parameterList = null;
			}
		}

		private SciMember AsMember()
		{
			return this;
		}

		#region Implementation of SciObject
		SciObject SciObject.Copy()
		{			
			return new MemberSnippet(this, (string)null);
		}
		#endregion

		#region Implementation of SciMember
		SciMemberDefinition SciMember.Definition
		{
			get
			{
				return null;
			}
		}
		
		string SciMember.Signature
		{
			get
			{
				return ((ClsObject)this).GetCodeElement().Name;
			}
		}

		SciClass SciMember.ContainingClass
		{
			get
			{
				// The cast throws InvalidCastException if the parent element is not a SciClass.
				SciClass result = (SciClass)this.ParentSciObject;
				return result;
			}
		}
 		#endregion

		#region Implementation of SciFunction
		SciType SciFunction.ReturnType
		{
			get
			{
				EnvDTE.CodeTypeRef celqt = this.GetElementSite().Type;
				return new CodeTypeRefHolder (
					((ClsObject)this).GetElementSite(), celqt, 
					this, this.GetReturnTypeSetter(),
					GetTypeTextFactory(), GetCanonicalTextGetter());
			}
			set { }
		}

		SciParameterList SciFunction.ParameterList
		{
			get
			{
				// Created lazily and then reused until GetPreviousQualifiedName clears it.
				if (parameterList == null)
					parameterList = new ClsVBNetEventParameterList(this);
				return parameterList;
			}
		}

		SciCodeBlock SciRoutine.Body
		{
			get
			{
				return null;
			}
			set { }
		}

		bool SciFunction.StateCorrect
		{
			get
			{
				return true;
			}
		}

		bool SciFunction.CanSetReturnType(SciType value)
		{ 	return false; }

		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{ 	return false; }
		#endregion

		private CodeTypeRefHolder.CodeTypeRefSetter GetReturnTypeSetter()
		{
			return null;
		}

		private CodeTypeRefHolder.CanonicalTextGetter GetCanonicalTextGetter()
		{
			return new CodeTypeRefHolder.CanonicalTextGetter(GetReturnTypeText);
		}

		private CodeTypeRefHolder.SciTypeTextFactory GetTypeTextFactory()
		{
			return new CodeTypeRefHolder.SciTypeTextFactory(SetReturnTypeText);
		}

		private string GetReturnTypeText()
		{
			return VbMethodEditor.GetReturnTypeText(GetElementSite());
		}

		/// <summary>
		/// Uses the scanner's event-specific setter, then the locator and FixElementChange, and
		/// returns the CodeTypeRef read again after the edit.
		/// </summary>
		private EnvDTE.CodeTypeRef SetReturnTypeText(string text)
		{
			ElementLocator ainfo = new ElementLocator(this);

			string fl = getCashedQualifiedName();
			LanguageFactory.CreateScanner(((ClsObject)this).AsObject().Language).SciMethodSetReturnTypeTextEvent(GetElementSite(), text); 

			ainfo._1();

			((ClsObject)this).GetElementSite().FixElementChange(this);		
			return GetElementSite().Type;
		}
	}
}
