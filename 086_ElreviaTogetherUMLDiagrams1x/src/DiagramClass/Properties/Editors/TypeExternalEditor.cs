namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.Common.Utils;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using ModelElements = Elrevia.Together.OpenAPI3.Model.Elements;

  /**
	 * This Class represent the Editor which must be informed
	 * about the Classifier selected by user to make a proper change of state.
	 */
  public class TypeExternalEditor : ChooseSingleElementEditor2
  {
    #region Fields

    private static readonly string HELP_TOPIC = "Help.Topic.ChooseTypeDialog";

    private static readonly string DIALOG_TITLE = "property.editor.choosetypedlg.title";
    private static Hashset visibleRegClasses = new Hashset();
    private static Hashset selectableRegClasses = new Hashset();

    #endregion


    #region Constructor

    /**
     * Creates a new <code>TypeExternalEditor</code> for a specified <code>element</code>.
     *
     * @param element <code>Element</code> for which
     *        editor is created.
     * @param propName Name of the property.
     */

    static TypeExternalEditor()
    {
      // Project, namespace and diagram nodes are shown only so the tree can be navigated; only
      // predefined type metatypes can be selected.
      visibleRegClasses.AddRange( new string[] { "mt:Project", "mt:design:Namespace", "Category_Diagram" } );
      visibleRegClasses.AddRange( Types.PREDEFINED_TYPE_METATYPES );

      selectableRegClasses.AddRange( Types.PREDEFINED_TYPE_METATYPES );
    }
    public TypeExternalEditor( ModelElements.Element element, string propName )
      : base( "$property.editor.design.type_external_editor", element,
      DIALOG_TITLE, HELP_TOPIC, propName )
    {
    }

    protected override Hashset getVisibleRegClasses()
    {
      return visibleRegClasses;
    }

    protected override Hashset getSelectableRegClasses()
    {
      return selectableRegClasses;
    }
    #endregion
  }
}
