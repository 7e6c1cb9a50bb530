/*
 * Snapshots an object's state and restores it on disposal. The constructor copies the reference
 * object's state into a separate storage object. Dispose copies that state back to the reference
 * and then frees the storage. Calling Forget first clears the reference, so Dispose skips the
 * restore and only frees storage. The remaining members forward class and reflection queries to
 * the shared Delphi object helper.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using EDelphi = Elrevia.Delphi;

namespace Elrevia.Vcl
{
  [EDelphi.TUnitName("Elrevia.Vcl.Classes")]
  public class TRecall : IDisposable
  {
    /// <summary>
    /// Holds the saved copy of the state. This instance owns it, and Forget frees it.
    /// </summary>
    internal MarshalByRefObject FStorage;
    internal MarshalByRefObject FReference;
    /// <summary>
    /// Guards Dispose, so a second call neither restores nor frees again.
    /// </summary>
    protected internal bool Disposed_;

    public TRecall(MarshalByRefObject AStorage, MarshalByRefObject AReference) : base()
    {
      FStorage = AStorage;
      FReference = AReference;
      // Takes the snapshot right away, so the state that is saved is the one at construction time.
      Store();
    }

    [EDelphi.TIdentifier("Destroy")]
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Skipped after Forget, which nulls the reference, so a change the caller chose to keep is
        // not overwritten by the snapshot.
        if (FReference != null)
          (EDelphi.Units.System.GetClassHelper(FReference, typeof(TPersistentHelper)) as ad).Assign(FStorage);

        // Forget has to run after the restore, because it frees the storage that the restore reads
        // from.
        Forget();
        Disposed_ = true;
      }
    }

    public void Store()
    {
      // With a null reference nothing is copied and storage keeps its earlier state. Calling Store
      // again overwrites the snapshot with the reference's current state.
      if (FReference != null)
        (EDelphi.Units.System.GetClassHelper(FStorage, typeof(TPersistentHelper)) as ad).Assign(FReference);
    }

    public void Forget()
    {
      // Clearing the reference first makes a later Dispose skip the restore. Storage is freed in
      // either case and then set to null.
      FReference = null;
      EDelphi.TObjectHelper.Free(FStorage);
      FStorage = null;
    }

    [Browsable(false)]
    public MarshalByRefObject Reference
    {
      get
      {
        MarshalByRefObject Result;

        Result = FReference;
        return Result;
      }
    }

    public void Free()
    {
      // Goes through the helper's Free rather than Dispose, so whether the restore happens depends
      // on that helper.
      EDelphi.TObjectHelper.Free(this);
    }

    [return: EDelphi.TAliasType(typeof(EDelphi.ClassReference))]
    public EDelphi.ClassReference ClassType()
    {
      EDelphi.ClassReference Result;

      Result = EDelphi.TObjectHelper.ClassType(this);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static string ClassName(TRecall.kb Self)
    {
      string Result;

      Result = EDelphi.TObjectHelper.ClassName(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static bool ClassNameIs(TRecall.kb Self, [In] string Name)
    {
      bool Result;

      Result = EDelphi.TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    [return: EDelphi.TAliasType(typeof(EDelphi.ClassReference))]
    public static EDelphi.ClassReference ClassParent(TRecall.kb Self)
    {
      EDelphi.ClassReference Result;

      Result = EDelphi.TObjectHelper.ClassParent(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static Type ClassInfo(TRecall.kb Self)
    {
      Type Result;

      Result = EDelphi.TObjectHelper.ClassInfo(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static bool InheritsFrom(TRecall.kb Self, EDelphi.ClassReference AClass)
    {
      bool Result;

      Result = EDelphi.TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(TRecall.kb Self, [In] string AName)
    {
      MemberInfo Result;

      Result = EDelphi.TObjectHelper.MethodAddress(Self, AName);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static string MethodName(TRecall.kb Self, MemberInfo ACode)
    {
      string Result;

      Result = EDelphi.TObjectHelper.MethodName(Self, ACode);
      return Result;
    }

    public object FieldAddress([In] string AName)
    {
      object Result;

      Result = EDelphi.TObjectHelper.FieldAddress(this, AName);
      return Result;
    }

    public void Dispatch(ref object Message)
    {
      EDelphi.TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
