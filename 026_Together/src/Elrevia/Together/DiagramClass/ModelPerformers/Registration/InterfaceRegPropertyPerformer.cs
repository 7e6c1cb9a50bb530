/*
 * Registers elements as "rc:Interface" only outside design projects, and for existing elements
 * only when the code model reports an interface kind. Design projects get null in both overrides.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class InterfaceRegPropertyPerformer : RegistrationClassPropertyPerformer {
		public InterfaceRegPropertyPerformer()
			: base() {
			// nothing to do
		}

		protected override string GetRegistrationClassForElement(Element element) {
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			if (ProjectUtils.IsDesignProject(entity)) {
				re = null;
			}
			else {
				// No matching code element, or a code element of another kind, leaves re null.
				SciElement sciType = SciUtils.FindCodeElement(entity);
				if (sciType != null) {
					SciElementKind sciKind = sciType.Kind;

					if (sciKind == SciElementKind.Interface) {
						re = "rc:Interface";
					}
				}
			}
			return re;
		}

		/// <summary>
		/// Without an element to look up in code, every parent outside a design project yields
		/// "rc:Interface".
		/// </summary>
		protected override string GetRegistrationClassForMetaclass(String metaClass, Element template, Entity parent) {
			if (ProjectUtils.IsDesignProject(parent)) {
				return null;
			}
			else {
				return "rc:Interface";
			}
		}
	}
}
