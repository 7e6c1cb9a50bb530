/*
 * Edits the external name label of an interface shape. Reading and checking use the in-place name
 * string utilities. On set, a stereotype typed into the label is split off and stored in
 * "@stereotype", and the rest becomes the name or alias.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class InterfaceExternalLabelPropertyPerformer:ExternalLabelPropertyPerformer {

		#region Protected methods ================================================
		protected override String InternalGetValue(Element element,String propName) {
			return InplaceUtils.getNameInplaceString(element as Reference);
		}

		protected override Boolean InternalCanSetValue(Element element,String propName,
			String propValue,Element template) {
			return InplaceUtils.canSetNameInplaceString(element as Reference,propValue);
		}

		protected override Property InternalSetValue(Element element,String propName,
			String propValue,Element template) {
			Entity elementEntity=ModelSearchHelper.GetEntity(element);
			// When the text carries a stereotype, the split returns the stereotype in slot 0 and
			// the name in slot 1.
			if (InplaceUtils.stereotypeIsPresent(propValue)) {
				String [] newValues=InplaceUtils.getNameAndStereotype(propValue);
				propValue=newValues[1];
				elementEntity.setPropertyValue(@"@stereotype",newValues[0]);
			} // if

			// Sets the name or the alias of the entity; the third argument is passed as null.
			Elrevia.Together.InternalAPI.Util.InplaceUtils.SetNameOrAlias(elementEntity,propValue,null);
			Property aliasProp=elementEntity.getProperty(@"Alias");
			// Returns the alias property when the entity has one, otherwise the name property.
			return (aliasProp!=null)?aliasProp:elementEntity.getProperty(@"$name");
		}


		protected override Boolean hasExternalLabel(Element element) {
			Boolean result=false;
			Reference reference=element as Reference;
			// A reference that points at a property is checked on its parent reference instead.
			if (element.getPropertyValue(@"referenced_property")!=null) {
				reference=reference.getParentReference();
			} // if
			// The label counts as external only when the shape is shown in circle view.
			result=reference.hasProperty(@"$circleView");
			return result;
		}


		#endregion Protected methods

	} // class

}
