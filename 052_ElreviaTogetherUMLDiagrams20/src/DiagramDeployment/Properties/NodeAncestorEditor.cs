/*
 * Supplies the chooser for the Generalization20 ancestor of a Node20 element. Two static sets of
 * registration class names are built once, and the overrides give them to the
 * ChooseLinkDestinationsEditor base.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  class NodeAncestorEditor : ChooseLinkDestinationsEditor {
    private static Hashset visibleRegClasses;
    private static Hashset selectableRegClasses;

    static NodeAncestorEditor() {
      visibleRegClasses = new Hashset();
      selectableRegClasses = new Hashset();
      string[] linkDestinations = getLinkDestinations("Node20", "Generalization20");
      selectableRegClasses.AddRange(linkDestinations);
      visibleRegClasses.AddRange(linkDestinations);
      // Only the visible set gets Project, the Namespace20 class and Category_Diagram. Every
      // selectable class is also visible.
      visibleRegClasses.AddRange(new string[] {"Project", "rc:design:Namespace20", "Category_Diagram"});
    }

    public NodeAncestorEditor(Element element) : base("$property.deployment.node_editor", element, "property.editor.node.title", "Help.Topic.NodeAncestorEditorDialog", "Generalization20") {}

    protected override Hashset getVisibleRegClasses() {
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses() {
      return selectableRegClasses;
    }
  }
}
