/*
 * Holds the sections of a header control as a collection tied to that control. AddItem either asks
 * the control to create a new section or adopts a given one at a position; Add and Insert both go
 * through it. Changes to items are reported back through Update, so the control refreshes one
 * section or all of them.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.ComCtrls {
  
  public partial class THeaderSections : TCollection {
    /// <summary>
    /// The owning control, set only by the constructor; GetOwner, Update and AddItem all reach it
    /// through this field.
    /// </summary>
    private TCustomHeaderControl FHeaderControl;

    protected override MarshalByRefObject GetOwner() {
      return this.FHeaderControl;
    }

    /// <summary>
    /// A null Item means the change is not tied to one section, so every section is refreshed;
    /// otherwise only the section at the item's index is.
    /// </summary>
    protected override void Update(TCollectionItem Item) {
      if (Item != null)
        this.FHeaderControl.UpdateSection(Item.Index);
      else
        this.FHeaderControl.UpdateSections();
    }

    internal THeaderSection GetSection(int b) {
      return GetItem(b) as THeaderSection;
    }

    internal void SetSection(int b, THeaderSection c) {
      SetItem(b, (TCollectionItem)c);
    }

    public THeaderSections(TCustomHeaderControl HeaderControl)
      : base(THeaderSection.nr.csn) {
      this.FHeaderControl = HeaderControl;
    }

    public THeaderSection Add() {
      return this.AddItem((THeaderSection)null, -1);
    }

    public THeaderSection AddItem(THeaderSection Item, int Index) {
      THeaderSection THeaderSection;
      if (Item == null) {
        THeaderSection = FHeaderControl.CreateSection();
      } else {
        THeaderSection = Item;
        if (Item != null) {
          THeaderSection.Collection = this;
          // A negative Index becomes Count - 1, read after Collection is set; for example, Count 3
          // gives position 2.
          if (Index < 0)
            Index = Count - 1;
          THeaderSection.Index = Index;
        }
      }
      return THeaderSection;
    }

    public THeaderSection Insert(int Index) {
      return AddItem(null, Index);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ns : TCollection.MetaTCollection {
			
      public virtual object __n44d8890f883820620ec58307(TCustomHeaderControl HeaderControl) {
        return (object)new THeaderSections(HeaderControl);
      }
			
      public ns() {
        FInstanceTypeHandle = typeof(THeaderSections).TypeHandle;
        FClassParent = TCollection.MetaTCollection.Instance;
      }

      static ns() {
        // Creates the shared ns instance first, then forces THeaderSections' class constructor to
        // run.
        cso = new THeaderSections.ns();
        RuntimeHelpers.RunClassConstructor(typeof(THeaderSections).TypeHandle);
      }
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public THeaderSection this[int Index] {
      get {
        return GetSection(Index);
      }
      set {
        SetSection(Index, value);
      }
    }





    // Static constructor
    static THeaderSections() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

  }  // ComCtrls.THeaderSections
}  // ComCtrls
