using System;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	// The Classes unit's thread support: the queue of calls that worker threads hand to the main
	// thread (TThread.Synchronize and Queue), and the event that wakes the main thread for them.
	public partial class Unit {
		// TThreadPriority mapped to System.Threading.ThreadPriority, by ordinal.
		internal static readonly ThreadPriority[] ThreadPriorities = {
			ThreadPriority.Lowest, ThreadPriority.BelowNormal, ThreadPriority.Normal,
			ThreadPriority.AboveNormal, ThreadPriority.Highest };

		internal static readonly object SyncProcCriticalSection = new object();
		// The pending TSyncProc entries, oldest first; null when none was ever queued.
		internal static TList FSynchronizeList;
		// Set when a call is queued or a thread ends; the main thread waits on it.
		internal static readonly ManualResetEvent SyncEvent = new ManualResetEvent(false);

		/// <summary>
		/// Called with the queuing thread as Sender whenever a call is queued, so an application
		/// can wake its message loop and run CheckSynchronize.
		/// </summary>
		public static TNotifyEvent WakeMainThread;

		/// <summary>
		/// Hooks the Forms unit sets: the application's exception handler, and the data module
		/// list's register and unregister routines (TDataModule calls them when set).
		/// </summary>
		public static TNotifyEvent ApplicationHandleException;
		public static TDataModuleProc AddDataModule;
		public static TDataModuleProc RemoveDataModule;

		internal static void NotifyWakeup() {
			SyncEvent.Set();
		}

		// A worker thread has ended: a main thread waiting in TThread.WaitFor looks again.
		internal static void e() {
			SyncEvent.Set();
		}

		/// <summary>
		/// Runs, on the main thread, the calls that worker threads queued, in the order queued, and
		/// releases each waiting worker. Waits up to Timeout ms for one to arrive first. Returns
		/// whether any ran.
		/// </summary>
		public static bool CheckSynchronize(int Timeout) {
			if (!object.Equals(Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread()))
				throw EThread.CreateFmt(EThread.lj.adw, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCheckSynchronizeError"), new object[] { Thread.CurrentThread.ManagedThreadId });
			if (Timeout > 0) SyncEvent.WaitOne(Timeout, false);
			SyncEvent.Reset();
			TList LocalList;
			lock (SyncProcCriticalSection) {
				LocalList = FSynchronizeList;
				FSynchronizeList = null;
			}
			if (LocalList == null || LocalList.Count == 0) return false;
			for (int I = 0; I < LocalList.Count; I++) {
				TSyncProc SyncProc = (TSyncProc)LocalList[I];
				try {
					SyncProc.SyncRec.FMethod();
				} catch (Exception E) {
					if (SyncProc.Queued) throw;
					SyncProc.SyncRec.FSynchronizeException = E;
				}
				if (!SyncProc.Queued) SyncProc.Signal.Set();
			}
			return true;
		}
	}
}
