/*
 * Wraps a TStream in a TStreamAdapter that also carries an integer modification time, which can be
 * read and set through IDatedStream.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	public class TDatedStreamAdapter : TStreamAdapter, IDatedStream
	{
		internal int modifyTime;

		protected internal int GetModifyTime()
		{
			return modifyTime;
		}

		int IDatedStream.GetModifyTime()
		{
			return this.GetModifyTime();
		}

		protected internal void SetModifyTime(int Time)
		{
			modifyTime = Time;
		}

		void IDatedStream.SetModifyTime(int Time)
		{
			this.SetModifyTime(Time);
		}

		public TDatedStreamAdapter([In] TStream Stream, int Date, [DefaultParameterValue(true)] bool Owned)
			: base(Stream, Unit.streamOwnerships[Owned?(1):(0)])
		{
			modifyTime = Date;
		}
	}
}
