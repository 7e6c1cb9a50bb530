/*
 * Keeps the ordered collection of button categories for a TCategoryButtons control and ties
 * collection changes back to that control. The control passed to the constructor supplies the item
 * class, is returned by GetOwner, and is resized and has all its buttons updated by Update, unless
 * a batch update is open or the control is still loading. BeginUpdate records the ID of the
 * selected item into fLastID on the outermost call only. A nested meta class builds new
 * collections for a given control.
 */
using System;                                // TObject, EventArgs, IDisposable, ...
using System.Runtime.InteropServices;        // IUnknown, ...
using System.Runtime.CompilerServices;       // RuntimeHelpers, IndexerName
using System.ComponentModel;                 // CancelEventArgs, Component, ...
using Elrevia.Vcl;                           // HWND,...
using Elrevia.Delphi;                        // AnsiChar,...
using Elrevia.Delphi.System;                 // Sets, Real48,...
using Elrevia.Vcl.Classes;                   // TCollection, IntfObject, ...
using Elrevia.Vcl.ImgList;                   // TImageIndex,...
using Elrevia.Vcl.Graphics;                  // TFont, TCanvas, TImage, TColor, TAlignment,...
using Elrevia.Vcl.SysUtils;                  // Exception, AssignStr, IncludeTrailingPathDelimiter, Trim, ...
using Elrevia.Vcl.ComCtrls;                  // TPageControl
using Elrevia.Vcl.StdCtrls;                  // TScrollBar, TButton,
using Elrevia.Vcl.ActnList;                  // TCustomAction
using Elrevia.Vcl.Controls;                  // TWinControl, TImageList, TMouse
using Elrevia.Vcl.Buttons;                   // TControlScrollBar
using Elrevia.Vcl.Forms;                     // ShowMessage, TScreen, TFrame

namespace Elrevia.Vcl.CategoryButtons
{
  public partial class TButtonCategories: Elrevia.Vcl.Classes.TCollection
  {
    #region Methods TButtonCategories
    #region Methods TButtonCategories(TCollection)

    internal TButtonCategory get__Items(int Index)
    {
      // The as cast yields null instead of throwing if the stored item is not a TButtonCategory.
      return GetItem(Index) as TButtonCategory;
    }

    internal void set__Items(int Index, [In] TButtonCategory Value)
    {
      SetItem(Index, Value);
    }

    protected override MarshalByRefObject GetOwner()
    {
      return fButtonGroup;
    }

    protected override void Update(Elrevia.Vcl.Classes.TCollectionItem Item)
    {
      base.Update(Item);
      // With UpdateCount above zero or the control loading, the base notification still runs, but
      // the resize and button refresh are skipped.
      if (UpdateCount == 0 && !fButtonGroup.IsLoading)
      {
        fButtonGroup.Resize();
        fButtonGroup.UpdateAllButtons();
      }
    }

    /// <summary>
    /// Re-exposes the base update counter as protected internal so other code in the assembly can
    /// read it.
    /// </summary>
    protected internal new int UpdateCount
    {
      get { return base.UpdateCount; }
    }
    #region Create

    public TButtonCategories([In] TCategoryButtons ButtonGroup) : 
      base(ButtonGroup.GetButtonCategoryClass())
    {
      fButtonGroup = ButtonGroup;
      // -1 means no remembered selection, the same value BeginUpdate stores when nothing is
      // selected.
      fLastID = -1;
    }
    #endregion Create

    public TButtonCategory Add()
    {
      return base.Add() as TButtonCategory;
    }

    public TButtonCategory AddItem(TButtonCategory Item, int Index)
    {
      TButtonCategory Result;
      if (Item == null)
      {
        // A null Item makes a fresh instance of the control's category class, created with this
        // collection.
        Result = fButtonGroup.GetButtonCategoryClass().Create(this) as TButtonCategory;
      }
      else
      {
        Result = Item;
      }
      if (Result != null)
      {
        Result.Collection = this;
        // A negative Index means append. Count is read after the item is attached, so Count - 1 is
        // its own last slot; with three existing categories the item lands at index 3.
        if (Index < 0)
          Index = Count - 1;
        Result.Index = Index;
      }
      return Result;
    }

    public override void BeginUpdate()
    {
      // Only the outermost of nested BeginUpdate calls captures the selection, so inner calls
      // cannot overwrite it.
      if (UpdateCount == 0)
      {
        if (fButtonGroup.SelectedItem != null)
          fLastID = fButtonGroup.SelectedItem.ID;
        else
          fLastID = -1;
      }
      base.BeginUpdate();
    }

    public TButtonCategory Insert(int Index)
    {
      return AddItem(null, Index);
    }

    public int IndexOf([In] string Caption)
    {
      int i;
      int Result = -1;
      // On an empty collection LastIndex is -1, the loop is skipped and -1 is returned.
      int LastIndex = ((Count - 1) - 0);
      i = 0;
      if (LastIndex >= 0)
      {
        int Limit = LastIndex + 1;
        do
        {
          // SameText compares without regard to case, and the first hit wins, so duplicate
          // captions resolve to the lowest index.
          if (Elrevia.Vcl.Units.SysUtils.SameText(this[i].Caption, Caption))
          {
            Result = i;
            break;
          }
          i = i + 1;
        }
        while(i != Limit);
      }
      return Result;
    }
    #endregion Methods TButtonCategories(TCollection)    
    #region Properties TButtonCategories(TCollection)
    #region Items
    [IndexerName("Items")]
    [Browsable(false)]
    public TButtonCategory this[int Index] 
    {
      get { return get__Items(Index); }
      [param: In] 
      set { set__Items(Index, value); }
    }
    #endregion Items
    #region ButtonGroup
    [Browsable(false)]
    public TCategoryButtons ButtonGroup
    {
      get { return fButtonGroup; }
    }
    #endregion ButtonGroup

    #endregion Properties TButtonCategories(TCollection)
    #endregion Methods TButtonCategories
    static TButtonCategories()
    {
      // Forces the unit's static initializer to run before this class is used.
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    #region Type MetaTButtonCategories
    // ------------------
    // --- Meta Class ---
    // ------------------    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTButtonCategories : Elrevia.Vcl.Classes.TCollection.MetaTCollection
    {
      public MetaTButtonCategories()
      {
        FInstanceTypeHandle = typeof(TButtonCategories).TypeHandle;
        FClassParent = Elrevia.Vcl.Classes.TCollection.MetaTCollection.Instance;
      }

      public static MetaTButtonCategories Instance = new MetaTButtonCategories();
      static MetaTButtonCategories()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TButtonCategories).TypeHandle);
      }

      #region Methods TButtonCategories.MetaTButtonCategories(TMetaClassImpl)
      #region Create

      /// <summary>
      /// Builds a category collection owned by the given control.
      /// </summary>
      public virtual object Create([In] TCategoryButtons ButtonGroup)
      {
        return new TButtonCategories(ButtonGroup);
      }
      #endregion Create
      #endregion Methods TButtonCategories.MetaTButtonCategories(TMetaClassImpl)      
    }
    #endregion Type MetaTButtonCategories

  }
}
