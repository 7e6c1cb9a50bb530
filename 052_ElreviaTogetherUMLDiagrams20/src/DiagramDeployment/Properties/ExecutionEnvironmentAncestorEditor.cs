/*
 * Supplies the chooser for the Generalization20 ancestor of an ExecutionEnvironment20 element. The
 * static constructor fills two shared registration class sets, and the overrides pass them
 * unchanged to the ChooseLinkDestinationsEditor base.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  class ExecutionEnvironmentAncestorEditor : ChooseLinkDestinationsEditor {
    private static Hashset visibleRegClasses;
    private static Hashset selectableRegClasses;

    static ExecutionEnvironmentAncestorEditor() {
      visibleRegClasses = new Hashset();
      selectableRegClasses = new Hashset();
      string[] linkDestinations = getLinkDestinations("ExecutionEnvironment20", "Generalization20");
      selectableRegClasses.AddRange(linkDestinations);
      visibleRegClasses.AddRange(linkDestinations);
      // The visible set is the selectable set plus these three classes, which can be seen but not
      // chosen.
      visibleRegClasses.AddRange(new string[] {"Project", "rc:design:Namespace20", "Category_Diagram"});
    }

    public ExecutionEnvironmentAncestorEditor(Element element) : base("$property.deployment.execenv_editor", element, "property.editor.execenv.title", "Help.Topic.ExecutionEnvironmentAncestorEditorDialog", "Generalization20") {}

    /// <summary>
    /// Returns the static set itself, not a copy, so every instance of this editor shares its
    /// contents.
    /// </summary>
    protected override Hashset getVisibleRegClasses() {
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses() {
      return selectableRegClasses;
    }
  }
}
