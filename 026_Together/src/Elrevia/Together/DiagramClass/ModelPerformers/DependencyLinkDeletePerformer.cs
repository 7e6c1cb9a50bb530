using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelPerformers;

namespace Elrevia.Together.DiagramClass.ModelPerformers {

	/**
	 * Factory class of <CODE>DesignDependencyLinkDeletePerformer</CODE>.
	 */
	public class DesignDependencyLinkDeletePerformerFactory : PerformerFactory {
		//
		// Implements abstract methods
		//

		/**
		 * Create an <CODE>DesignDependencyLinkDeletePerformer</CODE> object.
		 * @override
		 * @return Performer
		 */
		public Performer createPerformer() {
			return new DependencyLinkDeletePerformer();
		}
	}

	/**
	 * Performer for deleting a DesignDependencyLink.
	 */
	public class DependencyLinkDeletePerformer : DMDeletePerformer {
		//
		// Overriden operations from DMDeletePerformer
		//

		/**
		 * Determine whether it is possible to delete the element. 
		 * @param objElement the element to delete
		 * @return <CODE>true</CODE> if deletion is possible
		 */
		protected override bool DoCanDelete(Element objElement) {
			// Automatic dependency links can never be deleted by the user.
			return !SciUtils.IsAutoDependencyLink(objElement);
		}

		protected override bool DoDelete(Element objElement)
		{
			bool retVal = false;
			// The test is repeated here, so a direct call cannot remove an automatic link.
			if (!SciUtils.IsAutoDependencyLink(objElement)) {
				retVal = base.DoDelete(objElement); 
			}
			return retVal;
		}


	}
}
