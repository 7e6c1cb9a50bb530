/*
 * Creates TUpdateObject objects through a class reference kept in amh; each one names an owner
 * update object, an object and its ancestor, a property and two flags.
 */
using System;
using System.Reflection;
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
	public partial class TUpdateObject : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class UpdateObjectFactory : Elrevia.Delphi.ClassReference
		{
			public UpdateObjectFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TUpdateObject).TypeHandle;
			}
			
			static UpdateObjectFactory()
			{
				amh = new TUpdateObject.UpdateObjectFactory();
				// Forces TUpdateObject's static constructor after amh is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUpdateObject).TypeHandle);
			}
			
			/// <summary>
			/// Marked internal, unlike the public factory methods in the other references, so only
			/// this assembly can create update objects through it; AsRoot carries false as its
			/// recorded default.
			/// </summary>
			internal virtual object CreateInstance(TUpdateObject AOwner, System.MarshalByRefObject AObject, System.MarshalByRefObject AAncestor, System.Reflection.MemberInfo APropInfo, bool Compare, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool AsRoot)
			{
				object f = new TUpdateObject(AOwner, AObject, AAncestor, APropInfo, Compare, AsRoot);
				return f;
			}
		}
	}
}
