/*
 * Chooses the registration class for association-class connectors from the owning project's
 * "$profile" value and from whether it is a design project. The element override and the metaclass
 * override apply one table. uml20 gives the "20" design name only in design projects, uml15 gives
 * the design or source-code name, and any other profile yields null.
 */
using System;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class ConnectorRegPropertyPerformer : RegistrationClassPropertyPerformer {
		public ConnectorRegPropertyPerformer()
			: base() {
			// nothing to do
		}

		/// <summary>
		/// Reads the profile from the nearest Project ancestor of the element's entity. A uml20
		/// project that is not a design project leaves re null.
		/// </summary>
		protected override string GetRegistrationClassForElement(Element element) {
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			if ("uml20" == profile) {
				if (ProjectUtils.IsDesignProject(element)) {
					re = "rc:design:AssociationClassConnectorAspect20";
				}
			}
			else if ("uml15" == profile) {
				if (ProjectUtils.IsDesignProject(element)) {
					re = "rc:design:AssociationClassConnectorAspect";
				}
				else {
					re = "rc:sc:AssociationClassConnectorAspect";
				}
			}

			return re;
		}

		/// <summary>
		/// Applies the same table, starting from the prospective parent because no element exists
		/// yet.
		/// </summary>
		protected override String GetRegistrationClassForMetaclass(String metaClass, Element template, Entity parent) {
			string re = null;
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			if ("uml20" == profile) {
				if (ProjectUtils.IsDesignProject(parent)) {
					re = "rc:design:AssociationClassConnectorAspect20";
				}
			}
			else if ("uml15" == profile) {
				if (ProjectUtils.IsDesignProject(parent)) {
					re = "rc:design:AssociationClassConnectorAspect";
				}
				else {
					re = "rc:sc:AssociationClassConnectorAspect";
				}
			}

			return re;
		}
	}
}
