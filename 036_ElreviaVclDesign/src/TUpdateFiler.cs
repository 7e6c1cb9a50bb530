/*
 * Creates TUpdateFiler objects, a TFiler subclass, through a class reference chained under the one
 * that __n89c6fda6d29161ae518a6235 exposes as Instance; the reference is kept in amg and builds
 * filers for an update object.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.Old;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Update")]
	public partial class TUpdateFiler : TFiler, System.IDisposable
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class UpdateFilerFactory : TFiler.__n89c6fda6d29161ae518a6235
		{
			public UpdateFilerFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TUpdateFiler).TypeHandle;
				FClassParent = TFiler.__n89c6fda6d29161ae518a6235.Instance;
			}
			
			static UpdateFilerFactory()
			{
				amg = new TUpdateFiler.UpdateFilerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUpdateFiler).TypeHandle);
			}
			
			/// <summary>
			/// Forwards both arguments untouched; a new filer is made on every call, so this
			/// factory carries no state from one call to the next.
			/// </summary>
			public virtual object CreateInstance(TUpdateObject AUpdateObject, bool ACompare)
			{
				object c = new TUpdateFiler(AUpdateObject, ACompare);
				return c;
			}
		}
	}
}
