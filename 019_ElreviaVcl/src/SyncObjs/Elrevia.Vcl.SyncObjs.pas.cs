/*
 * Wraps operating-system handles as synchronization objects. TSynchroObject gives overridable
 * Acquire and Release with empty bodies, plus forwarding to TObjectHelper. THandleObject owns an
 * int handle, closes it at most once on Dispose, and turns raw wait results into TWaitResult
 * values. TEvent creates an event handle and sets or resets it, and TSimpleEvent only forwards its
 * constructors to TEvent.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.SyncObjs
{
	public partial class TSynchroObject
	{
		/// <summary>
		/// Empty in the base class, so on a plain TSynchroObject this call has no effect; derived
		/// classes may override it.
		/// </summary>
		public virtual void Acquire()
		{
		}

		public virtual void Release()
		{
		}

		// Support routines for the VCL object system
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassParent(Self); }
		public static Type ClassInfo(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
	}

	public class THandleObject : TSynchroObject, IDisposable
	{
		protected internal int FHandle = 0;

		protected internal int FLastError = 0;

		protected internal bool FUseCOMWait = false;

		/// <summary>
		/// Guards Dispose so that repeated calls close the handle at most once.
		/// </summary>
		protected internal bool Disposed_ = false;

		public THandleObject([DefaultParameterValue(false)] bool UseCOMWait)
		{
			FUseCOMWait = UseCOMWait;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// A zero handle is never passed to CloseHandle, and zeroing FHandle afterwards
				// makes Handle read 0 once disposed.
				if (FHandle != 0)
					Elrevia.Vcl.Windows.Unit.CloseHandle(FHandle);
				FHandle = 0;
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Timeout goes unchanged to the wait call. FLastError changes only on the error paths that
		/// call GetLastError.
		/// </summary>
		public virtual TWaitResult WaitFor(uint Timeout)
		{
			uint mustBeCast = 0;
			if (FUseCOMWait)
			{
				// The COM-aware wait gets an array holding only this handle, and its index
				// out-parameter is ignored. The result is an HRESULT, not a WAIT_ code.
				int Result = Unit.WaitForMultipleHandles(0, Timeout, 1, new int[] { FHandle }, ref mustBeCast);
				// Both RPC_E_TIMEOUT and RPC_S_CALLPENDING count as timeouts. Any HRESULT other
				// than these and S_OK becomes wrError.
				if ((Result == unchecked((int)0x8001011F /*RPC_E_TIMEOUT*/)) || (Result == unchecked((int)0x80010115 /*RPC_S_CALLPENDING*/)))
					return TWaitResult.wrTimeout;
				if (Result == unchecked((int)0x0 /*S_OK*/))
					return TWaitResult.wrSignaled;
				FLastError = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
				return TWaitResult.wrError;
			}
			else
				switch (Elrevia.Vcl.Windows.Unit.WaitForSingleObject(Handle, Timeout))
				{
					case unchecked((uint)-1 /*results.WAIT_FAILED*/):
					{
						FLastError = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
						return TWaitResult.wrError;
					}
					case unchecked((uint)0x80 /*results.WAIT_ABANDONED*/):
						return TWaitResult.wrAbandoned;
					case unchecked((uint)0x0 /*results.WAIT_OBJECT_0*/):		
						return TWaitResult.wrSignaled;
					case unchecked((uint)0x102 /*results.WAIT_TIMEOUT*/):	
						return TWaitResult.wrTimeout;
					// Unlisted codes become wrError without refreshing FLastError, so LastError
					// may still hold an earlier value.
					default:
						return TWaitResult.wrError;
				}
		}

		[BrowsableAttribute(false)]
		public int LastError { get { return FLastError; } }

		[BrowsableAttribute(false)]
		public int Handle { get { return FHandle; } }
	}

	public class TEvent : THandleObject
	{
		public TEvent(ref _SECURITY_ATTRIBUTES EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
		{
			// Each bool becomes a LongBool by negation: true gives -1 and false gives 0. For
			// example, ManualReset true with InitialState false passes -1 and 0.
			FHandle = Elrevia.Vcl.Windows.Unit.CreateEvent(ref EventAttributes, (LongBool)(-(ManualReset ? 1 : 0)), (LongBool)(-(InitialState ? 1 : 0)), Name);
		}

		public TEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
		{
			FHandle = Elrevia.Vcl.Windows.Unit.CreateEvent(EventAttributes, (LongBool)(-(ManualReset ? 1 : 0)), (LongBool)(-(InitialState ? 1 : 0)), Name);
		}

		/// <summary>
		/// Builds a manual-reset event that starts non-signaled, passing IntPtr.Zero for the
		/// security attributes and an empty string for Name.
		/// </summary>
		public TEvent([DefaultParameterValue(false)] bool UseCOMWait) : this(IntPtr.Zero, true, false, "", UseCOMWait)
		{
		}

		public void SetEvent()
		{
			Elrevia.Vcl.Windows.Unit.SetEvent(Handle);
		}
		public void ResetEvent()
		{
			Elrevia.Vcl.Windows.Unit.ResetEvent(Handle);
		}
	}

	public class TSimpleEvent : TEvent
	{
		public TSimpleEvent(ref _SECURITY_ATTRIBUTES EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait) : base(ref EventAttributes, ManualReset, InitialState, Name, UseCOMWait)
		{
		}

		public TSimpleEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)] bool UseCOMWait): base(EventAttributes, ManualReset, InitialState, Name, UseCOMWait)
		{
		}

		public TSimpleEvent([DefaultParameterValue(false)] bool UseCOMWait) : base(UseCOMWait)
		{
		}
	}
}
