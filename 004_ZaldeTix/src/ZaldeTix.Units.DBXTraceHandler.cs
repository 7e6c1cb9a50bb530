/*
 * Abstract trace sink: subclasses write messages through Trace and report through IsTracing
 * whether tracing is on, and the Tracing property calls IsTracing on each read.
 */
using ZaldeTix.Common;
using ZaldeTix.Schema;
namespace ZaldeTix
{
	#region Types
	public abstract class TDBXTraceHandler
	{
		public abstract void Trace(string Message);
		protected internal abstract bool IsTracing();
		#region Properties
		[System.ComponentModel.Browsable(false)]
		public bool Tracing
		{
			get
			{
				bool result;
				result = IsTracing();
				return result;
			}
		}
		#endregion
	}
	#endregion
}
