/*
 * Configures a single-destination chooser for the exceptions an operation raises through a
 * RaisedExceptionLink.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
  using System;
  using System.Windows.Forms;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using ModelElements = Elrevia.Together.OpenAPI3.Model.Elements;
  using ModelUtils = Elrevia.Together.OpenAPI3.Model.Utils;
  using ModelEnums = Elrevia.Together.OpenAPI3.Model.Enums;
  using Resources = Elrevia.Together.OpenAPI3.Resources;

  internal class ThrowsEditor : ChooseLinkDestinationEditor
  {
    private static Hashset visibleRegClasses = new Hashset();

    private static Hashset selectableRegClasses = new Hashset();

    static ThrowsEditor()
    {
      selectableRegClasses.AddRange( ChooseLinkDestinationEditor.getLinkDestinations( "rc:design:Operation", "RaisedExceptionLink" ) );
      // Must follow the selectable fill, since the visible set copies it.
      visibleRegClasses.AddRange( selectableRegClasses );
      // Project, namespace and category diagram nodes are visible but not selectable, so the tree
      // can be browsed down to the exception types without picking a container.
      visibleRegClasses.AddRange( new String[] { "Project", "rc:design:Namespace", "Category_Diagram" } );
    }

    public ThrowsEditor( ModelElements.Element element ) : base( "$property.editor.design.throws_editor", element, "property.editor.throwsdlg.title", "Help.Topic.ThrowsDialog", "RaisedExceptionLink" )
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
  }
}
