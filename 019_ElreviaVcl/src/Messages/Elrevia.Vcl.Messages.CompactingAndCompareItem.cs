/*
 * Typed wrappers for two window messages: one reads and writes WParam as an integer compaction
 * ratio, the other treats WParam as a control handle and LParam as a pointer to a compare-item
 * structure that is marshaled between unmanaged memory and a managed value. Both derive from
 * TWMNoParams and can wrap an existing TMessage.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Messages
{
  public class TWMCompacting : TWMNoParams
  {
    [Browsable(false)]
    public int CompactRatio
    {
      get
      {
        return GetWParam();
      }
      [param: In]
      set
      {
        SetWParam(value);
      }
    }
    public TWMCompacting()
    {
    }
    public TWMCompacting(Elrevia.Vcl.Messages.TMessage Message)
      : base(Message)
    {
    }
  }
  public class TWMCompareItem : TWMNoParams
  {
    protected internal Elrevia.Vcl.Windows.tagCOMPAREITEMSTRUCT GetCompareItemStruct()
    {
      // Copies the unmanaged structure at LParam into a managed value, so LParam must point to
      // memory with this structure's layout.
      object obj = Marshal.PtrToStructure((IntPtr)this.LParam, typeof(Elrevia.Vcl.Windows.tagCOMPAREITEMSTRUCT));
      return (Elrevia.Vcl.Windows.tagCOMPAREITEMSTRUCT)obj;
    }
    protected internal void SetCompareItemStruct(Elrevia.Vcl.Windows.tagCOMPAREITEMSTRUCT Value)
    {
      // Overwrites the memory at the original message's LParam; passing false means the old
      // contents are not freed first.
      Marshal.StructureToPtr((object)Value, (IntPtr)this.OriginalMessage.LParam, false);
    }
    [Browsable(false)]
    public uint Ctl
    {
      [return: Elrevia.Vcl.Windows.HWND]
      get
      {
        return GetWParamHWND();
      }
      [param: In]
      [param: Elrevia.Vcl.Windows.HWND]
      set
      {
        SetWParamHWND(value);
      }
    }
    [Browsable(false)]
    public Elrevia.Vcl.Windows.tagCOMPAREITEMSTRUCT CompareItemStruct
    {
      get
      {
        return GetCompareItemStruct();
      }
      set
      {
        SetCompareItemStruct(value);
      }
    }
    public TWMCompareItem()
    {
    }
    public TWMCompareItem(Elrevia.Vcl.Messages.TMessage Message)
      : base(Message)
    {
    }
  }
}
