/*
 * Implements the parameter list of a delegate element. Parameters are read from the delegate's
 * code model, and the list text is read and written by a signature writer chosen for the owner's
 * language. Pasting a parameter is refused by returning null.
 */
using System;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	public class ClsDelegateParameterList : ClsParameterList
	{
		internal ClsDelegateParameterList(ClsDelegate owner) : base(owner) { }

		internal override CodeElements CodeParameters
		{
			get
			{
				return getClsDelegate().GetElementSite().Parameters;
			}
		}

		private ClsDelegate getClsDelegate()
		{
			return (ClsDelegate) Owner();
		}

		protected override ClsParameter paste(ClsParameter pastedParameter, object position)
		{
			return null;
		}

		protected internal override String GetText()
		{
			return LanguageFactory.CreateSignatureWriter(((ClsObject)Owner()).AsObject().Language).GetParameterlistText((CodeDelegate)((ClsObject)Owner()).GetCodeElement());
		}

		protected internal override void SetText(String value)
		{
			LanguageFactory.CreateSignatureWriter(((ClsObject)Owner()).AsObject().Language).SetParameterlistText((CodeDelegate)((ClsObject)Owner()).GetCodeElement(), value);
			// The element site is notified through FixElementChange only after the new text has
			// been written to the delegate.
			this.getClsDelegate().CodeParent();

			((ClsObject)getClsDelegate()).GetElementSite().FixElementChange(getClsDelegate());
		}
	}
}
