/*
 * Holds the metaclasses for TSprigIntfType and TSprigType, both derived straight from
 * ClassReference. Each factory takes a sprig class typed as TSprig.MetaClass. TSprigIntfType's
 * factory also takes an array of interface type handles, and TSprigType's takes a class reference.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TSprigIntfType ]

	public partial class TSprigIntfType
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprigIntfType).TypeHandle;
			}
			static MetaClass()
			{
				TSprigIntfType.MetaClass.Instance = new TSprigIntfType.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigIntfType).TypeHandle);
			}
			/// <summary>
			/// Neither argument is checked here, so an empty or null AInterfaces array reaches the
			/// TSprigIntfType constructor as it is.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] RuntimeTypeHandle[] AInterfaces, [System.Runtime.InteropServices.In] [TAliasType(typeof(TSprigClass))] TSprig.MetaClass ASprigClass)
			{
				object result = new TSprigIntfType(AInterfaces, ASprigClass);
				return result;
			}
		}
	}

	#endregion

	#region [ Elrevia.Vcl.Design.TreeIntf.TSprigType ]

	public partial class TSprigType
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprigType).TypeHandle;
			}
			static MetaClass()
			{
				TSprigType.MetaClass.Instance = new TSprigType.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigType).TypeHandle);
			}
			/// <summary>
			/// TClass is an alias of ClassReference in this file, so the TAliasType(typeof(TClass))
			/// marker names the same type as the AClass parameter.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] [TAliasType(typeof(TClass))] ClassReference AClass, [System.Runtime.InteropServices.In] [TAliasType(typeof(TSprigClass))] TSprig.MetaClass ASprigClass)
			{
				object result = new TSprigType(AClass, ASprigClass);
				return result;
			}
		}
	}

	#endregion
}
