/*
 * Two help traits reuse ManagedHelpTrait's keyword lookup, one fixed to the Delphi .NET
 * personality and one to the C# personality, and also act as per-personality
 * IOTAPersonalityHelpTrait objects. Their two interface methods forward to the internal help
 * service with that personality and throw with a localized message when it is unavailable.
 */
using System;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
    // Implements IManagedHelpTrait (merge module specific) and IOTAPersonalityHelpTrait (for QUAVABEX) 
    internal class PasDotNetHelpTrait : ManagedHelpTrait, IOTAPersonalityHelpTrait
	{
		public PasDotNetHelpTrait()
		{
			// Fixing Personality here scopes every inherited lookup and show call to Delphi .NET
			// help.
			Personality = OTAIDEPersonalities.sDelphiDotNetPersonality;
		}
		
		void IOTAPersonalityHelpTrait.ShowKeywordHelp(string keyword)
		{
			if  ( InternalHelp != null )
				InternalHelp.ShowKeywordHelp(keyword, Personality);
			else
				throw new Exception(String.Format(GlobalResources.GetString("strCouldNotShowHelp"), keyword));
		}
		
		bool IOTAPersonalityHelpTrait.UnderstandsKeyword(string keyword)
		{
			bool res=false;
			// A missing help service raises an exception instead of returning false.
			if  ( InternalHelp != null )
				res = InternalHelp.UnderstandsKeyword(keyword, Personality);
			else
				throw new Exception(String.Format(GlobalResources.GetString("strCouldNotShowHelp"), keyword));
			return res;
		}
	}

    // Implements IManagedHelpTrait (merge module specific) and IOTAPersonalityHelpTrait (for QUAVABEX) 
	internal class CsHelpTrait : ManagedHelpTrait, IOTAPersonalityHelpTrait
	{
		public CsHelpTrait()
		{
			// Same behavior as PasDotNetHelpTrait, scoped to C# help.
			Personality = OTAIDEPersonalities.sCSharpPersonality;
		}
		
		void IOTAPersonalityHelpTrait.ShowKeywordHelp(string keyword)
		{
			if  ( InternalHelp != null )
				InternalHelp.ShowKeywordHelp(keyword, Personality);
			else
				throw new Exception(String.Format(GlobalResources.GetString("strCouldNotShowHelp"), keyword));
		}
		
		bool IOTAPersonalityHelpTrait.UnderstandsKeyword(string keyword)
		{
			bool res=false;
			if  ( InternalHelp != null )
				res = InternalHelp.UnderstandsKeyword(keyword, Personality);
			else
				throw new Exception(String.Format(GlobalResources.GetString("strCouldNotShowHelp"), keyword));
			return res;
		}
	}
}
