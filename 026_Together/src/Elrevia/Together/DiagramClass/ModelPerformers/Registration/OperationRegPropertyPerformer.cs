/*
 * Chooses operation registration classes for uml15 projects, and null for any other profile. It
 * separates design-project operations, operations found in the source-code model, and operations
 * backed by an eco identity object. For creation from a metaclass, the result depends on the
 * template's stereotypes and the parent's registration class.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.EcoBase;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class OperationRegPropertyPerformer : RegistrationClassPropertyPerformer {
		public OperationRegPropertyPerformer()
			: base() {
			// nothing to do
		}

		protected override string GetRegistrationClassForElement(Element element) {
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			if ("uml15" == profile) {
				if (ProjectUtils.IsDesignProject(element)) {
					re = "rc:design:Operation";
					// Stereotypes come from the design-model element. The interface test keeps
					// operations owned by an "mt:design:Interface" at "rc:design:Operation" even
					// when they are marked "constructor".
					Hashset hs = CollectDSStereotypes(entity);
					if (hs != null) {
						if (hs.Contains("constructor") && MetaInfoUtils.GetMetaType(entity.getParent()) != "mt:design:Interface") {
							re = "rc:design:Constructor";
						}
					}
				}
				else {
					SciElement sciOperation = SciUtils.FindCodeElement(element);
					if (sciOperation != null) {
						// Kinds outside the listed cases leave re null. In the method-like group
						// an accessor object wins over the operator flag, which wins over plain
						// "rc:Operation".
						switch (sciOperation.Kind) {
							case SciElementKind.Constructor:
								re = "rc:Constructor";
								break;

							case SciElementKind.Destructor:
								re = "rc:Destructor";
								break;

							case SciElementKind.Method:

							case SciElementKind.Procedure:

							case SciElementKind.Property_Get:

							case SciElementKind.Property_Set:

							case SciElementKind.OPERATOR_METHOD:

							case SciElementKind.Property_Let:
								if (sciOperation is SciAccessor) {
									re = "rc:Accessor";
								}
								else if (sciOperation.SciProperties[SciProperty.Operator]) {
									re = "rc:Operator";
								}
								else {
									re = "rc:Operation";
								}
								break;
						}
					}
					else {
						// With no code element, the operation gets an eco name only if it carries
						// an eco identity object. A type name ending in "Constructor" selects
						// "eco:Constructor", and no identity object leaves null.
						object eco = element.getUniqueName().getIdentityObject(EcoConstants.ECO_IDENTITY_OBJECT);
						if (eco != null) {
							if (eco.GetType().FullName.EndsWith("Constructor")) {
								re = "eco:Constructor";
							}
							else {
								re = "eco:Operation";
							}
						}
					}
				}
			}

			return re;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent) {
			string re = null;
			Entity entity = ModelSearchHelper.GetEntity(parent);
			Entity projEntity = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = projEntity.getPropertyValue("$profile");
			if ("uml15" == profile) {
				// Here stereotypes come from the template and no interface test is made; null
				// stereotypes keep the default operation name.
				if (ProjectUtils.IsDesignProject(parent)) {
					re = "rc:design:Operation";
					Hashset hs = GetStereotypes(template);
					if (hs == null) {
						return re;
					}
					if (hs.Contains("constructor")) {
						re = "rc:design:Constructor";
					}
				}
				else {
					// A parent registered as "eco:Class" returns at once, before any stereotype
					// check.
					if (parent.getMetaInfo().TheRegistrationClass == "eco:Class") {
						return "eco:Operation";
					}

					re = "rc:Operation";
					Hashset hs = GetStereotypes(template);
					if (hs == null) {
						return re;
					}
					// If both are present, "constructor" wins because it is tested first.
					if (hs.Contains("constructor")) {
						re = "rc:Constructor";
					}
					else if (hs.Contains("destructor")) {
						re = "rc:Destructor";
					}
				}
			}

			return re;
		}

		protected Hashset CollectDSStereotypes(Entity entity) {
			Hashset stereotypes = null;
			IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
			Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration stereotypeAttrEnum = DSUtils.GenerateDSProperties("@stereotype", entity, dsElement);
			while (stereotypeAttrEnum.hasMoreElements()) {
				if (stereotypes == null) {
					stereotypes = new Hashset();
				}

				stereotypes.Add(stereotypeAttrEnum.next().getValue());
			}

			return stereotypes;
		}
	}
}
