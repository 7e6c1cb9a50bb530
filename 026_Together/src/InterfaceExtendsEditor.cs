/*
 * Configures the relation chooser editor to edit the ExtendsText list. The title argument is a
 * resource key that the base constructor resolves.
 */
using System;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;


internal class InterfaceExtendsEditor : RelationPropertyEditor
{
   public InterfaceExtendsEditor(Element element, String title) :
      base("$editor.interface.extends", element, title, "Help.Topic.InterfaceExtendsDialog", "ExtendsText")
      {}
}
