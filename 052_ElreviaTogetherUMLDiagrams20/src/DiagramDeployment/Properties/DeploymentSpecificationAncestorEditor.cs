/*
 * Supplies the chooser for picking the Generalization20 ancestor of a DeploymentSpecification20
 * element. Two class-wide sets of registration class names are filled once, and the two overrides
 * hand those same shared sets to the ChooseLinkDestinationsEditor base.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  class DeploymentSpecificationAncestorEditor : ChooseLinkDestinationsEditor {
    private static Hashset visibleRegClasses;
    private static Hashset selectableRegClasses;

    /// <summary>
    /// Runs once for the type. Every link destination goes into both sets, and three container
    /// classes go only into the visible set, so the visible set always contains the selectable one.
    /// </summary>
    static DeploymentSpecificationAncestorEditor() {
      visibleRegClasses = new Hashset();
      selectableRegClasses = new Hashset();
      string[] linkDestinations = getLinkDestinations("DeploymentSpecification20", "Generalization20");
      selectableRegClasses.AddRange(linkDestinations);
      visibleRegClasses.AddRange(linkDestinations);
      visibleRegClasses.AddRange(new string[] {"Project", "rc:design:Namespace20", "Category_Diagram"});
    }

    public DeploymentSpecificationAncestorEditor(Element element) : base("$property.deployment.deplspec_editor", element, "property.editor.deploymentspecification.title", "Help.Topic.DeploymentAncestorSpecificationEditorDialog", "Generalization20") {}

    protected override Hashset getVisibleRegClasses() {
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses() {
      return selectableRegClasses;
    }
  }
}
