/*
 * Supplies a read-only in-place label for one end of an association link, built from the link's
 * entity; edits and added properties are always refused.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	/// <summary>
	/// This performer is used for both source and destination roles.
	/// </summary>
	public class AssociationLinkInplace3PropertyPerformer:BasicInplacePropertyPerformer {
		/// <summary>
		/// Passed to the label builder to pick which role end the label describes; the same class
		/// serves both ends.
		/// </summary>
		private Boolean m_client;

		public AssociationLinkInplace3PropertyPerformer(Boolean client)
			: base() {
			this.m_client=client;
		}

		protected override String GetValue(Element element,String propName) {
			// The label is rebuilt from the model entity on each read; nothing is cached here.
			return ComplexLabelTextUtil.createAssociationLinkRoleLabel(ModelSearchHelper.GetEntity(element),m_client);
		}

		/// <summary>
		/// The label can't be edited, so the set and add overrides below do nothing and return
		/// null.
		/// </summary>
		protected override Boolean CanSetValue(Element element,String propName,String propValue,Element template) {
			return false;
		}

		protected override Property SetValue(Element element,String propName,String propValue,Element template) {
			return null;
		}

		protected override Boolean CanAddProperty(Element element,String propName,String propValue) {
			return false;
		}

		protected override Property AddProperty(Element element,String propName,String propValue) {
			return null;
		}
	}
}
