/*
 * Builds the run-time class reference for TDBXPoolReader, linked under TDBXReader's shared
 * reference. Its factory builds a reader from a context, a row and a byte reader.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolReader
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolReader : TDBXReader
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXReader.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolReader).TypeHandle;
				FClassParent = TDBXReader.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolReader.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolReader).TypeHandle);
			}
			public virtual object Create(TDBXContext DBXContext, TDBXRow DbxRow, TDBXByteReader ByteReader)
			{
				// The context, the TDBXRow and the TDBXByteReader go to the constructor unchecked,
				// in that order.
				object result = new TDBXPoolReader(DBXContext, DbxRow, ByteReader);
				return result;
			}
		};
	}
}
