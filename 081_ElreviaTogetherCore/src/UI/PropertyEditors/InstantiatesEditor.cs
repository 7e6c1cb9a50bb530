/*
 * Edits a single fully qualified class reference. The current value is resolved against the edited
 * element to preselect a class in a chooser, and the chosen element's fully qualified name is
 * returned. The result is null when there is no property data, the dialog is cancelled or nothing
 * is selected.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.Core.Selection;
using Elrevia.Together.Core.Util;

namespace Elrevia.Together.Core.UI.PropertyEditors
{
  internal class InstantiatesEditor : IPropertyEditor
  {
    public string Execute(int nPropId, IObjectPropertiesGate objPropGate)
    {
      string sRetVal = null;

      IPropertyData oldPropData = objPropGate.getPropertyData(nPropId);
      if (oldPropData != null)
      {
        string sVal = oldPropData.getValue();
        Element crtElement = FQNameUtils.FindClassByFQName(sVal, objPropGate.getID());

        string txtDialog = ResourcesAccess.ResManager.CoreResourceProvider().GetString("property.editor.instantiatesdlg.title");

        ClassChooser clsChoosDlg = new ClassChooser(crtElement, txtDialog, "Help.Topic.ObjectInstantiatesDialog");

        if (DialogResult.OK == clsChoosDlg.ShowDialog())
        {
          Entity element = clsChoosDlg.SelectedElement;
          if (element != null)
          {
            sRetVal = FQNameUtils.GetElementFQN(element);
          }
        }
      }
      return sRetVal;
    }
  }
}
