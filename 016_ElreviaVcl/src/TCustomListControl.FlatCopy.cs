/*
 * Provides an abstract windowed list control whose selected index is read and written through
 * GetItemIndex and SetItemIndex, and whose selection can be moved to another list by copying and
 * then deleting. The nested sc class records the control's type handle and parent, and creates
 * instances by reflection from an owner.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public abstract class TCustomListControl : TWinControl
  {
    [ComVisible(false)]
    [CLSCompliant(false)] 
    public class sc : TWinControl.ku
    {
      public sc()
      {
        this.FInstanceTypeHandle = typeof(TCustomListControl).TypeHandle;
        this.FClassParent        = TWinControl.ku.anc;
      }
      static sc()
      {
        auf = new TCustomListControl.sc();

        // Running TCustomListControl's class constructor here also runs the Controls unit's class
        // constructor.
        RuntimeHelpers.RunClassConstructor(typeof(TCustomListControl).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result;

        Result = Activator.CreateInstance(typeof(TCustomListControl), new object[] { AOwner });
        return Result;
      }
    } // end TCustomListControl.sc

    static TCustomListControl()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    }

    public TCustomListControl(System.ComponentModel.Component AOwner) :
  base(AOwner)
  {
  }

    [Browsable(false)]
    public int ItemIndex
    {
      get
      {
        int Result;

        Result = GetItemIndex();
        return Result;
      }
      [param: In]
      set
      {
        SetItemIndex(value);
      }
    }


    public virtual void MoveSelection(TCustomListControl Destination)
    {
      // The copy must happen before the delete, because deleting first would leave no selection to
      // copy.
      CopySelection(Destination);
      DeleteSelected();
    }
  }
}
