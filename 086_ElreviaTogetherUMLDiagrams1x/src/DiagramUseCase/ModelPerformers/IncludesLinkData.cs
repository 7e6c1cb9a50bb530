/*
 * Describes the includes link kind, passing the same text as both base constructor arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers
{
	public class IncludesLinkData : LinkMetaData
	{
		public IncludesLinkData() 
            : base("Includes Link", "Includes Link")
        {
	    
		}
	}
}
