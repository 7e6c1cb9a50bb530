using System.ComponentModel;
using System.Threading;

using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SyncObjs;

namespace Elrevia.Vcl.Classes
{
	public abstract class TWin32Thread : TThread
	{
		internal int FThreadID;

		public TWin32Thread(bool CreateSuspended) : base(CreateSuspended)
		{
		}

		/// <summary>
		/// The creator blocks until the worker has stored its operating-system id, so ThreadID is
		/// valid once this returns.
		/// </summary>
		protected internal override void Initialize()
		{
			TWin32ThreadRunner ThreadSync = new TWin32ThreadRunner(this);
			FHandle = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadSync.ThreadProc));

			FCreated = true;
			FHandle.Start();
			// The wait ends only when the runner's Initialize sets the event on the new thread,
			// which happens before Execute.
			ThreadSync.FStartedEvent.WaitOne();
			// Suspension is applied only after the started signal, so the worker has already
			// recorded its id; the worker waits for it before Execute.
			if (FCreateSuspended)
			{
				Suspend();
				ThreadSync.FSuspendedEvent.Set();
			}
			// The event is closed only after WaitOne returns, because the worker sets it and the
			// creator alone waits on it.
			ThreadSync.FStartedEvent.Close();
		}

		[BrowsableAttribute(false)]
		public int ThreadID { get { return FThreadID; } }
	}

	internal class TWin32ThreadRunner : TThreadRunner
	{
		internal ManualResetEvent FStartedEvent;
		internal ManualResetEvent FSuspendedEvent;

		public TWin32ThreadRunner(TThread AThread) : base(AThread)
		{
			FStartedEvent = new ManualResetEvent(false);
			FSuspendedEvent = new ManualResetEvent(false);
		}

		/// <summary>
		/// Runs on the worker thread, so GetCurrentThreadId returns the id of that thread, not the
		/// creator's.
		/// </summary>
		public override void Initialize()
		{
			if (FThread is TWin32Thread)
			{
				TWin32Thread WinThread = (TWin32Thread)FThread;
				WinThread.FThreadID = (int)Elrevia.Vcl.Windows.Unit.GetCurrentThreadId();
			}
			// Setting the event earlier would let the creator read ThreadID before it is stored.
			FStartedEvent.Set();
			// A thread created suspended goes on to Execute only once the creator has suspended
			// it, so Execute runs after Resume.
			if (FThread.FCreateSuspended)
				FSuspendedEvent.WaitOne();
			FSuspendedEvent.Close();
		}
	}
}
