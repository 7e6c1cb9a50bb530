using Elrevia.Vcl.SyncObjs;

namespace Elrevia.Vcl.Forms {
	/// <summary>
	/// The event the hint watcher thread waits on: unnamed, manual reset, unsignalled until the
	/// application signals it at shutdown.
	/// </summary>
	public class THintDoneEvent : TSimpleEvent {
		public THintDoneEvent() : base(false) {
		}
	}
}
