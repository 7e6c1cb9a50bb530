/*
 * Resolves help keywords for designer components and shows them through the IDE's internal help
 * service, scoped by the Personality string that subclasses set. Both Show methods walk a
 * component's type up through its base types, asking UnderstandsKeyword about each candidate
 * keyword and stopping at the first one accepted.
 */
using System;
using System.ComponentModel;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	// Implements IManagedHelpTrait (for use with Split Interop Form merge module)
	internal class ManagedHelpTrait : IManagedHelpTrait
	{
		private IOTAHelpServices helpService;
		private IInternalHelpServices internalHelp;

		public IOTAHelpServices HelpService 
        {
			get
			{
				// Resolved once and then cached; if the IDE returns null, the lookup is retried on
				// the next access.
				if(helpService == null)
					helpService = (IOTAHelpServices)ElreviaIDE.GetService(typeof(IOTAHelpServices));
				return helpService;
			}
		}

        public IInternalHelpServices InternalHelp
        {
            get
            {
                // Cast from HelpService on each access, so it stays null until the help service is
                // available.
                if  ( HelpService != null )
			        internalHelp = (IInternalHelpServices)HelpService;
				return internalHelp;
            }
		}
		
        // Shows help for a component property, returns false if not available
		bool IManagedHelpTrait.ShowPropertyHelp(Component AComponent, string PMEName)
		{
            bool res=false;
            if (InternalHelp == null)
			    throw new Exception(GlobalResources.GetString("strCouldNotShowHelp2"));

			string Keyword = "";
			Type KeywordType=AComponent.GetType();
			while(KeywordType != null) {
				// Candidates take the form Namespace.Type.Member, so a Text property on a class
				// derived from System.Windows.Forms.Button tries the derived type first, then
				// System.Windows.Forms.Button.Text, and so on up the chain.
				Keyword = KeywordType.FullName+"."+PMEName;
				if(InternalHelp.UnderstandsKeyword(Keyword, Personality)) {
					break;
				}
				KeywordType = KeywordType.BaseType;
			}
            
			if(Keyword.Length > 0) {
				InternalHelp.ShowKeywordHelp(Keyword, Personality);
				res = true;
			}
			return res;
		}
		
		// Tries to get the type's unit attribute
		internal bool FindUnitAttribute(object[] Attributes, ref String Value)
		{
			for(int i=0; i<Attributes.Length; i++){
				// Takes the first TUnitNameAttribute's unit name and leaves Value unchanged when
				// none is present.
				if(Attributes[i] is Elrevia.Delphi.TUnitNameAttribute){
					Value = ((Elrevia.Delphi.TUnitNameAttribute)Attributes[i]).UnitName;
					return true;
				}
			}
			return false;
		}

        // Shows help for a component's class, returns false if not available		
		bool	IManagedHelpTrait.ShowClassHelp(Component AComponent)
		{
			bool res=false;
			if  ( InternalHelp != null ){
				Type KeywordType=AComponent.GetType();
					
				string Keyword = "";

				// For each type three forms are tried in order: unit.Type when a unit attribute
				// exists, then the full name, then the bare type name.
				while(KeywordType != null){
				
					// try with unit.class
					Object[] Attributes = KeywordType.GetCustomAttributes(true);
					String UnitName="";
					if  ( FindUnitAttribute(Attributes, ref UnitName) ){
						Keyword = UnitName+"."+KeywordType.Name;
						if(InternalHelp.UnderstandsKeyword(Keyword, Personality)){
							break;
						}
					}

					// try with namespace.class
					Keyword = KeywordType.FullName;
					if(InternalHelp.UnderstandsKeyword(Keyword, Personality)){
						break;
					}
					// and finally just class
					Keyword = KeywordType.Name;
					if(InternalHelp.UnderstandsKeyword(Keyword, Personality)){
						break;
					}
					KeywordType = KeywordType.BaseType;
				}

				if(Keyword.Length > 0) {
					InternalHelp.ShowKeywordHelp(Keyword, Personality);
					res = true;
				}
			}
			return res;
		}

		/// <summary>
		/// Empty here; PasDotNetHelpTrait and CsHelpTrait assign it in their constructors.
		/// </summary>
		protected String Personality="";
	}
}
