/*
 * Gives TDBXSybaseASEMetaDataReader a nested type that records the reader's type handle and its
 * parent's reference, keeps one shared static instance, and makes new readers through a virtual
 * factory method.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using ZaldeTix.Common;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXSybaseASEMetaDataReader")]
	public class TDBXSybaseASEMetaDataReader : TDBXSybaseASECustomMetaDataReader
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class db : TDBXSybaseASECustomMetaDataReader.da
		{
			public db() :
				base()
			{
				FInstanceTypeHandle = typeof(TDBXSybaseASEMetaDataReader).TypeHandle;
				FClassParent = TDBXSybaseASECustomMetaDataReader.da.jp;
			}
			
			public static db jq;
			static db()
			{
				jq = new db();
				// Runs the outer reader type's static constructor only after the shared instance
				// has been assigned.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASEMetaDataReader).TypeHandle);
			}
			
			public virtual object TObject__Create()
			{
				object result = new TDBXSybaseASEMetaDataReader();
				return result;
			}
		} // db
	} // TDBXSybaseASEMetaDataReader
}
