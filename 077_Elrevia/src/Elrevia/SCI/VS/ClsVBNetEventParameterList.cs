/*
 * Gives a VB.NET event its parameter list, reading parameters from the owner's CodeFunction and
 * editing them through the language scanner.
 */
using EnvDTE;

namespace Elrevia.SCI.VS
{
#pragma warning disable 612

	public class ClsVBNetEventParameterList: ClsParameterList
	{
		internal ClsVBNetEventParameterList(ClsVBNetEvent owner): base(owner)
		{ }

		internal override CodeElements CodeParameters
		{
			get
			{
				return ((EnvDTE.CodeFunction)this.OwnerEvent().GetElementSite()).Parameters; 
			}
		}

		private ClsVBNetEvent OwnerEvent()
		{
			return (ClsVBNetEvent)this.Owner();
		}

		/// <summary>
		/// Refuses the paste and returns null when the parameter's GetElementSite check fails.
		/// Otherwise it adds a parameter with a safe name at the position, binds the pasted object
		/// to it, and refreshes the owner's qualified name.
		/// </summary>
		protected override ClsParameter paste(ClsParameter pastedParameter, object position)
		{
			if (!pastedParameter.GetElementSite())
				return null;

			string sfpn = getSafeParameterName();
			EnvDTE.CodeParameter nel = LanguageFactory.CreateScanner(((ClsObject)OwnerEvent()).AsObject().Language).AddParameter(OwnerEvent().GetElementSite(), sfpn, position);
			pastedParameter.AssociateWithOwner(Owner(), nel);
			OwnerEvent().RefreshQualifiedName();	
			return pastedParameter;
		}

		protected internal override string GetText()
		{
			string result = LanguageFactory.CreateScanner(base.OwnerProject().Language).SciParameterListGetText(OwnerEvent().GetElementSite());
			// A null scanner result is turned into an empty string.
			if (result == null)
				return string.Empty;

			return result;
		}

		protected internal override void SetText(string value)
		{
			ClsElement.ElementLocator ainfo = new ClsElement.ElementLocator(Owner());
			LanguageFactory.CreateScanner(base.OwnerProject().Language).SciParameterListSetText(OwnerEvent().GetElementSite(), value);
			// Parameter objects cached by the event are marked deleted so they are rebuilt from
			// the new text.
			OwnerEvent().GetPreviousQualifiedName();
			ainfo.doSetLastCodeElement();
		}
	}
}
