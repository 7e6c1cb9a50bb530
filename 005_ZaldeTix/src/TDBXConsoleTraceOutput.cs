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
	/// Trace output that writes each line to standard output.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXConsoleTraceOutput : TDBXTraceOutput {
		/// <summary>
		/// Console needs no opening, so this is empty.
		/// </summary>
		internal override void Open() {
		}
		/// <summary>
		/// Each line is written with a line end, followed by the same runtime call the file output
		/// uses after each write.
		/// </summary>
		internal override void WriteTraceln(string Line) {
			TextOutput.Output.WriteWideString(Line, 0).WriteLn();
			Elrevia.Delphi.Units.System.IOCheck();
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose() {
			if(!Disposed_) {
				base.Dispose();
				 Disposed_ = true;
			}
		}
		
		// Initialization for static fields of type TDBXConsoleTraceOutput
		static TDBXConsoleTraceOutput() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
