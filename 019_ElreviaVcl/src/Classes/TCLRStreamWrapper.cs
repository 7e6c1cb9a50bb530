/*
 * Adapts a System.IO.Stream to TStream. Reads, size changes and seeks go straight to the wrapped
 * stream, while a failing write is reported as a count of 0 instead of an exception. Dispose
 * closes the wrapped stream once and marks the wrapper disposed.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.Classes {

	public partial class TCLRStreamWrapper : TStream, System.IDisposable {
		/// <summary>
		/// The wrapped stream; every member here forwards to it.
		/// </summary>
		protected internal System.IO.Stream FHandle;

		protected internal override void SetSize(long NewSize)  //SetSize
{
			FHandle.SetLength(NewSize);
		}

		public TCLRStreamWrapper(System.IO.Stream AHandle) {
			FHandle = AHandle;
		}

		public virtual void Dispose() {
			// Disposed_ makes a second call do nothing, and a null handle is skipped.
			if (!Disposed_) {
				if (FHandle != null) FHandle.Close();
				Disposed_ = true;
			}
		}

		public override int Read(ref byte[] Buffer, int Offset, int Count)  //Read
{
			return (FHandle.Read(Buffer, Offset, Count));
		}

		public override int Write(byte[] Buffer, int Offset, int Count)  //Write
{
			int Result;
			try {
				FHandle.Write(Buffer, Offset, Count);
				Result = Count;
			}
			catch (System.Exception e) {
				// The caught exception is published as CurrentException while the handler runs,
				// unwrapped first when it is a RuntimeWrappedException. It is cleared again before
				// 0 is returned.
				Elrevia.Delphi.Units.System.CurrentException = (e is RuntimeWrappedException) ? ((RuntimeWrappedException) e).WrappedException : e;
				Result = 0;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return Result;
		}

		public override long Seek(long Offset, TSeekOrigin Origin)  //Seek
{
			// The TSeekOrigin ordinal indexes the SeekOrigins table to get the origin for the
			// wrapped stream.
			return (FHandle.Seek(Offset, Elrevia.Vcl.Classes.Unit.SeekOrigins[(int) Origin]));
		}

		[Browsable(false)] public System.IO.Stream Handle {
			get {
				return FHandle;
			}
		}

		/// <summary>
		/// Runs the unit's class constructor first, so unit-level state such as SeekOrigins is set
		/// up before this type is used.
		/// </summary>
		static TCLRStreamWrapper() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		protected internal bool Disposed_;
	}
}
