/*
 * Defines TDBXMetaDataError, a serializable TDBXError subclass tagged with the unit name
 * ZaldeTix.DBXMetaDataError, together with a nested class t derived from TDBXError.t. An instance
 * of t records the error type's handle and its parent class object. Its static constructor creates
 * one instance and then forces the error type's own static initialization. Its c overloads mirror
 * the error's constructors: each builds a new TDBXMetaDataError from the same arguments and
 * returns it typed as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace ZaldeTix
{
[Serializable]
[TUnitNameAttribute("ZaldeTix.DBXMetaDataError")]
public partial class TDBXMetaDataError : TDBXError
{
	#region uses
	#endregion uses

	#region unit unknown
	#endregion unit unknown

	#region unit startup
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	#endregion private

	#region wrapper
	/// <summary>
	/// Hidden from COM and marked non-CLS-compliant; new hides the inherited TDBXError.t.
	/// </summary>
	[ComVisible(false)][CLSCompliant(false)]
	public new class t : TDBXError.t
	{
		#region construct
		/// <summary>
		/// Points the instance type at TDBXMetaDataError and its parent at TDBXError.t.it, which is
		/// how the hierarchy links this class to its base.
		/// </summary>
		public t() : base()
		{
			FInstanceTypeHandle = typeof(TDBXMetaDataError).TypeHandle;
			FClassParent = TDBXError.t.it;
		}
		#endregion construct
		#region singleton
		/// <summary>
		/// gh is assigned before TDBXMetaDataError's static constructor is forced to run.
		/// </summary>
		static t()
		{
			gh = new TDBXMetaDataError.t();
			RuntimeHelpers.RunClassConstructor(typeof(TDBXMetaDataError).TypeHandle);
		}
		public virtual new object c([In] string Message)
		{
			object result = new TDBXMetaDataError(Message);
			return result;
		}
		/// <summary>
		/// The deserialization path, rebuilding the error from SerializationInfo and
		/// StreamingContext; being protected internal, it is unreachable from outside the assembly
		/// except by subclasses.
		/// </summary>
		protected internal virtual new object c(SerializationInfo Info, StreamingContext Context)
		{
			object result = new TDBXMetaDataError(Info,  Context);
			return result;
		}
		public virtual new object c(int ErrorCode, [In] string ErrorMessage)
		{
			object result = new TDBXMetaDataError(ErrorCode,  ErrorMessage);
			return result;
		}
		public virtual new object c()
		{
			object result = new TDBXMetaDataError();
			return result;
		}
		public virtual new object c(string message, Exception innerException)
		{
			object result = new TDBXMetaDataError(message,  innerException);
			return result;
		}
		#endregion singleton
	}
	#endregion wrapper

	#region static
	#endregion static

	#region property
	#endregion property

	#region method
	#endregion method

}
}
