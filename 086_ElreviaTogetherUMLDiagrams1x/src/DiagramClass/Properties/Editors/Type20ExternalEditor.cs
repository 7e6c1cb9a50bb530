/*
 * Sets the element filters of the UML 2.0 type chooser. A static constructor fills two shared sets
 * once, and the two overrides hand those same sets to ChooseSingleElementEditor2 for every
 * instance.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using ModelElements = Elrevia.Together.OpenAPI3.Model.Elements;

  /// <summary>
  /// The type chooser of UML 2.0 attributes (052's Type20Property): as TypeExternalEditor, with
  /// the UML 2.0 class diagram's classifiers selectable (052's Types20.CLASS_DIAGRAM_TYPES).
  /// </summary>
  public class Type20ExternalEditor : ChooseSingleElementEditor2
  {
    private static Hashset visibleRegClasses = new Hashset();
    private static Hashset selectableRegClasses = new Hashset();

    static Type20ExternalEditor()
    {
      // The five classifier kinds go into both sets. The project, namespace and category diagram
      // entries are added only to the visible set, so they are never in the selectable one.
      string[] types = new string[] { "rc:design:AssociationClass20", "rc:design:Class20", "DataType", "Enumeration", "rc:design:Interface20" };
      visibleRegClasses.AddRange( new string[] { "mt:Project", "mt:design:Namespace", "Category_Diagram" } );
      visibleRegClasses.AddRange( types );
      selectableRegClasses.AddRange( types );
    }

    public Type20ExternalEditor( ModelElements.Element element, string propName )
      : base( "$property.editor.class20.type_external_editor", element,
      "property.editor.choosetypedlg.title", "Help.Topic.ChooseTypeDialog", propName )
    {
    }

    protected override Hashset getVisibleRegClasses()
    {
      // Returns the static set itself, not a copy, so every instance and caller shares the same
      // object.
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses()
    {
      return selectableRegClasses;
    }
  }
}
