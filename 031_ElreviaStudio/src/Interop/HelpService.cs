/*
 * Implements the designer IHelpService by routing keyword and URL requests to the IDE's
 * IOTAHelpServices, fetched anew on each call, while the context-attribute methods do nothing.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
    public class HelpService : IHelpService
    {
        /// <summary>
        /// Context attributes are ignored, so nothing is tracked for later keyword lookups.
        /// </summary>
        void IHelpService.AddContextAttribute(string name, string value, HelpKeywordType keywordType)
        {
            
        }

        void IHelpService.ClearContextAttributes()
        {
            
        }

        IHelpService IHelpService.CreateLocalContext(HelpContextType contextType)
        {
            // No local contexts are supported; callers receive null.
            return null;
        }

        void IHelpService.RemoveContextAttribute(string name, string value)
        {
            
        }

        void IHelpService.RemoveLocalContext(IHelpService localContext)
        {
            
        }

        void IHelpService.ShowHelpFromKeyword(string helpKeyword)
        {
			IOTAHelpServices help = (IOTAHelpServices)(ElreviaIDE.GetService(typeof(IOTAHelpServices)));
			if(help != null){
				bool foundMerge = false;

				// Use the current personality's help trait first
				IInternalHelpServices internalHelp = help as IInternalHelpServices;
				if(internalHelp != null){
			        // The active personality's help trait gets the keyword first; the general
			        // ShowKeywordHelp runs only when there is no IInternalHelpServices or no such
			        // trait.
			        IOTAPersonalityHelpTrait dummyHelp = help.GetPersonalityHelpTrait(internalHelp.GetPersonality());
					if  ( dummyHelp != null ) {
						dummyHelp.ShowKeywordHelp(helpKeyword);
						foundMerge = true;
					}
				}
				
				// Not found in merge - try in standard help
				if  ( !foundMerge )
					help.ShowKeywordHelp(helpKeyword);
			}			
        }

        void IHelpService.ShowHelpFromUrl(string helpUrl)
        {
			// Nothing happens if the help service is not registered.
			IOTAHelpServices help = (IOTAHelpServices)(ElreviaIDE.GetService(typeof(IOTAHelpServices)));
			if(help != null)
				help.ShowTopicHelp(helpUrl);
        }
    }
}
