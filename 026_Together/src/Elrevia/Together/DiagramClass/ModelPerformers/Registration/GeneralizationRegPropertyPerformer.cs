/*
 * Gives the base performer the source-code and design generalization names, and overrides the
 * element case so that the "eco_design" language is checked first.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class GeneralizationRegPropertyPerformer : BaseRegPropertyPerformer {
		public GeneralizationRegPropertyPerformer() : base("rc:sc:GeneralizationLink",
		                                                   "rc:design:GeneralizationLink") {
		}

		protected override string GetRegistrationClassForElement(Element element) {
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			// Only uml15 yields a name; other profiles give null. A parent that has
			// "$isSourceCode" gives the source-code link whatever its value, since only the
			// property's presence is tested; otherwise the result is the design link.
			if ("uml15" == profile) {
				if ("eco_design" == element.getPropertyValue("$language")) {
					re = "eco:GeneralizationLink";
				}
				else if (element.getParent().hasProperty("$isSourceCode")) {
					re = "rc:sc:GeneralizationLink";
				}
				else {
					re = "rc:design:GeneralizationLink";
				}
			}

			return re;
		}
	}
}
