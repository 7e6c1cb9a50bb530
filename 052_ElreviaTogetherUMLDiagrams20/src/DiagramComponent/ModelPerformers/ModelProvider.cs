/*
 * Registers model performers for the group, keyed by operation name, property and registration
 * class. These cover reference properties for delegation connectors and realizations, name and
 * boolean handling, connector creation and registration-class lookup. They tie the folder
 * together: creating a delegation connector stamps "@kind" with "delegation", and
 * ConnectorRegPropertyPerformer later reads that value to give Connector20 elements the delegation
 * class.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class ModelProvider : ModelExtensionProvider
  {
    public ModelProvider(string group) : base(group)
    {
      //reference
      addPerformer("ReferenceProperty", "@label", "rc:delegationConnector20", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@stereotype", "rc:delegationConnector20", new EntityStereotypePropertyPerformer());
      addPerformer("ReferenceProperty", "@kind", "rc:delegationConnector20", DelegatingToEntityPropertyPerformer.Instance);
      // The child reference list repeats the three property names registered just above, so a new
      // reference property also needs its name added here.
      addPerformer("ChildReferences", "rc:delegationConnector20",
        new ChildPropertyReferencesPerformer(new string[] { "@label", "@stereotype", "@kind" }));
      addPerformer("ReferenceProperty", "@label", "Realization20", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@stereotype", "Realization20", new EntityStereotypePropertyPerformer());
      addPerformer("ReferenceProperty", "@clientRole", "Realization20", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@supplierRole", "Realization20", DelegatingToEntityPropertyPerformer.Instance);

      // This assembly's resource provider supplies the text for the realization constant property.
      IResProvider csResourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
      addPerformer("ReferenceProperty", "realization", "Realization20", new AngleBracketConstantStringPropertyPerformer("RealizationLinkViewmap", csResourceProvider));
			
      // The five names match the four reference properties registered above plus "realization".
      addPerformer("ChildReferences", "Realization20",
        new ChildPropertyReferencesPerformer(new string[] { "@label", "@stereotype", "@clientRole", "@supplierRole", "realization" }));

      // One performer instance handles the name of both components and delegation connectors.
      NotEmptyElementNamePropertyPerformer nameChangePerformer = new NotEmptyElementNamePropertyPerformer();
      addPerformer("CProperty", "$name", "Component20", nameChangePerformer);
      addPerformer("CProperty", "$name", "rc:delegationConnector20", nameChangePerformer);
      // Unlike the entries around it, this registration names no registration class.
      addPerformer("CProperty", "@isIndirectlyInstantiated", new BooleanPropertyPerformer("@isIndirectlyInstantiated"));
      // Maps $explanation to the stored @explanation; ComponentShape20 reads $explanation to show
      // or hide its explanation area.
      addPerformer("CProperty", "$explanation", "Component20", new AdvancedPropertyPerformer("$explanation", "@explanation"));

      // This creator is what stamps "delegation" into "@kind" for new delegation connectors.
      addPerformer("Create", "rc:delegationConnector20", new CreateConnectorPerformer("delegation"));

      // Keyed on Connector20, the name that DelegationConnectorLink20Data pairs with the
      // delegation registration class.
      addPerformer("GetRegistrationClass", "Connector20", new ConnectorRegPropertyPerformer());
    }
  }
}
