/*
 * Adds a designer-hidden multi-selection switch and a selected-item count to the list control
 * base, and pairs the class with the nested metaclass mb. Both properties only forward:
 * MultiSelect reads FMultiSelect and writes through SetMultiSelect, and SelCount calls GetSelCount
 * on every read.
 */
using System;
using Elrevia.Vcl.Classes;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Controls 
{
  public abstract partial class TCustomMultiSelectListControl : TCustomListControl
  {
    [Browsable(false)]
    public bool MultiSelect
    {
      get { return FMultiSelect; }
      set { SetMultiSelect(value); }
    }
  
    [Browsable(false)]
    public int SelCount
    {
      get { return GetSelCount(); }
    }

    public TCustomMultiSelectListControl(Component AOwner) : base(AOwner) {}

    /// <summary>
    /// Running Unit's class constructor first makes its static setup happen before this class's
    /// statics are used.
    /// </summary>
    static TCustomMultiSelectListControl() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    [ComVisible(false), CLSCompliant(false)]
    public partial class mb : lt
    {
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return Activator.CreateInstance(typeof(TCustomMultiSelectListControl), new object[] { AOwner });
      }
      public mb()
      {
        FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
        FClassParent = lt.cqq;
      }
      static mb()
      {
        cqy = new Elrevia.Vcl.Controls.TCustomMultiSelectListControl.mb();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMultiSelectListControl).TypeHandle);
      }
    } // mb
  } // TCustomMultiSelectListControl
}
