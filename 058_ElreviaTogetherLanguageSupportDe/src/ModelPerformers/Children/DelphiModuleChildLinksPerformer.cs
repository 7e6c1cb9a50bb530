/*
 * Gathers a module's child links by running design-dependency detection and then association-link
 * search into one shared set, which is returned.
 */
using System.Collections;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Children;

using Elrevia.SCI;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Children
{	
	internal class DelphiModuleChildLinksPerformer : ClassChildLinksPerformer
	{	
		/// <see cref="ChildLinksPerformer.GetChildLinks(Entity,bool)"/>
		override protected System.Collections.ICollection GetChildLinks(Entity parent, bool onlyNew)
		{								
			// Null when the parent's source element is not a SciClass; it is passed on to
			// FindAssociationLinks as it is.
			SciClass sciClass = SciHelperAccess.SciHelper.FindSciElement(parent) as SciClass;
			Hashset	childLinks = new Hashset();
			// Filled by both searches but not returned; only childLinks leaves the method.
			LinksFan childAndDestLinks = new LinksFan();

			DetectDesignDependencies(parent, childLinks, childAndDestLinks, onlyNew);			
			FindAssociationLinks(parent, sciClass, childLinks, childAndDestLinks, onlyNew);			

			return childLinks;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public DelphiModuleChildLinksPerformer()
		{}
	}
}
