/*
 * Keeps a list of object items inside a TThreadList, so each read, write, insert and removal runs
 * with that list locked and releases it in a finally block. The public members and the explicit
 * IInterfaceList methods forward to the protected Get, Put, GetCount, SetCount, GetCapacity and
 * SetCapacity methods, and each of those takes the lock itself. Before an item is removed, its
 * slot is set to null. Add and Insert first place a null and then fill that slot. Lock and Unlock
 * expose the same lock to callers, who must pair them, and the metaclass helpers at the top
 * forward to TObjectHelper.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Classes
{
  public partial class TInterfaceList : IInterfaceList
  {
    public void Free()
    {
      TObjectHelper.Free( this );
    }

    [return: TAliasType( typeof( TClass ) )]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType( this );
    }

    /// <summary>
    /// The metaclass forms take Self as MetaTInterfaceList and cast it to ClassReference before
    /// calling the matching TObjectHelper method.
    /// </summary>
    public static string ClassName( MetaTInterfaceList Self )
    {
      return TObjectHelper.ClassName( (ClassReference)Self );
    }

    public static bool ClassNameIs( MetaTInterfaceList Self, [In] string Name )
    {
      return TObjectHelper.ClassNameIs( (ClassReference)Self, Name );
    }

    [return: TAliasType( typeof( TClass ) )]
    public static ClassReference ClassParent( MetaTInterfaceList Self )
    {
      return TObjectHelper.ClassParent( (ClassReference)Self );
    }

    public static Type ClassInfo( MetaTInterfaceList Self )
    {
      return TObjectHelper.ClassInfo( (ClassReference)Self );
    }

    public static bool InheritsFrom( MetaTInterfaceList Self, ClassReference AClass )
    {
      return TObjectHelper.InheritsFrom( (ClassReference)Self, AClass );
    }

    public static MemberInfo MethodAddress( MetaTInterfaceList Self, [In] string AName )
    {
      return TObjectHelper.MethodAddress( (ClassReference)Self, AName );
    }

    public static string MethodName( MetaTInterfaceList Self, MemberInfo ACode )
    {
      return TObjectHelper.MethodName( (ClassReference)Self, ACode );
    }

    public object FieldAddress( [In] string AName )
    {
      return TObjectHelper.FieldAddress( this, AName );
    }

    public void Dispatch( ref object Message )
    {
      TObjectHelper.Dispatch( this, ref Message );
    }

    /// <summary>
    /// This is the only store for the items, and every list member reaches them through LockList on
    /// it. The constructor sets it, and only Clear checks it for null before use.
    /// </summary>
    internal TThreadList FList;

    protected internal object Get( Int32 Index )
    {
      TList LList = FList.LockList(  );
      try
      {
        // Valid indices run from 0 to Count - 1. For a list of 3 items, an index of 3 or -1 is
        // reported through TList.Error with the list index message and the bad index.
        if ( ( Index < 0 ) || ( Index >= LList.Count ) )
          TList.Error( TObjectHelper.ClassType( LList ) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString( typeof( Elrevia.Vcl.RTLConsts.Unit ), "Elrevia.Vcl.RTLConsts:SListIndexError" ), Index );
        return LList.List[Index] as object;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    object IInterfaceList.Get( System.Int32 Index )
    {
      return this.Get( Index );
    }
    protected internal Int32 GetCapacity()
    {
      TList LList = FList.LockList(  );
      try
      {
        return LList.Capacity;
        
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    Int32 IInterfaceList.GetCapacity()
    {
      return this.GetCapacity(  );
    }
    protected internal Int32 GetCount()
    {
      TList LList = FList.LockList(  );
      try
      {
        return LList.Count;
        
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    Int32 IInterfaceList.GetCount()
    {
      return this.GetCount(  );
    }
    /// <summary>
    /// Replaces an item in place under the lock, using the same bounds check as Get, so it cannot
    /// grow the list.
    /// </summary>
    protected internal void Put( Int32 Index, [In]object Item )
    {
      TList LList = FList.LockList(  );
      try
      {
        if ( ( Index < 0 ) || ( Index >= LList.Count ) )
          TList.Error( TObjectHelper.ClassType( LList ) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString( typeof( Elrevia.Vcl.RTLConsts.Unit ), "Elrevia.Vcl.RTLConsts:SListIndexError" ), Index );
        LList.List[Index] = (object)Item;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    void IInterfaceList.Put( Int32 Index, object Item )
    {
      this.Put( Index, Item );
    }
    protected internal void SetCapacity( Int32 NewCapacity )
    {
      TList LList = FList.LockList(  );
      try
      {
        LList.Capacity = NewCapacity ;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    void IInterfaceList.SetCapacity( Int32 NewCapacity )
    {
      this.SetCapacity( NewCapacity );
    }
    protected internal void SetCount( Int32 NewCount )
    {
      TList LList = FList.LockList(  );
      try
      {
        LList.Count = NewCount ;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    void IInterfaceList.SetCount( Int32 NewCount )
    {
      this.SetCount( NewCount );
    }

    [Browsable(false)]
    public Int32 Capacity
    {
      get
      {
        return GetCapacity(  );
      }
      set
      {
        SetCapacity( value );
      }
    }
    [Browsable(false)]
    public Int32 Count
    {
      get
      {
        return GetCount(  );
      }
      set
      {
        SetCount( value );
      }
    }
    /// <summary>
    /// The Items indexer sends reads to Get and writes to Put, so both paths take the lock and
    /// apply the bounds check.
    /// </summary>
    [Browsable(false)]
    [IndexerName("Items")]
    public object this[Int32 Index]
    {
      get
      {
        return Get( Index );
      }
      [param: In]
      set
      {
        Put( Index, value );
      }
    }
    public TInterfaceList(  )
    {
      FList = new TThreadList(  );
    }

    /// <summary>
    /// Does nothing when FList is null. For a Count of 3, Limit starts at 2 and becomes 3 after the
    /// increment, so the loop sets slots 0, 1 and 2 to null before LList.Clear runs. On an empty
    /// list Limit is -1 and the loop is skipped.
    /// </summary>
    public void Clear()
    {
      if ( FList != null )
      {
        Int32 I;
        Int32 Limit;
        TList LList = FList.LockList(  );
        try
        {
          I = 0;
          Limit = LList.Count - 1;
          if ( Limit >= I )
          {
            Limit += 1;
            do
            {
              LList.List[I] = (object)null;
              I += 1;
            }
            while ( I != Limit );
          }
          LList.Clear(  );
        }
        finally
        {
          FList.UnlockList(  );
        }
      }
    }

    public void Delete( Int32 Index )
    {
      TList LList = FList.LockList(  );
      try
      {
        // Put sets the slot to null and checks Index, so a bad index is reported before
        // LList.Delete runs.
        this.Put( Index, (object)null );
        LList.Delete( Index );
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    public void Exchange( Int32 Index1, Int32 Index2 )
    {
      TList LList = FList.LockList(  );
      try
      {
        LList.Exchange( Index1, Index2 );
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    /// <summary>
    /// Returns this instance after LList.Expand, so calls can be chained.
    /// </summary>
    public TInterfaceList Expand()
    {
      TList LList = FList.LockList(  );
      try
      {
        LList.Expand(  );
        return this;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    /// <summary>
    /// Goes through Get, so on an empty list index 0 is reported as an index error.
    /// </summary>
    public object First()
    {
      return this.Get( 0 );
    }

    public Int32 IndexOf( [In]object Item )
    {
      TList LList = FList.LockList(  );
      try
      {
        return LList.IndexOf( Item );
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    /// <summary>
    /// Adds a null to take the next slot, then stores Item at the index Add returned, and that
    /// index is also the result.
    /// </summary>
    public Int32 Add( [In]object Item )
    {
      TList LList = FList.LockList(  );
      Int32 Result;
      try
      {
        Result = LList.Add( (object)null );
        LList.List[Result] = Item;
        
      }
      finally
      {
        FList.UnlockList(  );
      }
      return Result;
    }

    /// <summary>
    /// Inserts a null at Index, which moves later items up by one, then stores Item in that slot.
    /// </summary>
    public void Insert( Int32 Index, [In]object Item )
    {
      TList LList = FList.LockList(  );
      try
      {
        LList.Insert( Index, (object)null);
        LList.List[Index] = Item;
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    /// <summary>
    /// Count - 1 is read while the list is locked. On an empty list Get receives -1 and reports an
    /// index error.
    /// </summary>
    public object Last()
    {
      TList LList = FList.LockList(  );
      try
      {
        return Get( LList.Count - 1 );
      }
      finally
      {
        FList.UnlockList(  );
      }
    }

    /// <summary>
    /// When IndexOf finds the item, this sets that slot to null, deletes it and returns its index.
    /// Otherwise it returns the IndexOf result unchanged, which is not above -1.
    /// </summary>
    public Int32 Remove( [In]object Item )
    {
      Int32 Result;
      TList LList = FList.LockList(  );
      try
      {
        Result = LList.IndexOf( Item );
        if ( Result > ( -1 ) )
        {
          LList.List[Result] = (object)null;
          LList.Delete( Result );
        }
      }
      finally
      {
        FList.UnlockList(  );
      }
      return Result;
    }

    /// <summary>
    /// Takes the list lock and discards the TList it returns. Each Lock call must be matched by an
    /// Unlock call.
    /// </summary>
    public void Lock()
    {
      FList.LockList(  );
    }

    public void Unlock()
    {
      FList.UnlockList(  );
    }

    /// <summary>
    /// Runs the class constructor of Elrevia.Vcl.Classes.Unit before TInterfaceList is first used,
    /// so that unit is set up first.
    /// </summary>
    static TInterfaceList()
    {
      RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Classes.Unit ).TypeHandle );
    }
  }
}
