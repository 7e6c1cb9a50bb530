/*
 * Creates TSprig objects, with or without an item, through a class reference chained under
 * TInformant's reference and kept in amx; PaletteOverTo answers whether a parent sprig accepts
 * AClass, based on the property that ParentProperty names.
 */
using System;
using System.Reflection;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Designintf;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprig : TInformant
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class SprigClass : TInformant.InformantFactory
		{
			public SprigClass() :
				base()
			{
				FInstanceTypeHandle = typeof(TSprig).TypeHandle;
				FClassParent = TInformant.InformantFactory.amy;
			}
			
			static SprigClass()
			{
				amx = new TSprig.SprigClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprig).TypeHandle);
			}
			
			public virtual object CreateInstance(System.MarshalByRefObject AItem)
			{
				object f = new TSprig(AItem);
				return f;
			}
			
			/// <summary>
			/// Returns true when AClass has a property with the name from ParentProperty and either
			/// AParent is a TRootSprig or AParent.Item is an instance of that property's class
			/// type; every other case returns false.
			/// </summary>
			public virtual bool PaletteOverTo(TSprig AParent, [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
			{
				bool __Result;
				System.Reflection.MemberInfo LProp;
				// An empty name skips the lookup and yields false.
				if (!string.IsNullOrEmpty(ParentProperty()))
				{
					LProp = Elrevia.Vcl.Units.TypInfo.GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(AClass), ParentProperty(), (TTypeKinds)(128));
					if (LProp != null)
					{
						// A TRootSprig parent is accepted without any check on its item.
						if ((AParent is TRootSprig) || Elrevia.Vcl.Units.TypInfo.GetTypeData(TPropInfoHelper.PropType(LProp)).ClassType().InstanceType().IsInstanceOfType(AParent.Item))
						{
							__Result = true;
							return __Result;
						}
					}
				}
				__Result = false;
				return __Result;
			}
			
			public virtual string ParentProperty()
			{
				string __Result;
				__Result = "";
				return __Result;
			}
			
			public virtual object CreateInstance()
			{
				object f = new TSprig();
				return f;
			}
		}
	}
}
