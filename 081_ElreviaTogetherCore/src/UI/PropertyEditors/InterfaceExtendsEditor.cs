/*
 * Reuses the implements editor unchanged except for the interface-extends dialog title and help
 * topic.
 */
using Elrevia.Together.Core.Util;

namespace Elrevia.Together.Core.UI.PropertyEditors
{
  internal class InterfaceExtendsEditor : ClassImplementsEditor
  {
    public InterfaceExtendsEditor() : base("property.editor.interface.extendsdlg.title", "Help.Topic.InterfaceExtendsDialog")
    {
    }
  }
}
