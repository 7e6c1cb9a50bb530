/*
 * Wraps a reader so that its use is traced under trace value 1024. The column list is written at
 * construction. Each successful Next is counted. A closing line with the row count is written
 * once, either when Next first returns false or, if that never happened, at disposal. FClosed is
 * what keeps that line from being written twice.
 */
#pragma warning disable 109
namespace ZaldeTix {
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;

	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceReader : TDBXDelegateReader {
		
		internal TDBXTraceFormatter FFormatter;
		
		/// <summary>
		/// This count goes up only when Next returns true. The final false call is not counted.
		/// </summary>
		internal long FNextCount;
		
		internal long FConnectionId;
		
		internal long FCommandId;
		
		internal long FReaderId;
		
		internal string FReaderName;
		
		/// <summary>
		/// FClosed is set by the first Next call that returns false, even when tracing is off.
		/// </summary>
		internal bool FClosed;
		
		// Print Columns
		internal void PrintColumns() {
			int I;
			TDBXValueType Column = default(TDBXValueType);
			// With no columns the bound is -1, so the loop does not run.
			int _Count_6 = GetColumnCount()-1;
			for(I = 0; I <= _Count_6; I++) {
				Column = GetValueType(I); // the columns are printed before the first Next, when only their types can be read
				FDBXContext.Trace(1024, " {" + Column.Name + "  " + FFormatter.ColumnTypeToStr(Column.DataType) + " }");
			}
		}
		
		public TDBXTraceReader(TDBXContext DBXContext, TDBXReader Reader, TDBXTraceFormatter Formatter, long ConnectionId, long CommandId, long ReaderId) : base (DBXContext, Reader) {
			FFormatter = Formatter;
			FConnectionId = ConnectionId;
			FCommandId = CommandId;
			FReaderId = ReaderId;
			// For example, connection 2, command 5 and reader 1 give "ReaderC2_5_1".
			FReaderName = "ReaderC" + Elrevia.Vcl.Units.SysUtils.IntToStr(ConnectionId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(CommandId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(ReaderId);
			if(FDBXContext.IsTracing(1024)) {
				PrintColumns();
			}
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose() {
			if(!Disposed_) {
				if(FDBXContext.IsTracing(1024)) {
					// A reader that was disposed before it was read to the end still reports its
					// row count here.
					if(!FClosed) {
						FDBXContext.Trace(1024, " { " + FReaderName + " closed.  " + Elrevia.Vcl.Units.SysUtils.IntToStr(FNextCount) + " row(s) read }");
					}
					// This line is written at every disposal while tracing is on, after any close
					// line.
					FDBXContext.Trace(1024, FFormatter.CallOpenProcedure("", "FreeAndNil") + FReaderName + FFormatter.CloseProcedure());
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public override bool Next() {
			bool Result = default(bool);
			Result = base.Next();
			if(Result) {
				FNextCount = FNextCount+1L;
			} else if(!FClosed) {
				if(FDBXContext.IsTracing(1024)) {
					FDBXContext.Trace(1024, " { " + FReaderName + " closed.  " + Elrevia.Vcl.Units.SysUtils.IntToStr(FNextCount) + " row(s) read }");
				}
				FClosed = true;
			}
			return Result;
		}
		
		// Initialization for static fields of type TDBXTraceReader
		static TDBXTraceReader() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
