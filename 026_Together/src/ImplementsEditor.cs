/*
 * Configures the shared relation chooser editor for the ImplementsText property. The property
 * holds a comma-separated list, and this subclass supplies its own dialog title key and help
 * topic.
 */
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

internal class ImplementsEditor : RelationPropertyEditor
{
   public ImplementsEditor(Element element)
      : base("$editor.class.implements", element, "property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog", "ImplementsText")
      {}
}
