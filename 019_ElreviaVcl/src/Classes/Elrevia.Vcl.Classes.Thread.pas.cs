/*
 * Runs a TThread's whole life on its worker thread. TWin32Thread.Initialize passes ThreadProc as
 * the start routine of a System.Threading.Thread. ThreadProc runs the virtual Initialize hook and
 * then Execute, and its finally block does the end-of-life work. The other members forward
 * object-system queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using TClass = Elrevia.Delphi.ClassReference;

using Elrevia.Vcl.SyncObjs;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Classes
{
	internal partial class TThreadRunner
	{
		public TThread FThread;

		public TThreadRunner(TThread AThread)
		{
			FThread = AThread;
		}

		public void ThreadProc()
		{
			bool FreeThread = false;
			try
			{
				// A thread already terminated here skips Initialize and Execute, but the finally
				// block still runs DoTerminate and sets FFinished.
				if (!FThread.Terminated)
				{
					try
					{
						Initialize();
						FThread.Execute();
					} catch (Exception E) {
						// Exceptions from Initialize or Execute are stored rather than rethrown,
						// so the cleanup in finally runs after a normal exit.
						FThread.FFatalException = E;
					}
				}
			} finally {
				// The free-on-terminate flag is read before DoTerminate runs, and its value at
				// that moment decides whether the object is freed last.
				FreeThread = FThread.FFreeOnTerminate;
				FThread.DoTerminate();
				FThread.FFinished = true;
				Unit.e();

				if (FreeThread)
					FThread.Free();
			}
		}




		/// <summary>
		/// Runs on the worker just before Execute. The base does nothing, and TWin32ThreadRunner
		/// overrides it to record the thread id and signal the creator.
		/// </summary>
		public virtual void Initialize()
		{
		}



		// Support routines for the VCL object system
		public void Free()
			{ TObjectHelper.Free(this); }
		[return: TAliasType(typeof(Elrevia.Delphi.TClass))]
		public TClass ClassType()
			{ return TObjectHelper.ClassType(this); }
		public static string ClassName(ll Self)
			{ return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(ll Self, [In] string Name)
			{ return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(Elrevia.Delphi.TClass))]
		public static TClass ClassParent(ll Self)
			{ return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(ll Self)
			{ return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(ll Self, TClass AClass)
			{ return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(ll Self, [In] string AName)
			{ return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(ll Self, MemberInfo ACode)
			{ return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([In] string AName)
			{ return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message)
			{ TObjectHelper.Dispatch(this, ref Message); }
	}
}
