/*
 * Lists the four outcomes a wait can report.
 */
namespace Elrevia.Vcl.SyncObjs
{
	public enum TWaitResult : byte
	{
		wrSignaled = 0,
		wrTimeout = 1,
		wrAbandoned = 2,
		wrError = 3,
	}
}
