/*
 * Presents a documentation property named "$description" on elements and forwards every get, list,
 * check, set and add call to one of two inner performers. The inner performer is chosen on each
 * call from the element's profile. Under "uml20" the value is stored in "$doc"; under any other
 * profile it is stored in "$description". Each result is cast back to the type the overridden
 * method returns.
 */
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	class DocCommentPropertyPerformer : BasicPropertyPerformer {
  	/// <summary>
  	/// Exposes "$description" and stores it under the same name.
  	/// </summary>
  	private IPerformer m_descriptionPerformer = new AdvancedPropertyPerformer("$description", "$description");
    /// <summary>
    /// Exposes "$description" but stores it under "$doc".
    /// </summary>
    private IPerformer m_docPerformer = new AdvancedPropertyPerformer("$description", "$doc");

		protected override string GetValue(Element element, string propName) {
			IPerformer targetPerformer = getTargetPerformer(element);
			// The profile is checked on each call, so an element whose profile changes switches
			// its storage at once.
			return (string)targetPerformer.Perform(PerformerAction.GET_PROPERTY_VALUE, element, propName);
		}

  protected override Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration Properties(Element element, string propName) {
    IPerformer targetPerformer = getTargetPerformer(element);
    return (Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration)targetPerformer.Perform(PerformerAction.GET_AVAILABLE_PROPERTIES, element, propName);
  }

  protected override System.Collections.ICollection PropertyNames(Element element) {
    IPerformer targetPerformer = getTargetPerformer(element);
    return (System.Collections.ICollection)targetPerformer.Perform(PerformerAction.GET_AVAILABLE_PROPERTY_NAMES, element);
  }

  protected override bool CanSetValue(Element element, string propName, string propValue, Element template) {
    IPerformer targetPerformer = getTargetPerformer(element);
    // The cast assumes the inner performer returns a Boolean for this action.
    return (bool)targetPerformer.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, element, propName, propValue, template);
  }

  protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue(Element element, string propName, string propValue, Element template) {
    IPerformer targetPerformer = getTargetPerformer(element);
    return (Elrevia.Together.OpenAPI3.Model.Elements.Property)targetPerformer.Perform(PerformerAction.SET_PROPERTY, element, propName, propValue, template);
  }

  protected override bool CanAddProperty(Element element, string propName, string propValue) {
    IPerformer targetPerformer = getTargetPerformer(element);
    return (bool)targetPerformer.Perform(PerformerAction.CAN_ADD_PROPERTY, element, propName, propValue);
  }

  protected override Elrevia.Together.OpenAPI3.Model.Elements.Property AddProperty(Element element, string propName, string propValue) {
    IPerformer targetPerformer = getTargetPerformer(element);
    return (Elrevia.Together.OpenAPI3.Model.Elements.Property)targetPerformer.Perform(PerformerAction.ADD_PROPERTY, element, propName, propValue);
  }

		/// <returns>The appropriate performer for that element</returns>    
    private IPerformer getTargetPerformer(Element element)
		{
			// Only the exact profile string "uml20" selects the "$doc" storage.
			if (ProjectUtils.GetProfile(element) == "uml20")
				return m_docPerformer;
			else
				return m_descriptionPerformer;
		}
  }
}
