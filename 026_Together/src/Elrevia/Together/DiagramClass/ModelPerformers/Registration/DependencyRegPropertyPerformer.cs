/*
 * Picks the dependency-link registration class. For existing elements it separates design links
 * from links backed by source code, while new dependencies created from a metaclass always get the
 * design name.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class DependencyRegPropertyPerformer : RegistrationClassPropertyPerformer {
		public DependencyRegPropertyPerformer()
			: base() {
			// nothing to do
		}

		protected override string GetRegistrationClassForElement(Element element) { 
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			// Only uml15 projects get a name; otherwise the result is null. Design projects and
			// automatic dependency links are design links; otherwise a found code element means a
			// source-code link, and no code element means a design link.
			if ("uml15" == profile) {
				if (ProjectUtils.IsDesignProject(element)) {
					re = "rc:design:DependencyLink";
				}
				else if (SciUtils.IsAutoDependencyLink(entity)) {
					re = "rc:design:DependencyLink";
				}
				else {
					SciElement cDependency = SciUtils.FindCodeElement(entity);
					if (cDependency != null) {
						re = "rc:sc:DependencyLink";
					}
					else {
						re = "rc:design:DependencyLink";
					}
				}
			}
			return re;
		}


		protected override String GetRegistrationClassForMetaclass(String metaClass, Element template, Entity parent) {
			return "rc:design:DependencyLink";
		}
	}
}
