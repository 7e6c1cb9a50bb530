using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.SvcMgr
{
	/// <summary>
	/// A set of TCurrentStatus values, one bit per status in declaration order (the unit's
	/// PendingStatuses).
	/// </summary>
	[Flags]
	internal enum vp : byte
	{
		csStopped = 1, csStartPending = 2, csStopPending = 4, csRunning = 8,
		csContinuePending = 16, csPausePending = 32, csPaused = 64
	}

	public partial class TEventLogger
	{
		/// <summary>TEventLogger's class reference, which its class methods take.</summary>
		public class Meta : ClassReference
		{
			public static readonly Meta Instance = new Meta();
			public Meta() { FInstanceTypeHandle = typeof(TEventLogger).TypeHandle; }
		}
	}
}
