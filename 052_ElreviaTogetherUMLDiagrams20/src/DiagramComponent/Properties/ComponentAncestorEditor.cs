/*
 * Property editor for a component's generalization targets, built on the link-destination chooser.
 * Its static constructor fills two sets, shared by every instance, once for the type. The
 * selectable set holds the Generalization20 destinations of Component20. The visible set holds
 * those plus the project, namespace and diagram category entries, so those containers appear in
 * the chooser but cannot be picked.
 */
using System.Collections.Generic;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties
{
  internal class ComponentAncestorEditor : ChooseLinkDestinationsEditor
  {
    /// <summary>
    /// Neither set is reassigned or changed in this class after the static constructor.
    /// </summary>
    private static Hashset _selectableElements;
    private static Hashset _validElements;

    static ComponentAncestorEditor()
    {
      _selectableElements = new Hashset();
      _validElements = new Hashset();
      string[] components = ChooseLinkDestinationsEditor.getLinkDestinations("Component20", "Generalization20");
      _validElements.AddRange(components);
      _selectableElements.AddRange(components);
      // These three entries go only into the visible set, never the selectable one.
      _validElements.AddRange(new string[] { "Project", "rc:design:Namespace20", "Category_Diagram" });
    }

    public ComponentAncestorEditor(Element element) : base("$property.component20.extends_editor", element,
                                                           "property.editor.component.title",
                                                           "Help.Topic.AncestorChooserDialog",
                                                           "Generalization20")
    {}

    protected override Hashset getVisibleRegClasses() 
    {
      return _validElements;
    }
    protected override Hashset getSelectableRegClasses() 
    {
      return _selectableElements;
    }
  }
}
