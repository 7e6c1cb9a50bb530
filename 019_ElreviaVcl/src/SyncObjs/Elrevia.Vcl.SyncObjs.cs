/*
 * Synchronization objects. TMutex wraps a named or unnamed operating-system mutex, which it either
 * creates or opens, and TCriticalSection wraps an in-process critical section. Each constructor
 * gets its native object at once. TMutex raises the last OS error when it cannot get or use its
 * handle. TCriticalSection keeps a valid flag so that its section is deleted only once.
 */
using System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.SyncObjs
{
public class TMutex : THandleObject
{
	/// <summary>
	/// Creates a new mutex with no security attributes, not initially owned, and with an empty
	/// name.
	/// </summary>
	public TMutex([System.Runtime.InteropServices.DefaultParameterValue(false)] bool UseCOMWait) : this(IntPtr.Zero, false, "", UseCOMWait)
	{
	}
	
	public TMutex(ref Elrevia.Vcl.Windows._SECURITY_ATTRIBUTES MutexAttributes, bool InitialOwner, [System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
	{
		// The bool is turned into a LongBool as 0 for false and -1 for true. A zero handle means
		// the call failed, and the check below raises from the last OS error.
		FHandle = Elrevia.Vcl.Windows.Unit.CreateMutex(MutexAttributes, (Elrevia.Delphi.LongBool)(-(InitialOwner ? 1 : 0)), Name);
		if (FHandle == 0)
		{
			Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
		}
	}
	
	public TMutex(IntPtr MutexAttributes, bool InitialOwner, [System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
	{
		FHandle = Elrevia.Vcl.Windows.Unit.CreateMutex(MutexAttributes, (Elrevia.Delphi.LongBool)(-(InitialOwner ? 1 : 0)), Name);
		if (FHandle == 0)
		{
			Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
		}
	}
	
	/// <summary>
	/// This overload opens an existing mutex by name with the requested access rights instead of
	/// creating one.
	/// </summary>
	public TMutex(uint DesiredAccess, bool InheritHandle, [System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
	{
		FHandle = Elrevia.Vcl.Windows.Unit.OpenMutex(DesiredAccess, (Elrevia.Delphi.LongBool)(-(InheritHandle ? 1 : 0)), Name);
		if (FHandle == 0)
		{
			Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
		}
	}

	public override void Acquire()
	{
		// uint.MaxValue asks for an unlimited wait. Only wrError raises here; any other result
		// returns normally.
		if (WaitFor(uint.MaxValue) == Elrevia.Vcl.SyncObjs.TWaitResult.wrError)
		{
			Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
		}
	}

	public override void Release()
	{
		// A zero result means the release failed, for example when the calling thread does not own
		// the mutex.
		if (Elrevia.Vcl.Windows.Unit.ReleaseMutex(FHandle) == (Elrevia.Delphi.LongBool)0)
		{
			Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
		}
	}

	static TMutex()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}

public class TCriticalSection : Elrevia.Vcl.SyncObjs.TSynchroObject, IDisposable
{
	public TCriticalSection()
	{
		// The section is initialized at construction, and FValid records that it must be deleted.
		Elrevia.Vcl.Windows.Unit.InitializeCriticalSection(out FSection);
		FValid = true;
	}

	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			// Dispose can run more than once. Disposed_ and FValid each make sure the section is
			// deleted a single time.
			if (FValid)
			{
				Elrevia.Vcl.Windows.Unit.DeleteCriticalSection(ref FSection);
				FValid = false;
			}
			GC.SuppressFinalize(this);
			Disposed_ = true;
		}
	}

	public override void Acquire()
	{
		Elrevia.Vcl.Windows.Unit.EnterCriticalSection(ref FSection);
	}

	public override void Release()
	{
		Elrevia.Vcl.Windows.Unit.LeaveCriticalSection(ref FSection);
	}

	public bool TryEnter()
	{
		// Returns at once: true when the section was entered, false when another thread holds it.
		return (uint)(int)Elrevia.Vcl.Windows.Unit.TryEnterCriticalSection(ref FSection) != 0;
	}

	/// <summary>
	/// Enter and Leave are aliases for Acquire and Release.
	/// </summary>
	public void Enter()
	{
		Acquire();
	}

	public void Leave()
	{
		Release();
	}

	protected Elrevia.Vcl.Windows._RTL_CRITICAL_SECTION FSection;

	protected bool FValid;

	protected internal bool Disposed_;

	static TCriticalSection()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
}
