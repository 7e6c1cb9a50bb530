using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Base class for specialized editors based on the dropdown listview box.
  /// </summary>
  public abstract class DropDownEditor : UITypeEditor
  {
    /// <summary>
    /// Getthe values to be displayed in the drop down.
    /// </summary>
    protected abstract object[] GetValues();

    public DropDownEditor()
    {
    }

    #region UITypeEditor Overrides
    public override object EditValue(ITypeDescriptorContext context,
                IServiceProvider provider, object value)
    {
      IWindowsFormsEditorService service =
          (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

      if (service != null)
      {
        // A fresh list box per edit, so no selection state carries over.
        DropDownListBox lb = CreateDropDown();
        object[] values = GetValues();

        lb.DropDown(service, values, value);
        // Done must follow DropDown to return the chosen value and clear the editor service.
        return lb.Done();
      }
      else
      {
        // Without a forms editor service the value is returned unedited.
        return value;
      }
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.DropDown;
    }
    #endregion

    protected virtual DropDownListBox CreateDropDown()
    {
      return new DropDownListBox();
    }

  }
}
