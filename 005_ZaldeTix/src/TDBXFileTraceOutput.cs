#pragma warning disable 109
namespace ZaldeTix {
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;
	
	/// <summary>
	/// Trace output that writes lines to the file named by Name.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXFileTraceOutput : TDBXTraceOutput {
		
		internal Text FTraceFile;
		
		// open
		internal override void Open() {
			// The file variable is bound to Name before either branch opens it.
			Elrevia.Delphi.Units.System.__na044272106ae1f054dd32890(ref FTraceFile, Name);
			// Existing files and new files are opened by different calls, so both paths are kept.
			if(Elrevia.Vcl.Units.SysUtils.FileExists(Name)) {
				Elrevia.Delphi.Units.System.__ncc5d4a011bd1f27e1864c81e(FTraceFile);
				Elrevia.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			} else {
				Elrevia.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(FTraceFile);
				Elrevia.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
			// A marker line is written on every open so separate sessions are distinguishable in
			// one file.
			WriteTraceln("Log Opened ==========================================");
		}
		
		internal override void WriteTraceln(string Line) {
			FTraceFile.WriteWideString(Line, 0).WriteLn();
			Elrevia.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
		}
		
		// Destroy
		[TIdentifier("Destroy")]
		public override void Dispose() {
			if(!Disposed_) {
				// The file is closed before base disposal; Disposed_ keeps a second Dispose from
				// closing it again.
				Elrevia.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(FTraceFile);
				Elrevia.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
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
