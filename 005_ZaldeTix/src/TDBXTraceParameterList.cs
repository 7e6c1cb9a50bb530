/*
 * Wraps a parameter list so that a command's parameters can be traced. The wrapper keeps a
 * formatter, a parameters name, and the connection and command ids. Each override here calls the
 * base method with the same arguments and returns the base result unchanged, so the list behaves
 * like the wrapped one. The constructor passes the context, command and list to the delegate base.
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
	public partial class TDBXTraceParameterList : TDBXDelegateParameterList {
		protected TDBXTraceFormatter FFormatter;
		/// <summary>
		/// The name is set once by the constructor and read back by GetName.
		/// </summary>
		protected string FParametersName;
		protected long FConnectionId;
		protected long FCommandId;
		protected string GetName() {
			string Result = default(string);
			Result = FParametersName;
			return Result;
		}
		/// <summary>
		/// The base method looks up the parameter by its ordinal and returns it unchanged.
		/// </summary>
		protected internal override TDBXParameter GetParameterByOrdinal([In] int Ordinal) {
			TDBXParameter Result = default(TDBXParameter);
			Result = base.GetParameterByOrdinal(Ordinal);
			return Result;
		}
		protected internal override int GetCount() {
			int Result = default(int);
			Result = base.GetCount();
			return Result;
		}
		/// <summary>
		/// The base takes the context, command and parameters in a different order from this
		/// constructor's arguments.
		/// </summary>
		public TDBXTraceParameterList(TDBXCommand Command, TDBXParameterList Parameters, TDBXContext DBXContext, TDBXTraceFormatter Formatter, string ParametersName, long ConnectionId, long CommandId) : base (DBXContext, Command, Parameters) {
			FFormatter = Formatter;
			FConnectionId = ConnectionId;
			FCommandId = CommandId;
			FParametersName = ParametersName;
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose() {
			// The Disposed_ flag turns a second Dispose call into a no-op.
			if(!Disposed_) {
				base.Dispose();
				 Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The new count goes to the wrapped list, so later ordinal lookups see the resized list.
		/// </summary>
		public override void SetCount([In] int Count) {
			base.SetCount(Count);
		}
		
		public override void AddParameter(TDBXParameter Parameter) {
			base.AddParameter(Parameter);
		}
		
		public override void SetParameter([In] int Ordinal, [In] TDBXParameter Parameter) {
			base.SetParameter(Ordinal, Parameter);
		}
		
		public override void InsertParameter(int Ordinal, TDBXParameter Parameter) {
			base.InsertParameter(Ordinal, Parameter);
		}
		
		/// <summary>
		/// There are two RemoveParameter overloads, one by ordinal and one by parameter object.
		/// Both forward to the base.
		/// </summary>
		public override void RemoveParameter(int Ordinal) {
			base.RemoveParameter(Ordinal);
		}
		
		public override void RemoveParameter(TDBXParameter Parameter) {
			base.RemoveParameter(Parameter);
		}
		
		/// <summary>
		/// ClearParameters and RemoveParameters are separate base operations, and each one forwards
		/// on its own.
		/// </summary>
		public override void ClearParameters() {
			base.ClearParameters();
		}
		
		public override void RemoveParameters() {
			base.RemoveParameters();
		}
		
		/// <summary>
		/// Name resolution is done entirely by the base list.
		/// </summary>
		public override int GetOrdinal([In] string Name) {
			int Result = default(int);
			Result = base.GetOrdinal(Name);
			return Result;
		}
		
		// Initialization for static fields of type TDBXTraceParameterList
		static TDBXTraceParameterList() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
