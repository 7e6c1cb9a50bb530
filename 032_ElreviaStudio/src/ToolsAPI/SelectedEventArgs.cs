/*
 * Carries a selected palette item as event data; disposing releases its COM reference once and
 * leaves Item returning null.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
  public class SelectedEventArgs : EventArgs,IDisposable
  {
    private IOTABasePaletteItem item;

    public SelectedEventArgs( IOTABasePaletteItem item)
    {
      this.item = item;
    }

    void IDisposable.Dispose()
    {
      if(item != null)
      {
        Marshal.ReleaseComObject(item);
        item = null;
      }
    }

    public IOTABasePaletteItem Item
    {
      get { return item;}
    }  
  }
}
