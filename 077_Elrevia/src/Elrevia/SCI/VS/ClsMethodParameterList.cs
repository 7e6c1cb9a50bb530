/*
 * Implements the parameter list of a method element. Parameters come from the method's code
 * function, and the list text is read and written by the scanner for the owning project's
 * language. Setting the text also drops the method's cached parameter list, so it is rebuilt from
 * the code model.
 */
using System;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	public class ClsMethodParameterList : ClsParameterList
	{
		internal ClsMethodParameterList(ClsMethod owner) : base(owner) { }

		internal override CodeElements CodeParameters
		{
			get
			{
				return getClsMethod().GetElementSite().Parameters;
			}
		}

		private ClsMethod getClsMethod()
		{
			return (ClsMethod) Owner();
		}

		protected override ClsParameter paste(ClsParameter pastedParameter, object position)
		{
			// Null is returned when the pasted parameter's GetElementSite is false. Otherwise a
			// code parameter named by getSafeParameterName is added at position, the pasted object
			// is bound to it, and the method's qualified name is refreshed.
			if (! pastedParameter.GetElementSite())
				return null;

			String name = getSafeParameterName();

			CodeParameter cp = LanguageFactory.CreateScanner(((ClsObject)getClsMethod()).AsObject().Language).AddParameter(getClsMethod().GetElementSite(), name, position);
			pastedParameter.AssociateWithOwner(Owner(), cp);
            getClsMethod().RefreshQualifiedName();
			return pastedParameter;
		}

		protected internal override string GetText()
		{
			String plist = LanguageFactory.CreateScanner(OwnerProject().Language).SciParameterListGetText(getClsMethod().GetElementSite());
			// An unreadable list reads as empty text, while customCanSetText refuses edits in that
			// same case.
			if (plist == null)
				return String.Empty;
			return plist;
		}

		protected internal override bool customCanSetText(String text)
		{
			String plist = LanguageFactory.CreateScanner(OwnerProject().Language).SciParameterListGetText(getClsMethod().GetElementSite());
			if (plist == null)
				return false;
			return true;
		}

		protected internal override void SetText(String value)
		{
			// The snapshot is taken before the rewrite so the last code element can be reset
			// afterwards. DeleteParameters marks the old parameter objects deleted.
			ClsElement.ElementLocator snapshot = new ClsElement.ElementLocator(Owner());
			LanguageFactory.CreateScanner(OwnerProject().Language).SciParameterListSetText(getClsMethod().GetElementSite(), value);
			getClsMethod().DeleteParameters();

			snapshot.doSetLastCodeElement();

			((ClsObject)getClsMethod()).GetElementSite().FixElementChange(getClsMethod());
		}

		protected internal override bool customCanPaste(SciObject obj, SciObject anchor, bool before)
		{
			// Pasting into a constructor is refused while its ModelBaseCall property is set.
			if ((getClsMethod().Kind == SciElementKind.Constructor) && (getClsMethod().SciProperties[SciProperty.ModelBaseCall]))
				return false;
			return true;
		}
	}
}
