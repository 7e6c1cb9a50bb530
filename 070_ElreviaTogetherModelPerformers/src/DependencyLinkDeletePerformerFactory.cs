/*
 * Deletes dependency links by deleting the code element that stores the link's properties; links
 * that SciUtils.IsAutoDependencyLink reports as automatic cannot be deleted.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class DependencyLinkDeletePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DependencyLinkDeletePerformer();
		}
	}

	public class DependencyLinkDeletePerformer: SciDeletePerformer
	{
		protected override bool DoCanDelete(Element objElement)
		{		
			return !SciUtils.IsAutoDependencyLink(objElement);
		}

		protected override bool DoDelete(Element objElement)
		{	
			bool result = false;
			// Repeats the DoCanDelete test so an automatic link is never deleted here.
			if(SciUtils.IsAutoDependencyLink(objElement)){
				return false;
			}		
			Elrevia.SCI.SciElement propertyStore = SciUtils.FindDependencyLinkPropertyStorage(objElement);
			// A missing or undeletable store, or a Delete call that throws, returns false.
			if(propertyStore != null && propertyStore.CanDelete()){
				try{
					propertyStore.Delete();
					result = true;
				}catch(Exception){}
			}
			return result;
		}
	}
}
