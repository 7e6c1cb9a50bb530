using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Elrevia.Studio.Together
{
  // A drop-down list box with no border
  public class DropDownListBox : ListBox
  {
    private IWindowsFormsEditorService edSvc;
    private object selected;

    public DropDownListBox()
    {
      BorderStyle = BorderStyle.None;
      // Height snaps to whole items, so no partly visible row is shown.
      IntegralHeight = true;
    }

    // Display the listBox and allow the user to make a selection
    public void DropDown(IWindowsFormsEditorService service, object[] values, object value)
    {
      this.selected = value;
      this.edSvc = service;

      Items.Clear();
      Items.AddRange(values);
      // Set after filling, since the preferred height depends on the item count.
      Height = PreferredHeight;

      for (int index = 0; index < values.Length; index++)
      {
        // The current value is preselected by Equals; a null entry in the list throws here.
        if (values[index].Equals(value))
        {
          SelectedIndex = index;
          break;
        }
      }

      // Blocks until CloseDropDown is called from SelectItem or the drop-down is dismissed.
      service.DropDownControl(this);
    }

    // end UI Editor session
    // The Done method has to be called after the DropDown method to access the selected value
    public object Done()
    {
      // If the user dismissed without choosing, the original value is returned unchanged.
      object retval = selected;
      this.edSvc = null;
      this.selected = null;
      return retval;
    }

    private void SelectItem()
    {
      selected = SelectedItem;
      edSvc.CloseDropDown();
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      SelectItem();
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
      // Enter with or without Shift commits; Enter with Ctrl or Alt goes to the base handling.
      if ((((int) keyData) & ((int) Keys.KeyCode)) == ((int) Keys.Return) &&
          (((int) keyData) & ((int) (Keys.Control | Keys.Alt))) == ((int) Keys.None))
      {
        SelectItem();
        return true;
      }
      else
      {
        return base.ProcessDialogKey(keyData);
      }
    }

    public object Value
    {
      get
      {
        return selected;
      }
    }
  }
}
