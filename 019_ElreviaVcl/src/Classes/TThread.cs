/*
 * Runs the Execute work of TThread subclasses on a managed thread and lets that work hand
 * delegates to the main thread. Initialize builds the thread around TThreadRunner, starting it at
 * once or leaving FSuspendCount at 1 so the first Resume starts it. Synchronize and Queue put
 * TSyncProc entries on the shared Unit.FSynchronizeList under SyncProcCriticalSection. Synchronize
 * then blocks on an event, while Queue returns at once. On the main thread, WaitFor keeps running
 * CheckSynchronize while it waits, and failures in priority, suspend and wait calls are rethrown
 * as EThread through InternalError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Classes {

public partial class EThread : System.Exception {

/// <summary>
/// These factories build and return the exception without throwing it; InternalError throws what
/// CreateFmt returns.
/// </summary>
public static System.Exception CreateFmt(EThread.lj Self,  System.String Msg,  params System.Object[] Args) { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args); }
public static System.Exception CreateHelp(EThread.lj Self,  System.String Msg,  System.Int32 AHelpContext) { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
public static System.Exception CreateFmtHelp(EThread.lj Self,  System.String Msg,  System.Object[] Args,  System.Int32 AHelpContext) { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
public System.Int32 HResult() { return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this); }
public void Free() { TObjectHelper.Free(this); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
public static System.String ClassName(EThread.lj Self) { return TObjectHelper.ClassName(Self); }
public static System.Boolean ClassNameIs(EThread.lj Self,  System.String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(EThread.lj Self) { return TObjectHelper.ClassParent(Self); }
public static System.Type ClassInfo(EThread.lj Self) { return TObjectHelper.ClassInfo(Self); }
public static System.Boolean InheritsFrom(EThread.lj Self,  Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
public static System.Reflection.MemberInfo MethodAddress(EThread.lj Self,  System.String AName) { return TObjectHelper.MethodAddress(Self, AName); }
public static System.String MethodName(EThread.lj Self,  System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
public System.Object FieldAddress(System.String AName) { return TObjectHelper.FieldAddress(this, AName); }
public void Dispatch(ref System.Object Message) { TObjectHelper.Dispatch(this, ref Message); }

static EThread() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle); }

public EThread() {
}

public EThread(System.String message) : base(message) {
}

public EThread(System.String message, System.Exception innerException) : base(message, innerException) {
}

} /* EThread */

/// <summary>
/// Carries the target thread, the delegate to run on the main thread, and an exception slot that a
/// blocking Synchronize rethrows when set. It is copied by value into each call and list entry.
/// </summary>
[StructLayout(LayoutKind.Auto)]
public struct TSynchronizeRecord {
  public System.Object FThread;
  public Elrevia.Vcl.Classes.TThreadMethod FMethod;
  public System.Object FSynchronizeException;

  static TSynchronizeRecord() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
}

public abstract partial class TThread : System.Object, System.IDisposable {

protected internal abstract void Execute();

/// <summary>
/// A null argument returns without throwing. Otherwise the message, or ToString for a
/// non-Exception, is put into SThreadError and thrown as EThread without the original as inner
/// exception.
/// </summary>
internal void InternalError(System.Object E) {
  System.String S;

  if (E != null) {
    if (E is System.Exception) S = ((System.Exception) E).Message; else S = ((System.Object) E).ToString();
    throw EThread.CreateFmt(EThread.lj.adw, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SThreadError"), new System.Object[] { S });
  };
}

internal void InternalDoTerminate() {
  if (FOnTerminate != null) FOnTerminate(this);
}

/// <summary>
/// Maps the managed priority back by scanning tpLowest to tpHighest in Unit.ThreadPriorities. The
/// first match wins, so if two levels share a managed value the lower one is reported, and tpNormal
/// is returned when none matches.
/// </summary>
internal TThreadPriority GetPriority() {
  TThreadPriority Result = default(TThreadPriority);
  System.Threading.ThreadPriority TmpThreadPriority;
  TThreadPriority P;

  try {
    TmpThreadPriority = FHandle.Priority;
    Result = TThreadPriority.tpNormal;
    P = TThreadPriority.tpLowest;
    do   {
      if (Unit.ThreadPriorities[((System.Byte) P)] == TmpThreadPriority) {
        Result = P;
        break;
      };
      P = (TThreadPriority) (((System.Byte) P) + 1);
    } while (!(P == TThreadPriority.tpHighest + 1));
  } catch (System.Exception E) {
    InternalError(E);
  };
  return Result;
}

internal void SetPriority(TThreadPriority Value) {
  try {
    FHandle.Priority = Unit.ThreadPriorities[((System.Byte) Value)];
  } catch (System.Exception E) {
    InternalError(E);
  };
}

/// <summary>
/// Acts only on a change, and Resume removes one suspension level: after two Suspend calls, setting
/// false leaves FSuspendCount at 1 and Suspended still true.
/// </summary>
internal void SetSuspended(System.Boolean Value) {
  if (Value != FSuspended) if (Value) Suspend(); else Resume();
}

/// <summary>
/// On the main thread the method runs at once. Otherwise a TSyncProc is appended to the shared list
/// and the main thread is woken. A blocking call gets a ManualResetEvent, while a queued one has a
/// null Signal, which RemoveQueuedEvents uses to tell the two apart.
/// </summary>
internal static void Synchronize(Elrevia.Vcl.Classes.TThread.lk Self,  Elrevia.Vcl.Classes.TSynchronizeRecord ASyncRec,  [System.Runtime.InteropServices.DefaultParameterValue(false)] System.Boolean Queued) {
  TSyncProc Sync;

  if (object.Equals(System.Threading.Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread())) ASyncRec.FMethod(); else {
    if (!Queued) Sync.Signal = new System.Threading.ManualResetEvent(false); else Sync.Signal = null;
    try {
      lock(Unit.SyncProcCriticalSection) {
        Sync.Queued = Queued;
        if (Unit.FSynchronizeList == null) Unit.FSynchronizeList = new TList();
        Sync.SyncRec = ASyncRec;
        lock(Unit.FSynchronizeList) {
          Unit.FSynchronizeList.Add(Sync);
        };
        Unit.NotifyWakeup();
        if (Unit.WakeMainThread != null) Unit.WakeMainThread(Sync.SyncRec.FThread);
        if (!Queued) {
          // The critical section is released while waiting so the main thread can take it to
          // process the list. It is re-entered before the lock block ends so the lock's own exit
          // stays balanced.
          System.Threading.Monitor.Exit(Unit.SyncProcCriticalSection);
          try {
            Sync.Signal.WaitOne();
          } finally {
            System.Threading.Monitor.Enter(Unit.SyncProcCriticalSection);
          };
        };
      }
    } finally {
      if (!Queued) Sync.Signal.Close();
    };
    if (!Queued && ASyncRec.FSynchronizeException != null) throw (System.Exception) ASyncRec.FSynchronizeException;
  };
}

/// <summary>
/// Because the constructor calls this virtual method, an override runs before the subclass
/// constructor body. A suspended thread is not started; FSuspendCount 1 makes the first Resume call
/// Start instead of Thread.Resume.
/// </summary>
protected internal virtual void Initialize() {
  TThreadRunner TmpThreadRunner;

  TmpThreadRunner = new Elrevia.Vcl.Classes.TThreadRunner(this);
  FHandle = new System.Threading.Thread(new System.Threading.ThreadStart(TmpThreadRunner.ThreadProc));
  if (!FCreateSuspended) {
    FCreated = true;
    FHandle.Start();
  } else FSuspendCount = 1;
}

/// <summary>
/// Runs the OnTerminate handler on the main thread and waits for it; nothing is sent when no
/// handler is set.
/// </summary>
protected internal virtual void DoTerminate() {
  if (FOnTerminate != null) Synchronize(new Elrevia.Vcl.Classes.TThreadMethod(InternalDoTerminate));
}

protected internal void Queue(Elrevia.Vcl.Classes.TThreadMethod AMethod) {
  TSynchronizeRecord SyncRec;

  SyncRec.FThread = this;
  SyncRec.FSynchronizeException = null;
  SyncRec.FMethod = AMethod;
  Synchronize((System.Object) Elrevia.Delphi.Units.System.ClassOfObject(this) as Elrevia.Vcl.Classes.TThread.lk, SyncRec, true);
}

/// <summary>
/// Reuses the FSyncRec field and blocks until the entry's event is signaled.
/// </summary>
protected internal void Synchronize(Elrevia.Vcl.Classes.TThreadMethod Method) {
  FSyncRec.FThread = this;
  FSyncRec.FSynchronizeException = null;
  FSyncRec.FMethod = Method;
  Synchronize((System.Object) Elrevia.Delphi.Units.System.ClassOfObject(this) as Elrevia.Vcl.Classes.TThread.lk, FSyncRec, false);
}

/// <summary>
/// WaitFor reports this as UInt32, so -1 comes back as 4294967295.
/// </summary>
protected internal System.Int32 ReturnValue {
  get {
    System.Int32 Result;

    Result = FReturnValue;
    return Result;
  } /* ReturnValue_get */
  set {
    FReturnValue = value;
  } /* ReturnValue_set */
}

/// <summary>
/// Set only by Terminate, which does not stop the thread. Dispose waits for the thread after
/// setting it, so an Execute that never reads the flag keeps Dispose waiting.
/// </summary>
protected internal System.Boolean Terminated {
  get {
    System.Boolean Result;

    Result = FTerminated;
    return Result;
  } /* Terminated_get */
}

public TThread(System.Boolean CreateSuspended) : base() {
  FSuspended = CreateSuspended;
  FCreateSuspended = CreateSuspended;
  Initialize();
}

public virtual void Dispose() {
  if (!Disposed_) {
    // Only a thread that was started and has not finished is stopped; it is flagged, resumed if it
    // is suspended, and waited for.
    if ((FHandle != null) && FCreated && !FFinished) {
      Terminate();
      while (FSuspendCount > 0) Resume();
      // On the main thread this wait also runs pending synchronize calls, so a worker blocked in
      // Synchronize during shutdown can finish.
      WaitFor();
    };
    // Drops queued entries still in the list that name this thread, so they do not run after
    // disposal.
    RemoveQueuedEvents((System.Object) Elrevia.Delphi.Units.System.ClassOfObject(this) as Elrevia.Vcl.Classes.TThread.lk, this, null);
    FHandle = null;
    TObjectHelper.Free(FFatalException);
    Disposed_ = true;
  };
}

/// <summary>
/// Each call undoes one Suspend. Only the call that reaches 0 starts a never-started thread or
/// resumes a suspended one, and clears FSuspended. Example: a count of 2 becomes 1 and the thread
/// stays suspended. With a count of 0, nothing happens.
/// </summary>
public void Resume() {
  if (FSuspendCount > 0) {
    lock(this) {
      --FSuspendCount;
      if (FSuspendCount == 0) {
        if (!FCreated) {
          FCreated = true;
          FHandle.Start();
        } else FHandle.Resume();
        FSuspended = false;
      };
    };
  };
}

/// <summary>
/// FSuspended is set before the managed suspend. If that throws, the old flag is restored,
/// FSuspendCount is left unchanged and InternalError throws EThread.
/// </summary>
public void Suspend() {
  System.Boolean OldSuspended;

  OldSuspended = FSuspended;
  try {
    lock(this) {
      FSuspended = true;
      FHandle.Suspend();
      ++FSuspendCount;
    };
  } catch (System.Exception E) {
    FSuspended = OldSuspended;
    InternalError(E);
  };
}

public void Terminate() {
  FTerminated = true;
}

public System.UInt32 WaitFor() {
  System.UInt32 Result = default(System.UInt32);

  WaitFor(-1, ref Result);
  return (uint)Result;
}

/// <summary>
/// On the main thread, an infinite wait is split into 500 ms joins; between them it waits up to 500
/// ms on SyncEvent and runs CheckSynchronize, so a worker blocked in Synchronize does not deadlock
/// against this wait. Any other case is a single Join; on timeout it returns false and leaves
/// ReturnValue unchanged.
/// </summary>
public System.Boolean WaitFor(System.Int32 TimeOut,  ref System.UInt32 ReturnValue) {
  System.Boolean Result = false;

  try {
    Result = false;
    if (TimeOut == -1) if (object.Equals(System.Threading.Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread())) {
      while (FHandle.Join(500) == false) {
        if (Unit.SyncEvent.WaitOne(500, true)) Unit.CheckSynchronize(0);
      };
      Result = true;
      ReturnValue = (System.UInt32) FReturnValue;
      return Result;
    };
    Result = FHandle.Join(TimeOut);
    if (Result) ReturnValue = (System.UInt32) FReturnValue;
  } catch (System.Exception E) {
    InternalError(E);
  };
  return Result;
}

/// <summary>
/// With no thread, the entry has a null FThread, so RemoveQueuedEvents can remove it only by
/// matching its method.
/// </summary>
public static void Queue(Elrevia.Vcl.Classes.TThread.lk Self,  Elrevia.Vcl.Classes.TThread AThread,  Elrevia.Vcl.Classes.TThreadMethod AMethod) {
  TSynchronizeRecord SyncRec;

  if (AThread != null) AThread.Queue(AMethod); else {
    SyncRec.FThread = null;
    SyncRec.FSynchronizeException = null;
    SyncRec.FMethod = AMethod;
    Synchronize(Self, SyncRec, true);
  };
}

/// <summary>
/// Walks backward so Delete(I) never shifts an entry not yet visited: with three entries, deleting
/// index 2 leaves 1 and 0 where they were. Only queued entries, those with a null Signal, are
/// removed, matching either AThread or AMethod; passing both as null removes nothing.
/// </summary>
public static void RemoveQueuedEvents(Elrevia.Vcl.Classes.TThread.lk Self,  Elrevia.Vcl.Classes.TThread AThread,  Elrevia.Vcl.Classes.TThreadMethod AMethod) {
  System.Int32 I;
  TSyncProc SyncProc;

  lock(Unit.SyncProcCriticalSection) {
    if (Unit.FSynchronizeList != null) {
      I = Unit.FSynchronizeList.Count - 1;
      if (I >= 0) {
        do   {
          SyncProc = (TSyncProc) Unit.FSynchronizeList[I];
          if (SyncProc.Signal == null) if (AThread != null && object.Equals(SyncProc.SyncRec.FThread, AThread) || AMethod != null && AMethod.Equals(SyncProc.SyncRec.FMethod)) Unit.FSynchronizeList.Delete(I);
          --I;
        } while (!(I == -1));
      };
    };
  };
}

public static void StaticQueue(Elrevia.Vcl.Classes.TThread.lk Self,  Elrevia.Vcl.Classes.TThread AThread,  Elrevia.Vcl.Classes.TThreadMethod AMethod) {
  Queue(Self, AThread, AMethod);
}

[System.ComponentModel.Browsable(false)]
public System.Object FatalException {
  get {
    System.Object Result;

    Result = FFatalException;
    return Result;
  } /* FatalException_get */
}

[System.ComponentModel.Browsable(false)]
public System.Boolean FreeOnTerminate {
  get {
    System.Boolean Result;

    Result = FFreeOnTerminate;
    return Result;
  } /* FreeOnTerminate_get */
  set {
    FFreeOnTerminate = value;
  } /* FreeOnTerminate_set */
}

[System.ComponentModel.Browsable(false)]
public System.Threading.Thread Handle {
  get {
    System.Threading.Thread Result;

    Result = FHandle;
    return Result;
  } /* Handle_get */
}

[System.ComponentModel.Browsable(false)]
public Elrevia.Vcl.Classes.TThreadPriority Priority {
  get {
    Elrevia.Vcl.Classes.TThreadPriority Result;

    Result = GetPriority();
    return Result;
  } /* Priority_get */
  set {
    SetPriority(value);
  } /* Priority_set */
}

[System.ComponentModel.Browsable(false)]
public System.Boolean Suspended {
  get {
    System.Boolean Result;

    Result = FSuspended;
    return Result;
  } /* Suspended_get */
  set {
    SetSuspended(value);
  } /* Suspended_set */
}

internal System.Threading.Thread FHandle;

/// <summary>
/// The synchronized accessors lock on the instance, the same monitor that Resume and Suspend take.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public Elrevia.Vcl.Classes.TNotifyEvent get_OnTerminate() {
  Elrevia.Vcl.Classes.TNotifyEvent Result;

  Result = FOnTerminate;
  return Result;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public void set_OnTerminate(Elrevia.Vcl.Classes.TNotifyEvent Value) {
  FOnTerminate = Value;
}

/// <summary>
/// Holds one handler. Add replaces rather than combines, so adding A then B leaves only B, and
/// remove clears only when given the stored delegate.
/// </summary>
[System.ComponentModel.Browsable(false)] public event Elrevia.Vcl.Classes.TNotifyEvent OnTerminate {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {
    set_OnTerminate(value);
  } /* OnTerminate_add */

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {
    if (get_OnTerminate() == value) set_OnTerminate(null);
  } /* OnTerminate_remove */

}

public void Free() { TObjectHelper.Free(this); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
public static System.String ClassName(TThread.lk Self) { return TObjectHelper.ClassName(Self); }
public static System.Boolean ClassNameIs(TThread.lk Self,  System.String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(TThread.lk Self) { return TObjectHelper.ClassParent(Self); }
public static System.Type ClassInfo(TThread.lk Self) { return TObjectHelper.ClassInfo(Self); }
public static System.Boolean InheritsFrom(TThread.lk Self,  Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
public static System.Reflection.MemberInfo MethodAddress(TThread.lk Self,  System.String AName) { return TObjectHelper.MethodAddress(Self, AName); }
public static System.String MethodName(TThread.lk Self,  System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
public System.Object FieldAddress(System.String AName) { return TObjectHelper.FieldAddress(this, AName); }
public void Dispatch(ref System.Object Message) { TObjectHelper.Dispatch(this, ref Message); }

internal System.Int32 FReturnValue;
internal System.Boolean FTerminated;
internal System.Boolean FSuspended;
internal System.Boolean FCreateSuspended;
/// <summary>
/// True once FHandle.Start has been called; Resume uses it to choose Start over Thread.Resume, and
/// Dispose stops only created threads.
/// </summary>
internal System.Boolean FCreated;
protected internal System.Boolean Disposed_;
internal System.Boolean FFreeOnTerminate;
internal System.Boolean FFinished;
internal Elrevia.Vcl.Classes.TNotifyEvent FOnTerminate;
/// <summary>
/// Depth of Suspend calls not yet undone by Resume; it is 1 after a suspended construction.
/// </summary>
internal System.Int32 FSuspendCount;
internal Elrevia.Vcl.Classes.TSynchronizeRecord FSyncRec;
internal System.Object FFatalException;

static TThread() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle); }
} /* TThread */

/// <summary>
/// One list entry: the record copy, whether it was queued, and the event a blocking caller waits
/// on, which is null for queued entries.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct TSyncProc {
  public Elrevia.Vcl.Classes.TSynchronizeRecord SyncRec;
  public System.Boolean Queued;
  public System.Threading.ManualResetEvent Signal;

  static TSyncProc() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
}
} /* Elrevia.Vcl.Classes */
