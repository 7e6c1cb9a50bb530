/*
 * Supplies the chooser for the Generalization20 ancestor of a Device20 element. A static
 * constructor builds the visible and selectable registration class sets once, and the overrides
 * return those same shared instances to the ChooseLinkDestinationsEditor base.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  class DeviceAncestorEditor : ChooseLinkDestinationsEditor {
    private static Hashset visibleRegClasses;
    private static Hashset selectableRegClasses;

    static DeviceAncestorEditor() {
      visibleRegClasses = new Hashset();
      selectableRegClasses = new Hashset();
      string[] linkDestinations = getLinkDestinations("Device20", "Generalization20");
      selectableRegClasses.AddRange(linkDestinations);
      visibleRegClasses.AddRange(linkDestinations);
      // Project, the Namespace20 class and Category_Diagram go only into the visible set. They
      // come back from getVisibleRegClasses but never from getSelectableRegClasses.
      visibleRegClasses.AddRange(new string[] {"Project", "rc:design:Namespace20", "Category_Diagram"});
    }

    public DeviceAncestorEditor(Element element) : base("$property.deployment.device_editor", element, "property.editor.device.title", "Help.Topic.DeviceAncestorEditorDialog", "Generalization20") {}

    protected override Hashset getVisibleRegClasses() {
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses() {
      return selectableRegClasses;
    }
  }
}
