/*
 * Edits a colour property with the standard colour dialog, starting from the stored colour string.
 * Returns the chosen colour as a string, or null when there is no property data or the dialog is
 * cancelled.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Utils;

using Elrevia.Together.Core.Selection;

namespace Elrevia.Together.Core.UI.PropertyEditors {
  public class ColorEditor : IPropertyEditor {
    
    //IPropertyEditor Members
    public string Execute(int nPropId, IObjectPropertiesGate objPropGate) {
      string val = null;

      IPropertyData oldPropData = objPropGate.getPropertyData(nPropId);

      if (oldPropData != null) {
        ColorDialog colorDlg = new ColorDialog();          

        string oldCol = oldPropData.getValue();

        if (oldCol != null) {
          System.Drawing.Color oldColor =
            ColorUtils.getColorFromString(oldCol);

          // When the stored string yields an empty colour, the dialog starts at black.
          if (oldColor.IsEmpty) {
            colorDlg.Color = System.Drawing.Color.Black;
          }
          else {
            // A colour with no name is also put into the custom colour slots.
            if (!oldColor.IsNamedColor) {
              colorDlg.CustomColors = new int[] {colorToInt(oldColor)};
            }
            colorDlg.Color = oldColor;
          }
        }

        if (colorDlg.ShowDialog() == DialogResult.OK) {
          val = ColorUtils.getColorString(colorDlg.Color);
        }          
      }
    
      return val;
    }

    /// <summary>
    /// Packs red into the low byte, green into the next byte and blue into the third, the layout
    /// ColorDialog.CustomColors uses; alpha is ignored. Example: R=255, G=128, B=0 gives 255 +
    /// 128*256 = 33023.
    /// </summary>
    public static int colorToInt(System.Drawing.Color clr) {
      int intVal = 0;

      intVal |= clr.R;
      intVal |= clr.G << 8;
      intVal |= clr.B << 16;

      return intVal;
        }
  }
}
