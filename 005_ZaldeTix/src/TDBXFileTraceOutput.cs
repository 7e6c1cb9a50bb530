/*
 * Sends trace lines to a text file whose path is Name, and closes that file when the object is
 * disposed. Open binds FTraceFile to the path and writes a header line, so it must run before any
 * WriteTraceln call. If the file exists, new lines are appended to it; otherwise the file is
 * created.
 */
#pragma warning disable 109
namespace ZaldeTix {
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;
	
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXFileTraceOutput : TDBXTraceOutput {
		
		internal Text FTraceFile;
		
		// open
		internal override void Open() {
			// Assign has to come before Append or Rewrite, because both work on the handle that it
			// binds to Name.
			Elrevia.Delphi.Units.System.Assign(ref FTraceFile, Name);
			if(Elrevia.Vcl.Units.SysUtils.FileExists(Name)) {
				Elrevia.Delphi.Units.System.Append(FTraceFile);
				Elrevia.Delphi.Units.System.IOCheck();
			} else {
				Elrevia.Delphi.Units.System.Rewrite(FTraceFile);
				Elrevia.Delphi.Units.System.IOCheck();
			}
			// Every Open writes this header, so separate sessions appended to one file stay apart.
			WriteTraceln("Log Opened ==========================================");
		}
		
		internal override void WriteTraceln(string Line) {
			// IOCheck runs after each write, so a failed write surfaces at once.
			FTraceFile.WriteWideString(Line, 0).WriteLn();
			Elrevia.Delphi.Units.System.IOCheck();
		}
		
		// Destroy
		[TIdentifier("Destroy")]
		public override void Dispose() {
			if(!Disposed_) {
				// The Disposed_ guard keeps Close from running twice on the same handle.
				Elrevia.Delphi.Units.System.Close(FTraceFile);
				Elrevia.Delphi.Units.System.IOCheck();
				base.Dispose();
				 Disposed_ = true;
			}
		}
		
		// Initialization for static fields of type TDBXFileTraceOutput
		static TDBXFileTraceOutput() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
