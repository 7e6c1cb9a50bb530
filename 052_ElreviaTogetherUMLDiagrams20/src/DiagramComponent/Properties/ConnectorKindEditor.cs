/*
 * Combo box editor for a connector's kind, registered under the editor id that the connectorKind
 * property factory refers to.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties
{
  internal class ConnectorKindEditor : ComboBoxEditor
  {
    public ConnectorKindEditor() : base("$property.connector20.kind_editor", true) {}

    protected override string[,] GetData()
    {
      // Two rows, each pairing a stored value ("assembly" or "delegation") with a resource key;
      // resources come from the provider returned below.
      string[,] data = new string[2, 2] { 
          {"assembly", "connector_kind_assembly"},
					{"delegation", "connector_kind_delegation"} };
      return data;
    }

    protected override IResProvider GetResourceProvider()
    {
      return ResourcesAccess.ResManager.CallerResourceProvider();
    }
  }
}
