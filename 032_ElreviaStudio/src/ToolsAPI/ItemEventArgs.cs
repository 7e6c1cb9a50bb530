/*
 * Carries a palette group and item as event data; disposing releases both COM references and nulls
 * the fields, so the properties return null afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
  public class ItemEventArgs : EventArgs, IDisposable
  {
    private IOTAPaletteGroup group;
    private IOTABasePaletteItem item;

    public ItemEventArgs(IOTAPaletteGroup group, IOTABasePaletteItem item)
    {
      this.group = group;
      this.item = item;
    }

    /// <summary>
    /// Implemented explicitly, so callers must cast to IDisposable to release.
    /// </summary>
    void IDisposable.Dispose()
    {
      if(group != null)
      {
        Marshal.ReleaseComObject(group);
        group = null;
      }
      if(item != null)
      {
        Marshal.ReleaseComObject(item);
        item = null;
      }
    }
    
    public IOTAPaletteGroup Group 
    {
      get {return group;}
    }
    
    public IOTABasePaletteItem Item 
    {
      get {return item;}
    }
  }
}
